/*
 * Carries one call list record as RpcValue fields, which the setters fill and the getters read
 * back; nothing is checked or converted along the way. The only derived value is isGroupCall, and
 * it reads groupId alone. A new instance has every field unset, so code that builds entries by
 * hand must fill each value the reader relies on.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// One entry of the call list (a call detail record) of the user. The duration is in seconds;
    /// -1 means it is not known.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class CallListEntry : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        // Java serialization version of this class; changing it breaks reading earlier serialized
        // forms.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string id;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string groupId;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string voicemailId;
        // direction and result are values from the values package and stay null until they are
        // set.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection direction;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult result;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string callDescription;
        // calledNumber and callerNumber hold the two ends of the call as strings, with no format
        // check here.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string calledNumber;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string callerNumber;
        // startTime is a java.util.Date, held by reference, so changing the Date after
        // setStartTime changes this entry too.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Date startTime;
        // The default constructor leaves duration at 0, not at the -1 that marks an unknown
        // length, so a caller building an entry must set -1 itself when the length is not known.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int duration;

        // Leaves every field at its default: null for references and 0 for duration.
        public CallListEntry()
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

        public virtual string getGroupId()
        {
            return groupId;
        }

        public virtual void setGroupId(string groupId)
        {
            this.groupId = groupId;
        }

        public virtual string getVoicemailId()
        {
            return voicemailId;
        }

        public virtual void setVoicemailId(string voicemailId)
        {
            this.voicemailId = voicemailId;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection getDirection()
        {
            return direction;
        }

        public virtual void setDirection(global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection direction)
        {
            this.direction = direction;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult getResult()
        {
            return result;
        }

        public virtual void setResult(global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult result)
        {
            this.result = result;
        }

        public virtual string getCallDescription()
        {
            return callDescription;
        }

        public virtual void setCallDescription(string callDescription)
        {
            this.callDescription = callDescription;
        }

        public virtual string getCalledNumber()
        {
            return calledNumber;
        }

        public virtual void setCalledNumber(string calledNumber)
        {
            this.calledNumber = calledNumber;
        }

        public virtual string getCallerNumber()
        {
            return callerNumber;
        }

        public virtual void setCallerNumber(string callerNumber)
        {
            this.callerNumber = callerNumber;
        }

        public virtual global::java.util.Date getStartTime()
        {
            return startTime;
        }

        public virtual void setStartTime(global::java.util.Date startTime)
        {
            this.startTime = startTime;
        }

        // The value is in seconds, or -1; check for -1 before adding durations together or
        // formatting them as a time.
        public virtual int getDuration()
        {
            return duration;
        }

        public virtual void setDuration(int duration)
        {
            this.duration = duration;
        }

        // A null or empty group id both mean no group.
        public virtual bool isGroupCall()
        {
            // The null check is needed, because "".equals(null) is false and the negation would
            // then report a group. With the check, null and "" both give false, while "7" gives
            // true.
            return groupId != null && !global::java.lang.String.instancehelper_equals("", (object)groupId);
        }
    }
}
