/*
 * Maps a server version document made of repeated component elements, with no wrapper element,
 * each holding a name and a version. The version's Build attribute stays a string, while Major,
 * Minor and Sub must parse as unsigned numbers or XmlSerializer throws.
 */
using System.Xml.Serialization;

namespace UccAPI
{
    public class UccXmlServerVersion
    {
        [XmlElement("component")]
        public UccXmlServerComponent[] m_components;
    }

    public class UccXmlServerComponent
    {
        [XmlElement("name")]
        public string m_componentName;

        [XmlElement("version")]
        public UccXmlServerComponentVersion m_version = new UccXmlServerComponentVersion();
    }

    public class UccXmlServerComponentVersion
    {
        [XmlAttribute("Build")]
        public string build;

        [XmlAttribute("Major")]
        public ulong major;

        [XmlAttribute("Minor")]
        public ulong minor;

        [XmlAttribute("Sub")]
        public ulong sub;
    }
}
