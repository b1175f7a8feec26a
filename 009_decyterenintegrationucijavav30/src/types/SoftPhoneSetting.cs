/*
 * Holds three values, natType, softPhoneId and codecs, filled either by the three-argument
 * constructor or by the setters. Both routes store the arguments unchanged, null included, and
 * nothing checks one value against another.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// What a client sends with UciPhoneRequests.registerSipPhone: the soft phone's id, the codecs
    /// it offers (comma separated) and its NAT mode.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class SoftPhoneSetting : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        // Java serialization version number for this class.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType natType;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string softPhoneId;
        // One string exactly as given; the list is not split, trimmed or checked here, so any
        // spacing or empty entries pass through unchanged.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string codecs;

        // Leaves all three fields null.
        public SoftPhoneSetting()
        {
        }

        // Same result as the no-argument constructor followed by the three setters. The argument
        // order is id, codecs, NAT type, which differs from the field order.
        public SoftPhoneSetting(string softPhoneId, string codecs, global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType natType)
        {
            this.softPhoneId = softPhoneId;
            this.codecs = codecs;
            this.natType = natType;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType getNatType()
        {
            return natType;
        }

        public virtual void setNatType(global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType natType)
        {
            this.natType = natType;
        }

        public virtual string getSoftPhoneId()
        {
            return softPhoneId;
        }

        public virtual void setSoftPhoneId(string softPhoneId)
        {
            this.softPhoneId = softPhoneId;
        }

        public virtual string getCodecs()
        {
            return codecs;
        }

        public virtual void setCodecs(string codecs)
        {
            this.codecs = codecs;
        }
    }
}
