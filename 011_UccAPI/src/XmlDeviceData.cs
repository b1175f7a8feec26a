using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable class for keeping UCI phone device data.
    /// </summary>
    [XmlInclude(typeof(UccXmlDevice))]
    public class XmlDeviceData
    {
        /// <summary>
        /// Array of UCI devices.
        /// </summary>
        [XmlArray("Devices"), XmlArrayItem("Device", typeof(UccXmlDevice))]
        public UccXmlDevice[] Devices;
    }
}
