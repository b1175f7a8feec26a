using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable directory point.
    /// </summary>
    public class UccXmlDirectory
    {
        /// <summary>
        /// Url of the directory point.
        /// </summary>
        [XmlText]
        public string URL;
    }
}
