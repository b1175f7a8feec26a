/*
 * Wraps one list of entries so that a page of the call list travels as a single RPC value.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// One page of the call list, as returned by UciCallListRequests.getCallList. The entries are
    /// CallListEntry objects in the requested order.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class CallList : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        private const long serialVersionUID = 1L;
        // The Signature keeps the element type, CallListEntry, for the raw java.util.List, and the
        // field stays null until setEntries is called.
        [global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CallListEntry;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.List entries;

        public CallList()
        {
        }

        // Returns the stored list itself, not a copy, so changes made through it show in this
        // object.
        public virtual global::java.util.List getEntries()
        {
            return entries;
        }

        public virtual void setEntries(global::java.util.List entries)
        {
            this.entries = entries;
        }
    }
}
