using System;
using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable redial list.
    /// </summary>
    [XmlInclude(typeof(UccXmlCaller))]
    public class XmlRedialData
    {
        /// <summary>
        /// Array of all lost calls on the telephone system.
        /// </summary>
        [XmlArray("Callers"), XmlArrayItem("Caller", typeof(UccXmlCaller))]
        public UccXmlCaller[] Callers;

        /// <summary>
        /// Timestamp for when the data was received; serialized as a child element.
        /// </summary>
        [XmlElement]
        public DateTime Timestamp;
    }
}
