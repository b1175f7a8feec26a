/*
 * Carries one fax list record as RpcValue fields with plain getters and setters, filled by the RPC
 * layer or by the caller; no value is checked on the way in. The two flags, incomingFax and
 * partial, start false, while folder and the other references start null. isGroupFax is the only
 * derived value, and it reads groupId alone.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// One entry of the fax list of the user: a received or sent fax and the folder it lies in.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class FaxListEntry : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        // Java serialization version of this class; changing it breaks reading earlier serialized
        // forms.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string id;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string groupId;
        // folder is a FaxListEntryFolder value and stays null until it is set.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder folder;
        // incomingFax separates received faxes (true) from sent ones (false), so a new entry reads
        // as sent until the flag is set.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private bool incomingFax;
        // partial is false on a new entry and is only stored and returned here.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private bool partial;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string callDescription;
        // calledNumber and callerNumber are stored as given, with no format check.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string calledNumber;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string callerNumber;
        // receptionTime is a java.util.Date held by reference, so changing that Date after
        // setReceptionTime changes this entry too.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Date receptionTime;

        // Leaves all fields at their defaults: null, or false for the two flags.
        public FaxListEntry()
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

        public virtual global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder getFolder()
        {
            return folder;
        }

        public virtual void setFolder(global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder folder)
        {
            this.folder = folder;
        }

        public virtual bool isIncomingFax()
        {
            return incomingFax;
        }

        public virtual void setIncomingFax(bool incomingFax)
        {
            this.incomingFax = incomingFax;
        }

        public virtual bool isPartial()
        {
            return partial;
        }

        public virtual void setPartial(bool partial)
        {
            this.partial = partial;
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

        public virtual global::java.util.Date getReceptionTime()
        {
            return receptionTime;
        }

        public virtual void setReceptionTime(global::java.util.Date receptionTime)
        {
            this.receptionTime = receptionTime;
        }

        // A null or empty group id both mean no group.
        public virtual bool isGroupFax()
        {
            // The null check is needed, because "".equals(null) is false and the negation would
            // then report a group. With the check, null and "" both give false, while "7" gives
            // true.
            return groupId != null && !global::java.lang.String.instancehelper_equals("", (object)groupId);
        }
    }
}
