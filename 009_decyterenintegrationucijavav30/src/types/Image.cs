/*
 * Holds an image as raw bytes together with a MIME type string and a hash string. Equality and
 * hashing cover all three fields, and the byte array is compared by content rather than by
 * reference. toString leaves out the bytes and prints only the two strings. Serialization goes
 * through the IKVM helpers in both directions.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class Image : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {

        // Version tag checked when Java-serialized data is read back; changing it rejects data
        // written before.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private byte[] data;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string mimeType;
        // The hash string is stored as given; nothing here computes it from data or checks that
        // the two agree.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string hash;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(19)]
        public Image() : base()
        {
        }

        public virtual byte[] getData()
        {
            return data;
        }

        public virtual void setData(byte[] data)
        {
            this.data = data;
        }

        public virtual string getMimeType()
        {
            return mimeType;
        }

        public virtual void setMimeType(string mimeType)
        {
            this.mimeType = mimeType;
        }

        public virtual string getHash()
        {
            return hash;
        }

        public virtual void setHash(string hash)
        {
            this.hash = hash;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(68)]
        public override string toString()
        {
            // Replaces the bytes with fixed text, so the output length does not grow with the
            // image size.
            return new global::java.lang.StringBuilder().append("Image [data=<skipped binary data>, mimeType=").append(mimeType)
                                                        .append(", hash=").append(hash).append("]").toString();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(24)]
        public override int hashCode()
        {
            int result = 1;
            // Arrays.hashCode reads the array's content and gives 0 for a null array. With all
            // three fields null, the steps give 31, then 961, then 29791.
            result = 31 * result + global::java.util.Arrays.hashCode(data);
            result = 31 * result + (hash != null ? global::java.lang.String.instancehelper_hashCode(hash) : 0);
            result = 31 * result + (mimeType != null ? global::java.lang.String.instancehelper_hashCode(mimeType) : 0);
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(35)]
        public override bool equals(object obj)
        {
            if ((object) this == obj)
                return true;
            if (obj == null)
                return false;
            if (this.GetType() != obj.GetType())
                return false;
            global::de.cyteren.integration.uci.java.v30.types.Image other = (global::de.cyteren.integration.uci.java.v30.types.Image) obj;
            // Arrays.equals is true for two null arrays, and for two arrays of the same length
            // with equal bytes at every index.
            if (!global::java.util.Arrays.equals(data, other.data))
                return false;
            // Same null rule for both strings: two nulls match, exactly one null fails, and
            // otherwise String equals decides.
            if (hash == null)
            {
                if (other.hash != null)
                    return false;
            }
            else if (!global::java.lang.String.instancehelper_equals(hash, (object) other.hash))
            {
                return false;
            }

            if (mimeType == null)
            {
                if (other.mimeType != null)
                    return false;
            }
            else if (!global::java.lang.String.instancehelper_equals(mimeType, (object) other.mimeType))
            {
                return false;
            }

            // Reached only when the bytes, the hash and the MIME type all match.
            return true;
        }

        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(Image val)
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
            // Writes the fields, including the byte array, into info through the IKVM helper. The
            // context argument is not used.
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
        protected Image(global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization constructor: the helper fills all three fields from info.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
