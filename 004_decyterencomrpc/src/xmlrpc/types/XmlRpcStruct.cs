namespace de.cyteren.com.rpc.xmlrpc.types {
    using System;

    using java.lang;
    using java.util;

    /// <summary> An XML-RPC &lt;struct&gt; type.</summary>
    public class XmlRpcStruct : java.lang.Object, XmlRpcType
    {
        /// <summary> A HashMap holding key-value pairs of XML-RPC types, representing the
        /// XmlRpcStruct value with its member keys.</summary>
        private readonly HashMap _value;

        /// <summary> Creates a new, empty XmlRpcStruct.</summary>
        public XmlRpcStruct() : base() {
            // Starts empty; the copying constructor below overwrites this map with its own copy.
            this._value = new HashMap();
        }

        /// <summary> Creates a new XmlRpcStruct, with a predefined HashMap value.</summary>
        public XmlRpcStruct(HashMap value)
            : this() {
            // Copies the map so later changes by the caller do not alter this struct; the copy is
            // shallow, so member values are shared.
            _value = new HashMap(value);
        }

        /// <returns> a &lt;HashMap&gt; value, representing a XmlRpcStruct value in Java.</returns>
        public virtual HashMap getValue() {
            // Returns a fresh shallow copy; changes to the returned map never reach this struct.
            return new HashMap(_value);
        }

        public override int hashCode() {
            int prime = 31;
            int result = 1;
            result = prime * result + ((_value == null) 
                    ? 0 : _value.hashCode());
            return result;
        }

        public override bool equals(object obj) {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            if (this.GetType() != obj.GetType()) {
                return false;
            }

            XmlRpcStruct other = (XmlRpcStruct) obj;
            if (_value == null) {
                if (other._value != null) {
                    return false;
                }
            } else if (!((AbstractMap)_value).equals(other._value)) {
                return false;
            }
            return true;
        }

        public virtual Class getJavaType() {
            // Reports the Map interface rather than HashMap, though getValue returns a HashMap.
            return typeof(Map);
        }
    }
}
