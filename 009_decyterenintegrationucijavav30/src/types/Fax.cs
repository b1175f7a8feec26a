/*
 * A value object that sendFax returns and that later reports progress: the state, the pages sent
 * against the total, the called number and a time stamp, each held in an RpcValue field with a
 * plain getter and setter. Nothing here checks that sentPages stays within totalPages, or that the
 * state and the counts fit together.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// State of a fax sent by the user, as UciFaxEvents report it while the fax is sent.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class Fax : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        // Java serialization version of this class; changing it breaks reading earlier serialized
        // forms.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string id;
        // The FaxState stays null until the server or a caller sets it.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.FaxState state;
        // sentPages and totalPages start at 0. A progress share is sentPages / totalPages, so 3 of
        // 12 pages is 25 percent, and a totalPages of 0 must be handled before dividing.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int sentPages;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int totalPages;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string calledNumber;
        // timestamp is a java.util.Date kept as given, without a copy, so a caller that changes
        // the Date it passed in changes this value too.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Date timestamp;

        public Fax()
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

        public virtual global::de.cyteren.integration.uci.java.v30.values.FaxState getState()
        {
            return state;
        }

        public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.FaxState state)
        {
            this.state = state;
        }

        public virtual int getSentPages()
        {
            return sentPages;
        }

        public virtual void setSentPages(int sentPages)
        {
            this.sentPages = sentPages;
        }

        public virtual int getTotalPages()
        {
            return totalPages;
        }

        public virtual void setTotalPages(int totalPages)
        {
            this.totalPages = totalPages;
        }

        public virtual string getCalledNumber()
        {
            return calledNumber;
        }

        public virtual void setCalledNumber(string calledNumber)
        {
            this.calledNumber = calledNumber;
        }

        public virtual global::java.util.Date getTimestamp()
        {
            return timestamp;
        }

        public virtual void setTimestamp(global::java.util.Date timestamp)
        {
            this.timestamp = timestamp;
        }
    }
}
