using System;
using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Personal contact data.
    /// </summary>
    [XmlInclude(typeof(UccXmlContactNode)),
    XmlInclude(typeof(UccXmlContact))]
    public class XmlContactData
    {
        /// <summary>
        /// Array of personal contacts.
        /// </summary>
        [XmlArray("Contacts"), XmlArrayItem("Contact", typeof(UccXmlContact))]
        public UccXmlContact[] Contacts;

        /// <summary>
        /// Timestamp for when the data was received; serialized as a child element.
        /// </summary>
        [XmlElement]
        public DateTime Timestamp;
    }
}
