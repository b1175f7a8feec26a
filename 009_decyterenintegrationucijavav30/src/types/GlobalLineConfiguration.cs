/*
 * Holds a set of line settings as plain values: country code, area code, a deposit string, an
 * external prefix, a country name, two lists of InternalNumberBlock entries (local and
 * federation), and a list of service-number strings. It is a mutable bean filled through setters
 * after construction. Getters and setters pass references straight through, so a list handed in is
 * shared with the caller and not copied. Of the Object methods, only toString is overridden, so
 * equality and hashing stay reference-based. Serialization goes through the IKVM helpers in both
 * directions.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class GlobalLineConfiguration : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {

        // Version tag checked when Java-serialized data is read back; a changed value makes
        // previously written data unreadable.
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string countryCode;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string areaCode;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string deposit;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string externalPrefix;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string country;
        // The local and federation block lists are separate fields, and nothing in this class
        // relates one to the other.
        [global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberB" +
        "lock;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.List localInternalNumberBlocks;
        [global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberB" +
        "lock;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.List federationInternalNumberBlocks;
        // Service numbers are kept as strings, so any leading zeros or symbols stay exactly as
        // given.
        [global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.List serviceNumbers;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(37)]
        public GlobalLineConfiguration() : base()
        {
            // Sets these three fields to null explicitly. Null is also the default for the other
            // reference fields, so a fresh instance has every field null.
            countryCode = null;
            areaCode = null;
            deposit = null;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(69)]
        public override string toString()
        {
            // Prints every field by name in declaration order. A null string or list appears as
            // the text null, and each list is rendered by its own toString.
            return new global::java.lang.StringBuilder().append("GlobalLineConfiguration [countryCode=").append
                   (countryCode).append(", areaCode=").append(areaCode).append
                   (", deposit=").append(deposit).append(", externalPrefix=")
                   .append(externalPrefix).append(", country=").append
                       (country).append(", localInternalNumberBlocks=").append
                       ((object) localInternalNumberBlocks).append
                   (", federationInternalNumberBlocks=").append
                       ((object) federationInternalNumberBlocks).append
                       (", serviceNumbers=").append((object) serviceNumbers).append
                       ("]").toString();
        }

        [global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getServiceNumbers()
        {
            // Returns the stored list itself, so changes made through it alter this configuration
            // directly.
            return serviceNumbers;
        }

        [global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setServiceNumbers(global::java.util.List serviceNumbers)
        {
            // Stores the caller's list reference without copying it, so later changes by the
            // caller show up here and in toString.
            this.serviceNumbers = serviceNumbers;
        }

        [global::IKVM.Attributes.Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberB" +
        "lock;>;")]
        public virtual global::java.util.List getLocalInternalNumberBlocks()
        {
            return localInternalNumberBlocks;
        }

        [global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBl" +
        "ock;>;)V")]
        public virtual void setLocalInternalNumberBlocks(global::java.util.List localInternalNumberBlocks)
        {
            // Same reference behaviour as setServiceNumbers: no copy and no null check.
            this.localInternalNumberBlocks = localInternalNumberBlocks;
        }

        [global::IKVM.Attributes.Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberB" +
        "lock;>;")]
        public virtual global::java.util.List getFederationInternalNumberBlocks()
        {
            return federationInternalNumberBlocks;
        }

        [global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBl" +
        "ock;>;)V")]
        public virtual void setFederationInternalNumberBlocks(
            global::java.util.List federationInternalNumberBlocks)
        {
            // Stored as given; this list may be the same object as the local block list, since
            // nothing here prevents it.
            this.federationInternalNumberBlocks = federationInternalNumberBlocks;
        }

        public virtual string getCountryCode()
        {
            return countryCode;
        }

        public virtual void setCountryCode(string countryCode)
        {
            // No format check is made, so any string, including null or empty, is accepted as the
            // country code.
            this.countryCode = countryCode;
        }

        public virtual string getAreaCode()
        {
            return areaCode;
        }

        public virtual void setAreaCode(string areaCode)
        {
            this.areaCode = areaCode;
        }

        public virtual string getDeposit()
        {
            return deposit;
        }

        public virtual void setDeposit(string deposit)
        {
            this.deposit = deposit;
        }

        public virtual string getExternalPrefix()
        {
            return externalPrefix;
        }

        public virtual void setExternalPrefix(string externalPrefix)
        {
            // Stored as given; this class never combines the prefix with any number.
            this.externalPrefix = externalPrefix;
        }

        public virtual string getCountry()
        {
            return country;
        }

        public virtual void setCountry(string country)
        {
            this.country = country;
        }

        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(GlobalLineConfiguration val)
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
            // calls made through the interface.
            GetObjectData(info, context);
        }

        [global::IKVM.Attributes.HideFromJava]
        protected GlobalLineConfiguration(global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
        {
            // Fields come from info via the helper. The public constructor's null assignments do
            // not run on this path.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
