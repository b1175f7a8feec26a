namespace de.cyteren.com.rpc.xmlrpc.types {

    using java.lang;
    using java.util;

    /// <summary>An XML-RPC &lt;dateTime.iso8601&gt; type.</summary>
    public class XmlRpcDateTime : Object, XmlRpcType {

        /// <summary>A Date object, representing the XmlRpcDateTime value. </summary>
        private readonly Date _value;

        /// <param name="value">the Date value to store.</param>
        public XmlRpcDateTime(Date value) {
            // Date is mutable, so it is cloned here and in getValue to keep this value fixed after
            // construction.
            this._value = (Date) value.clone();
        }

        /// <returns> a Date value, representing a XmlRpcDateTime value in Java.</returns>
        public virtual Date getValue() {
            return (Date) _value.clone();
        }

        public virtual Class getJavaType() {
            // Unlike the other types, this returns null rather than a Java class.
            return null;
        }
    }
}
