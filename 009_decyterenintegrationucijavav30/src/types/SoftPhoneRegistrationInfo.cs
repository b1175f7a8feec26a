namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// Sent with UciPhoneEvents when a soft phone registers for the user; it names the SIP user id
    /// of that phone.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class SoftPhoneRegistrationInfo : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string sipUserId;

        public SoftPhoneRegistrationInfo()
        {
        }

        public virtual string getSipUserId()
        {
            return sipUserId;
        }

        public virtual void setSipUserId(string sipUserId)
        {
            this.sipUserId = sipUserId;
        }
    }
}
