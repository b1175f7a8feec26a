namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// Sent with UciCallEvents when the UCP server gives a call a new id: the id the client knew
    /// and the id that replaces it.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class CallIdChanges : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string oldId;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string newId;

        public CallIdChanges()
        {
        }

        public virtual string getOldId()
        {
            return oldId;
        }

        public virtual void setOldId(string oldId)
        {
            this.oldId = oldId;
        }

        public virtual string getNewId()
        {
            return newId;
        }

        public virtual void setNewId(string newId)
        {
            this.newId = newId;
        }
    }
}
