using System;
using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Call Data Record list data.
    /// </summary>
    [XmlInclude(typeof(UccXmlCdr))]
    public class XmlCdrData
    {
        /// <summary>
        /// Array of XML Call Data Records
        /// </summary>
        [XmlArray("Cdrs"), XmlArrayItem("Cdr", typeof(UccXmlCdr))]
        public UccXmlCdr[] Cdrs;

        /// <summary>
        /// Timestamp for when the data was received; serialized as a child element.
        /// </summary>
        [XmlElement]
        public DateTime Timestamp;
    }
}
