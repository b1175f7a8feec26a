/*
 * A plain value object: four private fields, each read and written by its own getter and setter,
 * with no checks and no link between them.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// The SIP account the UCP server gives a registered soft phone: realm, user id, password and
    /// port.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class SoftPhoneConfig : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string realm;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string sipUserId;
        // Stored and returned as the very same string; nothing here masks or encodes it.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string sipPassword;
        // An int with no range check. It is 0 on a new instance until setSipPort is called, so 0
        // also stands for a port that was never set.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int sipPort;

        // Leaves the three strings null and the port 0.
        public SoftPhoneConfig()
        {
        }

        public virtual string getRealm()
        {
            return realm;
        }

        public virtual void setRealm(string realm)
        {
            this.realm = realm;
        }

        public virtual string getSipUserId()
        {
            return sipUserId;
        }

        public virtual void setSipUserId(string sipUserId)
        {
            this.sipUserId = sipUserId;
        }

        public virtual string getSipPassword()
        {
            return sipPassword;
        }

        public virtual void setSipPassword(string sipPassword)
        {
            this.sipPassword = sipPassword;
        }

        public virtual int getSipPort()
        {
            return sipPort;
        }

        public virtual void setSipPort(int sipPort)
        {
            this.sipPort = sipPort;
        }
    }
}
