using System.Xml.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable array of function keys.
    /// </summary>
    [XmlInclude(typeof(UccFunctionKey))]
    public class XmlFunctionKeys
    {
        /// <summary>
        /// Array of all function keys.
        /// </summary>
        [XmlArray("FunctionKeys"), XmlArrayItem("FunctionKey", typeof(UccFunctionKey))]
        public UccFunctionKey[] FunctionKeys;
    }
}
