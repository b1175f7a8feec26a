using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable data for voice boxes.
    /// </summary>
    [XmlInclude(typeof(UccVoiceBox))]
    public class XmlVoiceBoxData
    {
        /// <summary>
        /// Array of the voicemail boxes of the user.
        /// </summary>
        [XmlArray("VoiceBoxes"), XmlArrayItem("VoiceBox", typeof(UccVoiceBox))]
        public UccVoiceBox[] VoiceBoxes;
    }
}
