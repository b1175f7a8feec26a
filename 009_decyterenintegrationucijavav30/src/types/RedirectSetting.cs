/*
 * Holds one redirect setting as a value object of eleven instance fields, each with a getter and a
 * setter, plus one derived test. Setters store their arguments as given, null included, and
 * nothing ties one field to another. For example, setDestinationType neither clears destination
 * nor mailboxes. The only logic is isGroupRedirect, which reads groupId to tell a group redirect
 * from one that belongs to the user alone.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// A redirect (call forwarding) setting of the user or of one of its groups: when it applies,
    /// to which number it applies, and where the call goes. The timeout is in seconds.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class RedirectSetting : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        // Java serialization version number for this class.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType type;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string calledNumber;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string calledNumberId;
        // Drives isGroupRedirect; set it to null or an empty string to make the setting count as
        // the user's own.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string groupId;
        // False until setEnabled(true) is called, because a new instance takes the bool default.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private bool enabled;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType destinationType;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string destination;
        // The generic signature names Mailbox elements, but the field is a raw java.util.List, so
        // nothing on the .NET side checks what is put into it.
        [global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Mailbox;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.List mailboxes;
        // Seconds, 0 on a new instance; there is no range check, so negative values are stored as
        // given.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int timeout;
        // The two last-destination fields are kept apart from destination, and no method here
        // copies one into the other.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string lastDestinationMailbox;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string lastDestinationNumber;

        public RedirectSetting()
        {
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType getType()
        {
            return type;
        }

        public virtual void setType(global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType type)
        {
            this.type = type;
        }

        public virtual string getCalledNumber()
        {
            return calledNumber;
        }

        public virtual void setCalledNumber(string calledNumber)
        {
            this.calledNumber = calledNumber;
        }

        public virtual string getCalledNumberId()
        {
            return calledNumberId;
        }

        public virtual void setCalledNumberId(string calledNumberId)
        {
            this.calledNumberId = calledNumberId;
        }

        public virtual string getGroupId()
        {
            return groupId;
        }

        public virtual void setGroupId(string groupId)
        {
            this.groupId = groupId;
        }

        public virtual bool isEnabled()
        {
            return enabled;
        }

        public virtual void setEnabled(bool enabled)
        {
            this.enabled = enabled;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType getDestinationType()
        {
            return destinationType;
        }

        public virtual void setDestinationType(global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType destinationType)
        {
            this.destinationType = destinationType;
        }

        public virtual string getDestination()
        {
            return destination;
        }

        public virtual void setDestination(string destination)
        {
            this.destination = destination;
        }

        // Returns the held list itself, not a copy: adding or removing through it changes this
        // setting. It is null until setMailboxes is called.
        public virtual global::java.util.List getMailboxes()
        {
            return mailboxes;
        }

        // Keeps the caller's list reference, so later changes the caller makes to that list show
        // here as well.
        public virtual void setMailboxes(global::java.util.List mailboxes)
        {
            this.mailboxes = mailboxes;
        }

        public virtual int getTimeout()
        {
            return timeout;
        }

        public virtual void setTimeout(int timeout)
        {
            this.timeout = timeout;
        }

        public virtual string getLastDestinationMailbox()
        {
            return lastDestinationMailbox;
        }

        public virtual void setLastDestinationMailbox(string lastDestinationMailbox)
        {
            this.lastDestinationMailbox = lastDestinationMailbox;
        }

        public virtual string getLastDestinationNumber()
        {
            return lastDestinationNumber;
        }

        public virtual void setLastDestinationNumber(string lastDestinationNumber)
        {
            this.lastDestinationNumber = lastDestinationNumber;
        }

        // A null or empty group id both mean no group.
        public virtual bool isGroupRedirect()
        {
            // The null test is needed because "".equals(null) is false, so without it a null
            // groupId would count as a group. Worked: "g7" gives true, while "" and null give
            // false. A single space gives true, since only the exact empty string is excluded.
            return groupId != null && !global::java.lang.String.instancehelper_equals("", (object)groupId);
        }
    }
}
