using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable data for fax boxes.
    /// </summary>
    [XmlInclude(typeof(UccFaxBox))]
    public class XmlFaxBoxData
    {
        /// <summary>
        /// Array of the fax boxes of the user.
        /// </summary>
        [XmlArray("FaxBoxes"), XmlArrayItem("FaxBox", typeof(UccFaxBox))]
        public UccFaxBox[] FaxBoxes;
    }
}
