namespace de.cyteren.com.rpc.xmlrpc.types {
    using System;

    using java.lang;

    /// <summary>An XML-RPC &lt;string&gt; type.</summary>
    /// <remarks>This class treats all &lt;string&gt; values as unquoted XML</remarks>
    public class XmlRpcString : java.lang.Object, XmlRpcType
    {
        /// <summary>The Java String storage value of this XmlRpcString.</summary>
        private readonly string _value;

        /// <param name="value">the string object to store. No escaping of the String
        /// contents will be performed.</param>
        public XmlRpcString(string value) {
            // Stored as given, without escaping or copying, per the remarks above; null is
            // accepted.
            this._value = (value);
        }

        public virtual string toStringValue() {
            return this._value;
        }

        public override int hashCode() {
            int prime = 31;
            int result = 1;
            // Uses the Java String hash so that equal strings give equal hashes, consistent with
            // equals below.
            result = prime * result + ((_value == null) 
                    ? 0 : java.lang.String.instancehelper_hashCode(_value));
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

            XmlRpcString other = (XmlRpcString) obj;
            if (_value == null) {
                if (other._value != null) {
                    return false;
                }
            } else if (!java.lang.String.instancehelper_equals(_value, other._value)) {
                return false;
            }
            return true;
        }

        public virtual Class getJavaType() {
            return typeof(string);
        }
    }
}
