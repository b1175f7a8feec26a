namespace de.cyteren.com.rpc.xmlrpc.types {
    using System;

    using java.lang;
    using java.util;

    /// <summary> An XML-RPC &lt;array&gt; type.</summary>
    public class XmlRpcArray : java.lang.Object, XmlRpcType
    {
        /// <summary> An ArrayList holding XML-RPC types, representing the XmlRpcArray 
        /// value.</summary>
        private readonly ArrayList _value;

        /// <summary> Creates a new, empty XmlRpcArray.</summary>
        public XmlRpcArray() : base() {
            this._value = new ArrayList();
        }

        /// <summary> Creates a new XmlRpcArray, with a predefined List value.</summary>
        public XmlRpcArray(List value) : this() {
            // Copies the list so the caller's list can change afterwards without affecting this
            // array; elements are shared.
            _value = new ArrayList(value);
        }

        /// <returns> a ArrayList object, representing a XmlRpcArray in
        /// Java. </returns>
        public virtual ArrayList getValue() {
            // A fresh shallow copy is returned on each call; element order is preserved.
            return new ArrayList(_value);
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

            XmlRpcArray other = (XmlRpcArray) obj;
            if (_value == null) {
                if (other._value != null) {
                    return false;
                }
            } else if (!((AbstractList)_value).equals(other._value)) {
                return false;
            }
            return true;
        }

        public virtual Class getJavaType() {
            return typeof(ArrayList);
        }
    }
}
