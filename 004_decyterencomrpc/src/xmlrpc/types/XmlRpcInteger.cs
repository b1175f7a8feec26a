/*
 * Holds an XML-RPC integer as a java.lang.Integer and exposes it boxed or as an int; equality and
 * hashing delegate to the stored Integer.
 */
namespace de.cyteren.com.rpc.xmlrpc.types {
    using System;

    using java.lang;

    using JInteger = java.lang.Integer;

    /// <summary>An XML-RPC &lt;integer&gt; type.</summary>
    public class XmlRpcInteger : java.lang.Object, XmlRpcType {

        // fields
        /// <summary>The integer value of this XmlRpcInteger.</summary>
        private readonly JInteger _value;

        public XmlRpcInteger(JInteger value) {
            // Stores the reference as given without a null check; with null, hashCode yields 31,
            // equals matches only another null-valued instance, and toPrimitiveValue throws
            // NullPointerException.
            this._value = value;
        }

        public XmlRpcInteger(int value) : base() {
            // valueOf may return a cached instance, which does no harm because Integer is
            // immutable.
            this._value = JInteger.valueOf(value);
        }

        public virtual JInteger toBoxedValue() {
            return this._value;
        }

        public virtual int toPrimitiveValue() {
            return this._value.intValue();
        }

        public override int hashCode() {
            int prime = 31;
            int result = 1;
            // Example: value 5 gives 31 * 1 + 5 = 36, since an Integer's hash is its value.
            result = prime * result + ((_value == null) ? 0 : _value.hashCode());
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

            XmlRpcInteger other = (XmlRpcInteger) obj;
            if (_value == null) {
                if (other._value != null) {
                    return false;
                }
            } else if (!_value.equals(other._value)) {
                return false;
            }
            return true;
        }

        public virtual Class getJavaType() {
            return typeof(JInteger);
        }
    }
}
