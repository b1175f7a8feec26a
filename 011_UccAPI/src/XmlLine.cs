using NLog;
using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Serializable class for receiving data from the dll line config.
    /// </summary>
    public class UccXmlLine
    {
        /// <summary>
        /// Account id.
        /// </summary>
        [XmlElement("ID")]
        public UccXmlLineID m_id = new UccXmlLineID();

        /// <summary>
        /// Authorization name.
        /// </summary>
        [XmlElement("Name")]
        public string m_name;

        /// <summary>
        /// Password.
        /// </summary>
        [XmlElement("Password")]
        public UccXmlLinePassword m_password = new UccXmlLinePassword();

        /// <summary>
        /// Server data.
        /// </summary>
        [XmlElement("Server")]
        public UccXmlLineServer m_server = new UccXmlLineServer();

        /// <summary>
        /// SIP user id.
        /// </summary>
        [XmlElement("SipUserId")]
        public UccXmlLineSipUserId m_sipUserid = new UccXmlLineSipUserId();
    }

    /// <summary>
    /// Id element for mapping from xml schema to xmlserializer.
    /// </summary>
    public class UccXmlLineID
    {
        /// <summary>
        /// Id of the account.
        /// </summary>
        [XmlText]
        public string value;
    }

    /// <summary>
    /// Password element for mapping from xml schema to xmlserializer.
    /// </summary>
    public class UccXmlLinePassword
    {
        /// <summary>
        /// Password.
        /// </summary>
        [XmlAttribute("Type")]
        public string type;

        /// <summary>
        /// Password text content; the Type attribute above tells how this value is to be read.
        /// </summary>
        [XmlText()]
        public string value;
    }

    /// <summary>
    /// Server element for mapping from xml schema to xmlserializer.
    /// </summary>
    public class UccXmlLineServer
    {
        /// <summary>
        /// Server IP or FQDN.
        /// </summary>
        [XmlAttribute("Host")]
        public string host;

        /// <summary>
        /// Server http port.
        /// </summary>
        [XmlAttribute("HttpPort")]
        public string httpPort;

        /// <summary>
        /// Server UCI port.
        /// </summary>
        [XmlAttribute("UciPort")]
        public string uciPort;

        /// <summary>
        /// Text content of the Server element, kept alongside the Host, HttpPort and UciPort
        /// attributes.
        /// </summary>
        [XmlText()]
        public string value;
    }

    /// <summary>
    /// SIP user id element for mapping from xml schema to xmlserializer.
    /// </summary>
    public class UccXmlLineSipUserId
    {
        /// <summary>
        /// SIP user id taken from the element's text content.
        /// </summary>
        [XmlText()]
        public string value;
    }
}
