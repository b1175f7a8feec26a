/*
 * Holds an XML-RPC double as a java.lang.Double that is copied on the way in and on the way out,
 * so callers never share the stored box; equality and hashing follow Double.equals and
 * Double.hashCode.
 */
namespace de.cyteren.com.rpc.xmlrpc.types {
    using System;

    using java.lang;

    using JDouble = java.lang.Double;

    /// <summary>An XML-RPC &lt;double&gt; type.</summary>
    public class XmlRpcDouble : java.lang.Object, XmlRpcType {
        /// <summary> A Java double or Double value, representing the XmlRpcDouble
        /// value. </summary>
        private readonly JDouble _value;

        /// <param name="value">the double value to store.</param>
        public XmlRpcDouble(JDouble value) {
            // Unboxing the argument means a null Double throws NullPointerException here.
            this._value = new JDouble(value.doubleValue());
        }

        public XmlRpcDouble(double value) { 
            this._value = new JDouble(value);
        }

        public virtual JDouble toBoxedValue() {
            // Returns a fresh Double on each call rather than the stored instance.
            return new JDouble(this._value.doubleValue());
        }

        public virtual double toPrimitiveValue() {
            return this._value.doubleValue();
        }

        public override int hashCode() {
            int prime = 31;
            int result = 1;
            // Example: 1.0 hashes by its bit pattern to 1072693248, giving 31 + 1072693248.
            result = prime * result
                    + ((_value == null) ? 0 : _value.hashCode());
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

            XmlRpcDouble other = (XmlRpcDouble) obj;
            // Double.equals compares bit patterns, so NaN equals NaN while 0.0 and -0.0 differ,
            // unlike the == operator on primitives.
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
            return typeof(JDouble);
        }
    }
}
