using System;
using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable list of call monitors.
    /// </summary>
    [XmlInclude(typeof(UccXmlMonitor))]
    public class XmlMonitorData
    {
        /// <summary>
        /// Array of all monitored calls.
        /// </summary>
        [XmlArray("Monitors"), XmlArrayItem("Monitor", typeof(UccXmlMonitor))]
        public UccXmlMonitor[] Monitors;

        /// <summary>
        /// Timestamp for when the data was received.
        /// </summary>
        [XmlElement]
        public DateTime Timestamp;
    }
}
