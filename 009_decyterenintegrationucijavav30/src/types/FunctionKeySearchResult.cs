/*
 * Carries the outcome of a function-key search: an identifier for the search, the term searched
 * for, and a string-keyed map of FunctionKey values. An instance is built in one of two ways:
 * through the three-argument constructor, or through the no-argument constructor followed by
 * setters. Nothing is validated, and every field may stay null. toString, hashCode and equals all
 * read the same three fields. .NET serialization goes through the IKVM serialization helpers in
 * both directions.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class FunctionKeySearchResult : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {

        // Version tag checked when Java-serialized data is read back; data written under a
        // different value is rejected on read.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string searchId;
        // The values in this map are cast to FunctionKey in toString, so the map must hold only
        // that type; its keys are never printed.
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/types/FunctionKey;" +
        ">;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Map resultList;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string searchTerm;

        public virtual string getSearchId()
        {
            return searchId;
        }

        [global::IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/typ" +
        "es/FunctionKey;>;")]
        public virtual global::java.util.Map getResultList()
        {
            return resultList;
        }

        public virtual string getSearchTerm()
        {
            return searchTerm;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(32)]
        [global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/types/Fun" +
        "ctionKey;>;Ljava/lang/String;Ljava/lang/String;)V")]
        public FunctionKeySearchResult(global::java.util.Map resultList, string searchTerm, string searchId) : base()
        {
            // The parameters arrive as map, term, id. Positional callers must not swap the two
            // strings, because both are string and a swapped call still compiles.
            this.searchId = searchId;
            this.resultList = resultList;
            this.searchTerm = searchTerm;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(42)]
        public FunctionKeySearchResult() : base()
        {
        }

        public virtual void setSearchId(string searchId)
        {
            this.searchId = searchId;
        }

        [global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/types/Fun" +
        "ctionKey;>;)V")]
        public virtual void setResultList(global::java.util.Map resultList)
        {
            this.resultList = resultList;
        }

        public virtual void setSearchTerm(string searchTerm)
        {
            this.searchTerm = searchTerm;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(46)]
        public override string toString()
        {
            // Builds the header first. For id "a" and term "b" it reads "Search result: uuid =a,
            // search term = b", then a newline and the list caption with its own newline.
            string s = new global::java.lang.StringBuilder().append("Search result: uuid =").append(searchId).append(", search term = ").append
                                                                                                                                                  (searchTerm).append
                   ("\n List of FunctionKeys:\n").toString();
            // resultList must be non-null by this point, because its values are iterated with no
            // check. An empty map leaves only the header.
            global::java.util.Iterator i = resultList.values().iterator();
            while (i.hasNext())
            {
                global::de.cyteren.integration.uci.java.v30.types.FunctionKey funcKey = (global::de.cyteren.integration.uci.java.v30.types.FunctionKey)i.next();
                // Appends each key's own text with a trailing newline, so the result always ends
                // in a newline. The order of the entries follows the map's iteration order.
                s = global::java.lang.String.instancehelper_concat(s, new global::java.lang.StringBuilder().append(funcKey.toString()).append("\n").
                                                                        toString());
            }

            return s;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(59)]
        public override int hashCode()
        {
            int result = 1;
            // Folds id, term and map with a multiplier of 31, using 0 for any null. With all three
            // fields null, the steps give 31, then 961, then 29791.
            result = 31 * result + (searchId != null ? global::java.lang.String.instancehelper_hashCode(searchId) : 0);
            result = 31 * result + (searchTerm != null ? global::java.lang.String.instancehelper_hashCode(searchTerm) : 0);
            result = 31 * result
                     + ((object) resultList != null ? global::java.lang.Object.instancehelper_hashCode((object) resultList) : 0);
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(74)]
        public override bool equals(object obj)
        {
            if ((object) this == obj)
                return true;
            if (obj == null)
                return false;
            // Requires an exact runtime type match, so a subclass instance never equals a base
            // instance, even when all fields agree.
            if (this.GetType() != obj.GetType())
                return false;
            global::de.cyteren.integration.uci.java.v30.types.FunctionKeySearchResult other =
                (global::de.cyteren.integration.uci.java.v30.types.FunctionKeySearchResult) obj;
            // Objects.equals treats two nulls as equal. The map is compared by content through its
            // own equals, which matches the map hash used in hashCode.
            if (global::java.util.Objects.equals(searchId, (object) other.getSearchId()) &&
                global::java.util.Objects.equals((object) resultList,
                    (object) other.getResultList()) &&
                global::java.util.Objects.equals(searchTerm, (object) other.getSearchTerm()))
                return true;
            return false;
        }

        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(FunctionKeySearchResult val)
        {
            return global::java.io.Serializable.Cast(val);
        }

        [global::System.Security.SecurityCritical]
        [global::IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Hands the whole object to the IKVM helper, which writes its fields into info. The
            // context argument is not used.
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(
            global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // This explicit interface entry point forwards to the protected virtual method, so a
            // subclass can override serialization in one place.
            GetObjectData(info, context);
        }

        [global::IKVM.Attributes.HideFromJava]
        protected FunctionKeySearchResult(global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization constructor: the helper fills the fields from info, and neither
            // public constructor runs.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
