namespace de.cyteren.com.rpc.xmlrpc.types {
    using java.lang;

    /// <summary>An XML-RPC &lt;base64&gt; type.</summary>
    public class XmlRpcBase64 : Object, XmlRpcType {
        /// <summary> A Java byte[], representing the XmlRpcBase64 value. </summary>
        private readonly byte[] _value;

        /// <param name="value">the byte array object to store.
        /// </param>
        public XmlRpcBase64(byte[] value) {
             // The array is cloned on the way in and out, so neither the caller nor later readers
             // can change the stored bytes; null throws.
             this._value = (byte[]) value.Clone();
        }
    
        public virtual byte[] getValue() {
            return (byte[])_value.Clone();
        }

        public virtual Class getJavaType() {
            return typeof(byte[]);
        }
    }
}
