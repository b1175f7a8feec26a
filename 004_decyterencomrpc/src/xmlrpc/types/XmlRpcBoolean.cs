/*
 * Holds an XML-RPC boolean as a java.lang.Boolean and exposes it either boxed or primitive;
 * equality and hashing delegate to that stored value, so two instances match exactly when their
 * values do.
 */
namespace de.cyteren.com.rpc.xmlrpc.types {
    using System;

    using java.lang;

    using JBoolean = java.lang.Boolean;

    /// <summary>An XML-RPC &lt;boolean&gt; type.</summary>
    public class XmlRpcBoolean : java.lang.Object, XmlRpcType
    {
        // fields
        /// <summary>The boolean value of this XmlRpcBoolean.</summary>
        private readonly JBoolean _value;

        public XmlRpcBoolean(JBoolean value) {
            // Unboxing and then calling valueOf means a null argument throws NullPointerException,
            // so the stored value is never null.
            this._value = JBoolean.valueOf(value.booleanValue());
        }

        public XmlRpcBoolean(bool value)
            : this(JBoolean.valueOf(value)) {

        }

        public virtual JBoolean toBoxedValue() {
            return this._value;
        }

        public virtual bool toPrimitiveValue() {
            return this._value.booleanValue();
        }

        public override int hashCode() {
            int prime = 31;
            int result = 1;
            // The hash is 31 plus the Boolean's hash; for true that is 31 + 1231 = 1262.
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
            // Compares exact runtime types, so a subclass instance never equals this one.
            if (this.GetType() != obj.GetType()) {
                return false;
            }

            XmlRpcBoolean other = (XmlRpcBoolean) obj;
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
            return typeof(JBoolean);
        }
    }
}
