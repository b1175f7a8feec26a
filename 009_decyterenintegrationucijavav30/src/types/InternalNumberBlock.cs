/*
 * Describes one block of internal numbers: a prefix plus the start and end of a range, all kept as
 * strings. It is a mutable bean with plain getters and setters, and its toString prints the three
 * fields. equals and hashCode are not overridden, so two blocks holding the same values are still
 * distinct objects. GlobalLineConfiguration holds lists of these blocks.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class InternalNumberBlock
        : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {

        // Version tag checked when Java-serialized data is read back; a change rejects earlier
        // data.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string prefix;
        // The range bounds are strings, so nothing ensures they are numeric or that the start does
        // not exceed the end.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string internalNumberRangeStart;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string internalNumberRangeEnd;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(9)]
        public InternalNumberBlock() : base()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(34)]
        public override string toString()
        {
            // Prints the fields in declaration order; a null field prints as null.
            return new global::java.lang.StringBuilder().append("InternalNumberBlock [prefix=").append(prefix).append
                   (", internalNumberRangeStart=").append(internalNumberRangeStart)
                   .append(", internalNumberRangeEnd=").append
                       (internalNumberRangeEnd).append("]").toString();
        }

        public virtual string getPrefix()
        {
            return prefix;
        }

        public virtual void setPrefix(string prefix)
        {
            // Stored as given; the prefix is never checked against or joined to the range bounds
            // here.
            this.prefix = prefix;
        }

        public virtual string getInternalNumberRangeStart()
        {
            return internalNumberRangeStart;
        }

        public virtual void setInternalNumberRangeStart(string internalNumberRangeStart)
        {
            this.internalNumberRangeStart = internalNumberRangeStart;
        }

        public virtual string getInternalNumberRangeEnd()
        {
            return internalNumberRangeEnd;
        }

        public virtual void setInternalNumberRangeEnd(string internalNumberRangeEnd)
        {
            this.internalNumberRangeEnd = internalNumberRangeEnd;
        }

        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(InternalNumberBlock val)
        {
            // This implicit conversion lets an instance be passed wherever the IKVM view of
            // java.io.Serializable is expected.
            return global::java.io.Serializable.Cast(val);
        }

        [global::System.Security.SecurityCritical]
        [global::IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the three strings into info through the IKVM helper. The context argument is
            // not used.
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(
            global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Forwards to the protected virtual method, so a subclass override also applies to
            // interface calls.
            GetObjectData(info, context);
        }

        [global::IKVM.Attributes.HideFromJava]
        protected InternalNumberBlock(global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization constructor: the helper fills the fields from info, and the public
            // constructor does not run.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
