/*
 * Holds one call detail record as a serializable value object: identifiers, caller and called
 * party data, timestamps, call result, line details and a set of Boolean flags. Every field is a
 * nullable Java wrapper type or string, so null means "not set", and the getters and setters store
 * and return references without checks. hashCode and equals both cover the same 26 fields, which
 * keeps them consistent for hashed collections. .NET serialization goes through the ISerializable
 * members, which hand the work to the IKVM serialization helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using IKVM.Attributes;
using de.cyteren.com.rpc.annotation;
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// The .NET Serializable attribute and the Implements list for java.io.Serializable make the
    /// type usable by both .NET formatters and Java-style serialization. RpcValueObject, together
    /// with RpcValue on each field, marks the class and its state for the imported RPC annotation
    /// package.
    /// </summary>
    [Serializable]
    [Implements(new string[] {
            "java.io.Serializable"})]
    [RpcValueObject]
    public class CdrDataInfo : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {
        // Under Java serialization rules, changing this constant makes streams written with the
        // old value unreadable, so it must stay fixed while serialized data is still in use.
        private const long serialVersionUID = 1L;
        // Boxed Long, so an unassigned record has a null id. The id takes part in equals and
        // hashCode like every other field, so two records with the same id but different details
        // are not equal.
        [RpcValue]
        private global::java.lang.Long id;
        [RpcValue]
        private global::java.lang.Integer callStepId;
        [RpcValue]
        private string callLegUUID;
        [RpcValue]
        private global::java.lang.Integer cdrAccountId;
        [RpcValue]
        private global::java.lang.Integer callerAccountId;
        [RpcValue]
        private string callerCallerId;
        [RpcValue]
        private global::java.lang.Integer calledAccountId;
        [RpcValue]
        private string calledCallerId;
        [RpcValue]
        private global::java.lang.Integer serviceId;
        // The four time fields are raw boxed Long values. Nothing here checks their unit, range or
        // order, such as start before ringing before link.
        [RpcValue]
        private global::java.lang.Long startTime;
        [RpcValue]
        private global::java.lang.Long ringingTime;
        [RpcValue]
        private global::java.lang.Long linkTime;
        [RpcValue]
        private global::java.lang.Long callResultTime;
        // The result is a free string with no fixed set of values, and equality compares it
        // exactly, case included.
        [RpcValue]
        private string cdrCallResult;
        [RpcValue]
        private global::java.lang.Integer callResultCausedBy;
        [RpcValue]
        private global::java.lang.Integer lineId;
        [RpcValue]
        private string lineName;
        [RpcValue]
        private string callbackNumber;
        [RpcValue]
        private string answeredElsewhere;
        // Each flag has three states (null, true and false), and equals treats null as different
        // from false.
        [RpcValue]
        private global::java.lang.Boolean incoming;
        [RpcValue]
        private global::java.lang.Boolean answered;
        [RpcValue]
        private global::java.lang.Boolean voicemailAvailable;
        [RpcValue]
        private global::java.lang.Boolean monitorAvailable;
        [RpcValue]
        private global::java.lang.Boolean faxAvailable;
        [RpcValue]
        private global::java.lang.Boolean deleted;
        [RpcValue]
        private global::java.lang.Boolean privateCall;
        // Leaves every field null, so callers fill the record through the setters. A separate
        // protected constructor handles .NET deserialization.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(16)]
        public CdrDataInfo()
        {
        }
        // Every accessor pair follows the same pattern: the getter returns the stored reference
        // and the setter replaces it, with no validation. Any setter call changes the object's
        // hashCode.
        public virtual global::java.lang.Integer getCallStepId()
        {
            return this.callStepId;
        }
        public virtual void setCallStepId(global::java.lang.Integer callStepId)
        {
            this.callStepId = callStepId;
        }
        public virtual string getCallLegUUID()
        {
            return this.callLegUUID;
        }
        public virtual void setCallLegUUID(string callLegUUID)
        {
            this.callLegUUID = callLegUUID;
        }
        public virtual global::java.lang.Integer getCdrAccountId()
        {
            return this.cdrAccountId;
        }
        public virtual void setCdrAccountId(global::java.lang.Integer cdrAccountId)
        {
            this.cdrAccountId = cdrAccountId;
        }
        public virtual global::java.lang.Integer getCallerAccountId()
        {
            return this.callerAccountId;
        }
        public virtual void setCallerAccountId(global::java.lang.Integer callerAccountId)
        {
            this.callerAccountId = callerAccountId;
        }
        public virtual string getCallerCallerId()
        {
            return this.callerCallerId;
        }
        public virtual void setCallerCallerId(string callerCallerId)
        {
            this.callerCallerId = callerCallerId;
        }
        public virtual global::java.lang.Integer getCalledAccountId()
        {
            return this.calledAccountId;
        }
        public virtual void setCalledAccountId(global::java.lang.Integer calledAccountId)
        {
            this.calledAccountId = calledAccountId;
        }
        public virtual string getCalledCallerId()
        {
            return this.calledCallerId;
        }
        public virtual void setCalledCallerId(string calledCallerId)
        {
            this.calledCallerId = calledCallerId;
        }
        public virtual global::java.lang.Integer getServiceId()
        {
            return this.serviceId;
        }
        public virtual void setServiceId(global::java.lang.Integer serviceId)
        {
            this.serviceId = serviceId;
        }
        public virtual global::java.lang.Long getStartTime()
        {
            return this.startTime;
        }
        public virtual void setStartTime(global::java.lang.Long startTime)
        {
            this.startTime = startTime;
        }
        public virtual global::java.lang.Long getRingingTime()
        {
            return this.ringingTime;
        }
        public virtual void setRingingTime(global::java.lang.Long ringingTime)
        {
            this.ringingTime = ringingTime;
        }
        public virtual global::java.lang.Long getLinkTime()
        {
            return this.linkTime;
        }
        public virtual void setLinkTime(global::java.lang.Long linkTime)
        {
            this.linkTime = linkTime;
        }
        public virtual global::java.lang.Long getCallResultTime()
        {
            return this.callResultTime;
        }
        public virtual void setCallResultTime(global::java.lang.Long callResultTime)
        {
            this.callResultTime = callResultTime;
        }
        public virtual string getCdrCallResult()
        {
            return this.cdrCallResult;
        }
        public virtual void setCdrCallResult(string cdrCallResult)
        {
            this.cdrCallResult = cdrCallResult;
        }
        public virtual global::java.lang.Integer getCallResultCausedBy()
        {
            return this.callResultCausedBy;
        }
        public virtual void setCallResultCausedBy(global::java.lang.Integer callResultCausedBy)
        {
            this.callResultCausedBy = callResultCausedBy;
        }
        public virtual global::java.lang.Integer getLineId()
        {
            return this.lineId;
        }
        public virtual void setLineId(global::java.lang.Integer lineId)
        {
            this.lineId = lineId;
        }
        public virtual string getLineName()
        {
            return this.lineName;
        }
        public virtual void setLineName(string lineName)
        {
            this.lineName = lineName;
        }
        public virtual string getCallbackNumber()
        {
            return this.callbackNumber;
        }
        public virtual void setCallbackNumber(string callbackNumber)
        {
            this.callbackNumber = callbackNumber;
        }
        public virtual string getAnsweredElsewhere()
        {
            return this.answeredElsewhere;
        }
        public virtual void setAnsweredElsewhere(string answeredElsewhere)
        {
            this.answeredElsewhere = answeredElsewhere;
        }
        // Boolean getters use the "is" prefix but return the boxed value, which may be null.
        // Callers must test for null before reading the primitive value.
        public virtual global::java.lang.Boolean isIncoming()
        {
            return this.incoming;
        }
        public virtual void setIncoming(global::java.lang.Boolean incoming)
        {
            this.incoming = incoming;
        }
        public virtual global::java.lang.Boolean isAnswered()
        {
            return this.answered;
        }
        public virtual void setAnswered(global::java.lang.Boolean answered)
        {
            this.answered = answered;
        }
        public virtual global::java.lang.Boolean isVoicemailAvailable()
        {
            return this.voicemailAvailable;
        }
        public virtual void setVoicemailAvailable(global::java.lang.Boolean voicemailAvailable)
        {
            this.voicemailAvailable = voicemailAvailable;
        }
        public virtual global::java.lang.Boolean isMonitorAvailable()
        {
            return this.monitorAvailable;
        }
        public virtual void setMonitorAvailable(global::java.lang.Boolean monitorAvailable)
        {
            this.monitorAvailable = monitorAvailable;
        }
        public virtual global::java.lang.Boolean isFaxAvailable()
        {
            return this.faxAvailable;
        }
        public virtual void setFaxAvailable(global::java.lang.Boolean faxAvailable)
        {
            this.faxAvailable = faxAvailable;
        }
        public virtual global::java.lang.Boolean isDeleted()
        {
            return this.deleted;
        }
        public virtual void setDeleted(global::java.lang.Boolean deleted)
        {
            this.deleted = deleted;
        }
        public virtual global::java.lang.Boolean isPrivateCall()
        {
            return this.privateCall;
        }
        public virtual void setPrivateCall(global::java.lang.Boolean privateCall)
        {
            this.privateCall = privateCall;
        }
        // Setting id, or any other field, changes the hash. A record must not be changed while it
        // is a key in a hash-based set or map, or it can no longer be found there.
        public virtual global::java.lang.Long getId()
        {
            return this.id;
        }
        public virtual void setId(global::java.lang.Long id)
        {
            this.id = id;
        }
        [LineNumberTable(new byte[] { 161, 153, 99, 98, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 
        124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124 }), MethodImpl(MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            // Folds the fields into an int: start at 1, then for each field num = 31 * num +
            // fieldHash, with 0 for a null field. For example, with answered and answeredElsewhere
            // both null, num goes 1 → 31 → 961. The fields run in a fixed order that is not the
            // declaration order (id comes after voicemailAvailable). Reordering them changes every
            // hash value, though not correctness. Arithmetic wraps on overflow in C#'s default
            // unchecked context.
            int num = 1;
            num = 31 * num + ((this.answered != null) ? this.answered.hashCode() : 0);
            // String fields are hashed with the Java String hash helper rather than .NET's
            // GetHashCode, so the result depends only on the characters.
            num = 31 * num + ((this.answeredElsewhere != null) ? global::java.lang.String.instancehelper_hashCode(this.answeredElsewhere) : 0);
            num = 31 * num + ((this.callLegUUID != null) ? global::java.lang.String.instancehelper_hashCode(this.callLegUUID) : 0);
            num = 31 * num + ((this.callResultCausedBy != null) ? this.callResultCausedBy.hashCode() : 0);
            num = 31 * num + ((this.callResultTime != null) ? this.callResultTime.hashCode() : 0);
            num = 31 * num + ((this.callStepId != null) ? this.callStepId.hashCode() : 0);
            num = 31 * num + ((this.callbackNumber != null) ? global::java.lang.String.instancehelper_hashCode(this.callbackNumber) : 0);
            num = 31 * num + ((this.calledAccountId != null) ? this.calledAccountId.hashCode() : 0);
            num = 31 * num + ((this.calledCallerId != null) ? global::java.lang.String.instancehelper_hashCode(this.calledCallerId) : 0);
            num = 31 * num + ((this.callerAccountId != null) ? this.callerAccountId.hashCode() : 0);
            num = 31 * num + ((this.callerCallerId != null) ? global::java.lang.String.instancehelper_hashCode(this.callerCallerId) : 0);
            num = 31 * num + ((this.cdrAccountId != null) ? this.cdrAccountId.hashCode() : 0);
            num = 31 * num + ((this.cdrCallResult != null) ? global::java.lang.String.instancehelper_hashCode(this.cdrCallResult) : 0);
            num = 31 * num + ((this.deleted != null) ? this.deleted.hashCode() : 0);
            num = 31 * num + ((this.faxAvailable != null) ? this.faxAvailable.hashCode() : 0);
            num = 31 * num + ((this.monitorAvailable != null) ? this.monitorAvailable.hashCode() : 0);
            num = 31 * num + ((this.voicemailAvailable != null) ? this.voicemailAvailable.hashCode() : 0);
            // id is folded in here, between voicemailAvailable and incoming. Any new field must be
            // added to both this method and equals to keep equal objects with equal hashes.
            num = 31 * num + ((this.id != null) ? this.id.hashCode() : 0);
            num = 31 * num + ((this.incoming != null) ? this.incoming.hashCode() : 0);
            num = 31 * num + ((this.lineId != null) ? this.lineId.hashCode() : 0);
            num = 31 * num + ((this.lineName != null) ? global::java.lang.String.instancehelper_hashCode(this.lineName) : 0);
            num = 31 * num + ((this.linkTime != null) ? this.linkTime.hashCode() : 0);
            num = 31 * num + ((this.privateCall != null) ? this.privateCall.hashCode() : 0);
            num = 31 * num + ((this.ringingTime != null) ? this.ringingTime.hashCode() : 0);
            num = 31 * num + ((this.serviceId != null) ? this.serviceId.hashCode() : 0);
            // The last field is folded straight into the return value, giving 26 steps in total,
            // one for each field.
            return 31 * num + ((this.startTime != null) ? this.startTime.hashCode() : 0);
        }
        [LineNumberTable(new byte[] {
            161, 192, 102, 101, 112, 103, 136, 138, 117, 136,
            138, 117, 136, 138, 117, 136, 138, 117, 136, 138,
            117, 136, 138, 117, 136, 138, 117, 136, 138, 117,
            136, 138, 117, 136, 138, 117, 136, 138, 117, 136,
            138, 117, 136, 138, 117, 136, 138, 117, 136, 138,
            117, 136, 138, 117, 136, 138, 117, 136, 138, 117,
            136, 138, 117, 136, 138, 117, 136, 138, 117, 136,
            138, 117, 136, 138, 117, 136, 138, 117, 136, 138,
            117, 136, 138, 117
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object obj)
        {
            // A reference-equality shortcut comes first. Then null obj gives false, and the
            // runtime types must match exactly, so a subclass instance never equals a plain
            // CdrDataInfo. After that, each of the 26 fields is compared null-safely: two nulls
            // match, null against a value does not, and otherwise the field's own equals decides.
            // The && chain stops at the first mismatch. Strings use the Java String equality
            // helper, which compares the characters exactly.
            return (this == obj || (obj != null && this.GetType() == obj.GetType() && ((this.answered == null) ? (((CdrDataInfo)obj).answered == null) : this.answered.equals(((CdrDataInfo)obj).answered)) && ((this.answeredElsewhere == null) ? (((CdrDataInfo)obj).answeredElsewhere == null) : global::java.lang.String.instancehelper_equals(this.answeredElsewhere, ((CdrDataInfo)obj).answeredElsewhere)) && ((this.callLegUUID == null) ? (((CdrDataInfo)obj).callLegUUID == null) : global::java.lang.String.instancehelper_equals(this.callLegUUID, ((CdrDataInfo)obj).callLegUUID)) && ((this.callResultCausedBy == null) ? (((CdrDataInfo)obj).callResultCausedBy == null) : this.callResultCausedBy.equals(((CdrDataInfo)obj).callResultCausedBy)) && ((this.callResultTime == null) ? (((CdrDataInfo)obj).callResultTime == null) : this.callResultTime.equals(((CdrDataInfo)obj).callResultTime)) && ((this.callStepId == null) ? (((CdrDataInfo)obj).callStepId == null) : this.callStepId.equals(((CdrDataInfo)obj).callStepId)) && ((this.callbackNumber == null) ? (((CdrDataInfo)obj).callbackNumber == null) : global::java.lang.String.instancehelper_equals(this.callbackNumber, ((CdrDataInfo)obj).callbackNumber)) && ((this.calledAccountId == null) ? (((CdrDataInfo)obj).calledAccountId == null) : this.calledAccountId.equals(((CdrDataInfo)obj).calledAccountId)) && ((this.calledCallerId == null) ? (((CdrDataInfo)obj).calledCallerId == null) : global::java.lang.String.instancehelper_equals(this.calledCallerId, ((CdrDataInfo)obj).calledCallerId)) && ((this.callerAccountId == null) ? (((CdrDataInfo)obj).callerAccountId == null) : this.callerAccountId.equals(((CdrDataInfo)obj).callerAccountId)) && ((this.callerCallerId == null) ? (((CdrDataInfo)obj).callerCallerId == null) : global::java.lang.String.instancehelper_equals(this.callerCallerId, ((CdrDataInfo)obj).callerCallerId)) && ((this.cdrAccountId == null) ? (((CdrDataInfo)obj).cdrAccountId == null) : this.cdrAccountId.equals(((CdrDataInfo)obj).cdrAccountId)) && ((this.cdrCallResult == null) ? (((CdrDataInfo)obj).cdrCallResult == null) : global::java.lang.String.instancehelper_equals(this.cdrCallResult, ((CdrDataInfo)obj).cdrCallResult)) && ((this.deleted == null) ? (((CdrDataInfo)obj).deleted == null) : this.deleted.equals(((CdrDataInfo)obj).deleted)) && ((this.faxAvailable == null) ? (((CdrDataInfo)obj).faxAvailable == null) : this.faxAvailable.equals(((CdrDataInfo)obj).faxAvailable)) && ((this.monitorAvailable == null) ? (((CdrDataInfo)obj).monitorAvailable == null) : this.monitorAvailable.equals(((CdrDataInfo)obj).monitorAvailable)) && ((this.voicemailAvailable == null) ? (((CdrDataInfo)obj).voicemailAvailable == null) : this.voicemailAvailable.equals(((CdrDataInfo)obj).voicemailAvailable)) && ((this.id == null) ? (((CdrDataInfo)obj).id == null) : this.id.equals(((CdrDataInfo)obj).id)) && ((this.incoming == null) ? (((CdrDataInfo)obj).incoming == null) : this.incoming.equals(((CdrDataInfo)obj).incoming)) && ((this.lineId == null) ? (((CdrDataInfo)obj).lineId == null) : this.lineId.equals(((CdrDataInfo)obj).lineId)) && ((this.lineName == null) ? (((CdrDataInfo)obj).lineName == null) : global::java.lang.String.instancehelper_equals(this.lineName, ((CdrDataInfo)obj).lineName)) && ((this.linkTime == null) ? (((CdrDataInfo)obj).linkTime == null) : this.linkTime.equals(((CdrDataInfo)obj).linkTime)) && ((this.privateCall == null) ? (((CdrDataInfo)obj).privateCall == null) : this.privateCall.equals(((CdrDataInfo)obj).privateCall)) && ((this.ringingTime == null) ? (((CdrDataInfo)obj).ringingTime == null) : this.ringingTime.equals(((CdrDataInfo)obj).ringingTime)) && ((this.serviceId == null) ? (((CdrDataInfo)obj).serviceId == null) : this.serviceId.equals(((CdrDataInfo)obj).serviceId)) && ((this.startTime == null) ? (((CdrDataInfo)obj).startTime == null) : this.startTime.equals(((CdrDataInfo)obj).startTime))));
        }
        [LineNumberTable(707), MethodImpl(MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // Builds a bracketed, comma-separated list of label=value pairs in declaration order.
            // The three availability flags are labelled hasVoicemail, hasMonitor and hasFax
            // instead of their field names, so anything that parses this text must use those
            // labels. A null field appears as the text null, because StringBuilder.append writes
            // "null" for a null reference.
            return new global::java.lang.StringBuilder().append("CdrDataInfo [id=").append(this.id).append(", callStepId=").append(this.callStepId).append(", callLegUUID=").append(this.callLegUUID).append(", cdrAccountId=").append(this.cdrAccountId).append(", callerAccountId=").append(this.callerAccountId).append(", callerCallerId=").append(this.callerCallerId).append(", calledAccountId=").append(this.calledAccountId).append(", calledCallerId=").append(this.calledCallerId).append(", serviceId=").append(this.serviceId).append(", startTime=").append(this.startTime).append(", ringingTime=").append(this.ringingTime).append(", linkTime=").append(this.linkTime).append(", callResultTime=").append(this.callResultTime).append(", cdrCallResult=").append(this.cdrCallResult).append(", callResultCausedBy=").append(this.callResultCausedBy).append(", lineId=").append(this.lineId).append(", lineName=").append(this.lineName).append(", callbackNumber=").append(this.callbackNumber).append(", answeredElsewhere=").append(this.answeredElsewhere).append(", incoming=").append(this.incoming).append(", answered=").append(this.answered).append(", hasVoicemail=").append(this.voicemailAvailable).append(", hasMonitor=").append(this.monitorAvailable).append(", hasFax=").append(this.faxAvailable).append(", deleted=").append(this.deleted).append(", privateCall=").append(this.privateCall).append("]").toString();
        }
        [HideFromJava]
        public static implicit operator global::java.io.Serializable(CdrDataInfo cdrDataInfo)
        {
            // Allows a CdrDataInfo to be passed wherever a java.io.Serializable is expected, going
            // through the interface's Cast helper instead of a plain reference conversion.
            return global::java.io.Serializable.Cast(cdrDataInfo);
        }
        [SecurityCritical, HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the object's state into the SerializationInfo through the IKVM serialization
            // helper. It is protected virtual so a subclass can extend what gets written while the
            // interface entry point stays fixed.
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }
        [HideFromJava]
        protected CdrDataInfo(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization constructor used by .NET formatters. It reads the fields back
            // through the matching IKVM helper, so it must stay paired with the writeObject call
            // in GetObjectData.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // The explicit interface member only forwards to the protected virtual method, so a
            // formatter calling through ISerializable still reaches any subclass override.
            this.GetObjectData(info, context);
        }
    }
}
