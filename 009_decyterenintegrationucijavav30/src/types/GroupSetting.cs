/*
 * Describes one group entry: an id, a name, a logged-on flag with a logon id, and a list of
 * phone-number strings. It is a mutable bean whose getters and setters store and return references
 * directly. It defines value equality: equals compares all five fields with explicit null
 * handling, and hashCode folds the same five fields. Two instances with equal fields therefore
 * hash alike and can act as set elements or map keys, as long as they are not mutated while
 * stored. Serialization goes through the IKVM helpers in both directions.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class GroupSetting : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {

        // Version tag checked when Java-serialized data is read back; a changed value rejects data
        // written under the old one.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string id;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string name;
        // Plain flag with a default of false. It is independent of logonId, which is never cleared
        // or checked when the flag changes.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private bool loggedOn;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string logonId;
        // This list is compared and hashed by content through its own equals and hashCode. Adding
        // to it after the instance is placed in a hash container changes the instance's hash.
        [global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;" +
        "")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.List phoneNumbers;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(34)]
        public GroupSetting() : base()
        {
        }

        public virtual string getId()
        {
            return id;
        }

        public virtual void setId(string id)
        {
            this.id = id;
        }

        public virtual string getName()
        {
            return name;
        }

        public virtual void setName(string name)
        {
            this.name = name;
        }

        [global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;" +
        "")]
        public virtual global::java.util.List getPhoneNumbers()
        {
            return phoneNumbers;
        }

        [global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V" +
        "")]
        public virtual void setPhoneNumbers(global::java.util.List phoneNumbers)
        {
            // Stores the caller's reference without copying it, so later changes to that list are
            // seen here.
            this.phoneNumbers = phoneNumbers;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(93)]
        public override string toString()
        {
            // Prints loggedOn as true or false and phoneNumbers by the list's own toString. Any
            // null field prints as null.
            return new global::java.lang.StringBuilder().append("GroupSetting [id=").append(id).append(", name=").append(name).append(
                                                                                                                                   ", loggedOn="
                                                                                                                               ).append(
                                                                                                                                        loggedOn
                                                                                                                                    ).
                                                                                        append(", logonId=").append(logonId).append(
                                                                                                                                    ", phoneNumbers=")
                                                                                            .append((object) phoneNumbers).append(
                                                                                                                         "]"
                                                                                                                     ).toString();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(50)]
        public override int hashCode()
        {
            int result = 1;
            // Hashes the fields in the order id, loggedOn, logonId, name, phoneNumbers, with 0 for
            // a null reference. This order differs from toString's, which has no effect on
            // correctness.
            result = 31 * result + (id != null ? global::java.lang.String.instancehelper_hashCode(id) : 0);
            // 1231 and 1237 are the values Java's Boolean.hashCode gives for true and false. With
            // all references null and loggedOn false, the steps give 31, then 31*31+1237 = 2198,
            // then 68138, then 2112278, and finally 65480618.
            result = 31 * result + (!loggedOn ? 1237 : 1231);
            result = 31 * result + (logonId != null ? global::java.lang.String.instancehelper_hashCode(logonId) : 0);
            result = 31 * result + (name != null ? global::java.lang.String.instancehelper_hashCode(name) : 0);
            result = 31 * result + ((object) phoneNumbers != null ? global::java.lang.Object.instancehelper_hashCode((object) phoneNumbers) : 0);
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(63)]
        public override bool equals(object obj)
        {
            if ((object) this == obj)
                return true;
            if (obj == null)
                return false;
            // Requires an exact runtime type match, so a subclass instance never equals a base
            // instance.
            if (this.GetType() != obj.GetType())
                return false;
            global::de.cyteren.integration.uci.java.v30.types.GroupSetting other =
                (global::de.cyteren.integration.uci.java.v30.types.GroupSetting) obj;
            // Every string field follows the same pattern. Both null counts as a match and exactly
            // one null as a mismatch; otherwise String equals decides. The first mismatch returns
            // false at once.
            if (id == null)
            {
                if (other.id != null)
                    return false;
            }
            else if (!global::java.lang.String.instancehelper_equals(id, (object) other.id))
            {
                return false;
            }

            // Compares the flag directly, between id and logonId, which is the same order hashCode
            // uses.
            if (loggedOn != other.loggedOn)
                return false;
            if (logonId == null)
            {
                if (other.logonId != null)
                    return false;
            }
            else if (!global::java.lang.String.instancehelper_equals(logonId, (object) other.logonId))
            {
                return false;
            }

            if (name == null)
            {
                if (other.name != null)
                    return false;
            }
            else if (!global::java.lang.String.instancehelper_equals(name, (object) other.name))
            {
                return false;
            }

            // The list uses its own equals, so two distinct lists with equal elements in the same
            // order count as a match.
            if (phoneNumbers == null)
            {
                if (other.phoneNumbers != null)
                    return false;
            }
            else if (!global::java.lang.Object.instancehelper_equals((object) phoneNumbers, (object) other.phoneNumbers))
            {
                return false;
            }

            // Reached only when all five fields match.
            return true;
        }

        public virtual bool isLoggedOn()
        {
            return loggedOn;
        }

        public virtual void setLoggedOn(bool loggedOn)
        {
            // Changes only the flag; logonId is left as it was.
            this.loggedOn = loggedOn;
        }

        public virtual string getLogonId()
        {
            return logonId;
        }

        public virtual void setLogonId(string logonId)
        {
            this.logonId = logonId;
        }

        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(GroupSetting val)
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
            // Writes the fields into info through the IKVM helper. The context argument is not
            // used.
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
        protected GroupSetting(global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization constructor: the helper fills the fields from info, and the public
            // constructor does not run.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
