/*
 * Holds the data of one call as a mutable value object. The constructor fills most text fields
 * with empty strings and the flags with false. Paired get and set methods read and replace single
 * fields, and isGroupCall derives one answer from the group field. hashCode, equals and toString
 * each walk all thirty instance fields, so a field added later must be added to all three for
 * equal objects to keep hashing alike. .NET serialization is routed through IKVM serialization
 * helpers in GetObjectData and the protected constructor.
 */
using System;
using ikvm.@internal;

namespace de.cyteren.integration.uci.java.v30.types
{
	
	
	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject()]
	public class Call : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		// Gives every string field except id the empty string, the four Boolean wrappers FALSE,
		// forwardType the ks value, and the primitives 0 or false. id, state, timestamp,
		// connectedTimestamp, doorlineImageProviderId and the three lists stay null until set, so
		// code reading them must allow null. Two freshly built Calls are equal and share a hash
		// code, since every field starts from the same value.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Call() {
			this.calledNumber = "";
			this.calledName = "";
			this.callerNumber = "";
			this.callerName = "";
			this.groupId = "";
			this.caller = global::java.lang.Boolean.FALSE;
			this.recorded = global::java.lang.Boolean.FALSE;
			this.recorder = global::java.lang.Boolean.FALSE;
			this.recordOwner = global::java.lang.Boolean.FALSE;
			this.avatarHash = "";
			this.doorlineCamUrl = "";
			this.doorlineDtmfCode = "";
			this.forwardType = global::de.cyteren.integration.uci.java.v30.values.ForwardType.ks;
			this.forwarderCallerIdName = "";
			this.forwarderCallerIdNumber = "";
			this.conferenceRoomId = "";
			this.conferenceAdmin = false;
			this.referenceOfConsultation = "";
			this.duration = 0;
			this.internalCall = false;
			this.consultationCall = false;
			this.jabberId = "";
		}
		
		// Returns the stored Date reference itself. java.util.Date is mutable, so changing the
		// returned object also changes this Call's equality and hash code.
		public virtual global::java.util.Date getConnectedTimestamp() {
			return this.connectedTimestamp;
		}
		
		// Stores the caller's Date without copying it, so later changes to that Date show up here.
		public virtual void setConnectedTimestamp(global::java.util.Date connectedTimestamp) {
			this.connectedTimestamp = connectedTimestamp;
		}
		
		// Null until setId runs, because the constructor does not set it. equals and hashCode
		// treat a null id as a value of its own.
		public virtual string getId() {
			return this.id;
		}
		
		public virtual void setId(string id) {
			this.id = id;
		}
		
		// Also null on a fresh Call, since the constructor gives state no default.
		public virtual global::de.cyteren.integration.uci.java.v30.values.CallState getState() {
			return this.state;
		}
		
		public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.CallState state) {
			this.state = state;
		}
		
		public virtual global::java.util.Date getTimestamp() {
			return this.timestamp;
		}
		
		public virtual void setTimestamp(global::java.util.Date timestamp) {
			this.timestamp = timestamp;
		}
		
		public virtual string getCalledNumber() {
			return this.calledNumber;
		}
		
		// Setters store the argument as given, with no check, so null can replace the empty-string
		// default. equals then treats that null as different from "".
		public virtual void setCalledNumber(string calledNumber) {
			this.calledNumber = calledNumber;
		}
		
		public virtual string getCalledName() {
			return this.calledName;
		}
		
		public virtual void setCalledName(string calledName) {
			this.calledName = calledName;
		}
		
		public virtual string getCallerNumber() {
			return this.callerNumber;
		}
		
		public virtual void setCallerNumber(string callerNumber) {
			this.callerNumber = callerNumber;
		}
		
		public virtual string getCallerName() {
			return this.callerName;
		}
		
		public virtual void setCallerName(string callerName) {
			this.callerName = callerName;
		}
		
		// Returns the list held by this Call, not a copy. Adding to it changes the results of
		// equals and hashCode, and it is null until setChannelNames runs.
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getChannelNames() {
			return this.channelNames;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setChannelNames(global::java.util.List channelNames) {
			this.channelNames = channelNames;
		}
		
		public virtual string getGroupId() {
			return this.groupId;
		}
		
		public virtual void setGroupId(string groupId) {
			this.groupId = groupId;
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getPeerNames() {
			return this.peerNames;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setPeerNames(global::java.util.List peerNames) {
			this.peerNames = peerNames;
		}
		
		// True only for a non-null, non-empty groupId. With the constructor default "" it returns
		// false. After setGroupId(null) the null check stops the equals call, and it still returns
		// false. After setGroupId("7") it returns true. A value such as " " counts as non-empty.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool isGroupCall() {
			return this.groupId != null && !global::java.lang.String.instancehelper_equals("", (object) this.groupId);
		}
		
		// The Boolean setters take the wrapper type, so null can be stored. isRecorder and the
		// other readers then return null rather than FALSE, and hashCode uses 0 for it.
		public virtual void setRecorder(global::java.lang.Boolean recorder) {
			this.recorder = recorder;
		}
		
		public virtual void setRecorded(global::java.lang.Boolean recorded) {
			this.recorded = recorded;
		}
		
		public virtual void setRecordOwner(global::java.lang.Boolean recordOwner) {
			this.recordOwner = recordOwner;
		}
		
		public virtual string getAvatarHash() {
			return this.avatarHash;
		}
		
		public virtual void setAvatarHash(string avatarHash) {
			this.avatarHash = avatarHash;
		}
		
		public virtual string getDoorlineCamUrl() {
			return this.doorlineCamUrl;
		}
		
		public virtual void setDoorlineCamUrl(string doorlineCamUrl) {
			this.doorlineCamUrl = doorlineCamUrl;
		}
		
		public virtual string getDoorlineDtmfCode() {
			return this.doorlineDtmfCode;
		}
		
		public virtual void setDoorlineDtmfCode(string doorlineDtmfCode) {
			this.doorlineDtmfCode = doorlineDtmfCode;
		}
		
		// The only Integer field, left null by the constructor.
		public virtual global::java.lang.Integer getDoorlineImageProviderId() {
			return this.doorlineImageProviderId;
		}
		
		public virtual void setDoorlineImageProviderId(global::java.lang.Integer doorlineImageProviderId) {
			this.doorlineImageProviderId = doorlineImageProviderId;
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getSipCallIds() {
			return this.sipCallIds;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setSipCallIds(global::java.util.List sipCallIds) {
			this.sipCallIds = sipCallIds;
		}
		
		// Returns a nullable wrapper, not a bool. Callers that unbox it must handle null if
		// setCaller(null) was called.
		public virtual global::java.lang.Boolean isCaller() {
			return this.caller;
		}
		
		public virtual void setCaller(global::java.lang.Boolean caller) {
			this.caller = caller;
		}
		
		// Defaults to the ks value set in the constructor. equals compares this field with the !=
		// operator rather than with equals, unlike the string and wrapper fields.
		public virtual global::de.cyteren.integration.uci.java.v30.values.ForwardType getForwardType() {
			return this.forwardType;
		}
		
		public virtual void setForwardType(global::de.cyteren.integration.uci.java.v30.values.ForwardType forwardType) {
			this.forwardType = forwardType;
		}
		
		public virtual string getForwarderCallerIdName() {
			return this.forwarderCallerIdName;
		}
		
		public virtual void setForwarderCallerIdName(string forwarderCallerIdName) {
			this.forwarderCallerIdName = forwarderCallerIdName;
		}
		
		public virtual string getForwarderCallerIdNumber() {
			return this.forwarderCallerIdNumber;
		}
		
		public virtual void setForwarderCallerIdNumber(string forwarderCallerIdNumber) {
			this.forwarderCallerIdNumber = forwarderCallerIdNumber;
		}
		
		public virtual string getConferenceRoomId() {
			return this.conferenceRoomId;
		}
		
		public virtual void setConferenceRoomId(string conferenceRoomId) {
			this.conferenceRoomId = conferenceRoomId;
		}
		
		public virtual global::java.lang.Boolean isRecorder() {
			return this.recorder;
		}
		
		public virtual global::java.lang.Boolean isRecorded() {
			return this.recorded;
		}
		
		public virtual global::java.lang.Boolean isRecordOwner() {
			return this.recordOwner;
		}
		
		public virtual bool isConferenceAdmin() {
			return this.conferenceAdmin;
		}
		
		// The conditional yields the same value it receives. This plain bool field cannot be null,
		// unlike the Boolean wrapper fields.
		public virtual void setConferenceAdmin(bool conferenceAdmin) {
			this.conferenceAdmin = conferenceAdmin ? true : false;
		}
		
		// A plain long, 0 by default. hashCode folds its upper and lower 32 bits together.
		public virtual long getDuration() {
			return this.duration;
		}
		
		public virtual void setDuration(long duration) {
			this.duration = duration;
		}
		
		public virtual bool isConsultationCall() {
			return this.consultationCall;
		}
		
		public virtual void setConsultationCall(bool consultationCall) {
			this.consultationCall = consultationCall ? true : false;
		}
		
		public virtual string getReferenceOfConsultation() {
			return this.referenceOfConsultation;
		}
		
		public virtual void setReferenceOfConsultation(string referenceOfConsultation) {
			this.referenceOfConsultation = referenceOfConsultation;
		}
		
		public virtual string getJabberId() {
			return this.jabberId;
		}
		
		public virtual void setJabberId(string jabberId) {
			this.jabberId = jabberId;
		}
		
		public virtual bool isInternalCall() {
			return this.internalCall;
		}
		
		public virtual void setInternalCall(bool internalCall) {
			this.internalCall = internalCall ? true : false;
		}
		
		// Mixes the fields into one int with the 31-multiplier scheme. It starts at 1, then for
		// each field computes result = 31 * result + fieldHash, in the fixed order below. A null
		// adds 0, and a bool adds 1231 or 1237, as java.lang.Boolean does. Example: if the first
		// two field hashes were 5 and 7, result becomes 31*1+5 = 36, then 31*36+7 = 1123. Because
		// the fields are mutable, a Call stored as a key in a hash set or map must not be changed
		// while it is there.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int hashCode() {
			int prime = 31;
			int result = 1;
			// Moving a line changes every hash value, though not which objects are equal.
			result = prime * result + (this.avatarHash == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.avatarHash));
			result = prime * result + (this.calledName == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.calledName));
			result = prime * result + (this.calledNumber == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.calledNumber));
			result = prime * result + (this.caller == null ? 0 : this.caller.hashCode());
			result = prime * result + (this.callerName == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.callerName));
			result = prime * result + (this.callerNumber == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.callerNumber));
			// Lists hash through their own hashCode, which depends on their elements, so changing
			// a shared list changes this result.
			result = prime * result + (this.channelNames == null ? 0 : global::java.lang.Object.instancehelper_hashCode(this.channelNames));
			result = prime * result + (this.conferenceAdmin ? 1231 : 1237);
			result = prime * result + (this.conferenceRoomId == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.conferenceRoomId));
			result = prime * result + (this.connectedTimestamp == null ? 0 : this.connectedTimestamp.hashCode());
			result = prime * result + (this.consultationCall ? 1231 : 1237);
			result = prime * result + (this.doorlineCamUrl == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.doorlineCamUrl));
			result = prime * result + (this.doorlineDtmfCode == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.doorlineDtmfCode));
			result = prime * result + (this.doorlineImageProviderId == null ? 0 : this.doorlineImageProviderId.hashCode());
			// Folds the long into an int by XORing the value with itself shifted right 32 bits
			// unsigned; the cast keeps the low 32 bits. For duration 5 the high half is 0, so 5 is
			// added. For 2^32 + 3 the low half 3 XOR the high half 1 adds 2.
			result = prime * result + (int) (this.duration ^ (long) ((ulong) this.duration >> 32));
			result = prime * result + (this.forwardType == null ? 0 : this.forwardType.hashCode());
			result = prime * result + (this.forwarderCallerIdName == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.forwarderCallerIdName));
			result = prime * result + (this.forwarderCallerIdNumber == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.forwarderCallerIdNumber));
			result = prime * result + (this.groupId == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.groupId));
			result = prime * result + (this.id == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.id));
			result = prime * result + (this.jabberId == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.jabberId));
			result = prime * result + (this.internalCall ? 1231 : 1237);
			result = prime * result + (this.peerNames == null ? 0 : global::java.lang.Object.instancehelper_hashCode(this.peerNames));
			result = prime * result + (this.recordOwner == null ? 0 : this.recordOwner.hashCode());
			result = prime * result + (this.recorded == null ? 0 : this.recorded.hashCode());
			result = prime * result + (this.recorder == null ? 0 : this.recorder.hashCode());
			result = prime * result + (this.referenceOfConsultation == null ? 0 : global::java.lang.String.instancehelper_hashCode(this.referenceOfConsultation));
			result = prime * result + (this.sipCallIds == null ? 0 : global::java.lang.Object.instancehelper_hashCode(this.sipCallIds));
			result = prime * result + (this.state == null ? 0 : this.state.hashCode());
			result = prime * result + (this.timestamp == null ? 0 : this.timestamp.hashCode());
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			// Comparing GetType rather than testing with is means a subclass instance never equals
			// a plain Call, even with identical fields. This keeps equals symmetric in both
			// directions.
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			global::de.cyteren.integration.uci.java.v30.types.Call other = (global::de.cyteren.integration.uci.java.v30.types.Call) obj;
			// Each block below treats two nulls as equal and a null against a non-null as unequal;
			// otherwise it defers to the field's own equals. The first mismatch returns false, and
			// the order of blocks does not affect the outcome.
			if (this.avatarHash == null) {
				if (other.avatarHash != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.avatarHash, (object) other.avatarHash)) {
				return false;
			}
			if (this.calledName == null) {
				if (other.calledName != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.calledName, (object) other.calledName)) {
				return false;
			}
			if (this.calledNumber == null) {
				if (other.calledNumber != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.calledNumber, (object) other.calledNumber)) {
				return false;
			}
			// Boolean wrappers compare by value through equals, so two separate FALSE instances
			// still match.
			if (this.caller == null) {
				if (other.caller != null) {
					return false;
				}
			}
			else if (!this.caller.equals((object) other.caller)) {
				return false;
			}
			if (this.callerName == null) {
				if (other.callerName != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.callerName, (object) other.callerName)) {
				return false;
			}
			if (this.callerNumber == null) {
				if (other.callerNumber != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.callerNumber, (object) other.callerNumber)) {
				return false;
			}
			// List fields compare through the list's equals, which for java.util.List matches
			// element by element in order, so [a, b] and [b, a] differ.
			if (this.channelNames == null) {
				if (other.channelNames != null) {
					return false;
				}
			}
			else if (!global::java.lang.Object.instancehelper_equals(this.channelNames, other.channelNames)) {
				return false;
			}
			// Primitive fields compare directly and need no null check.
			if (this.conferenceAdmin != other.conferenceAdmin) {
				return false;
			}
			if (this.conferenceRoomId == null) {
				if (other.conferenceRoomId != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.conferenceRoomId, (object) other.conferenceRoomId)) {
				return false;
			}
			if (this.connectedTimestamp == null) {
				if (other.connectedTimestamp != null) {
					return false;
				}
			}
			else if (!this.connectedTimestamp.equals((object) other.connectedTimestamp)) {
				return false;
			}
			if (this.consultationCall != other.consultationCall) {
				return false;
			}
			if (this.doorlineCamUrl == null) {
				if (other.doorlineCamUrl != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.doorlineCamUrl, (object) other.doorlineCamUrl)) {
				return false;
			}
			if (this.doorlineDtmfCode == null) {
				if (other.doorlineDtmfCode != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.doorlineDtmfCode, (object) other.doorlineDtmfCode)) {
				return false;
			}
			if (this.doorlineImageProviderId == null) {
				if (other.doorlineImageProviderId != null) {
					return false;
				}
			}
			else if (!this.doorlineImageProviderId.equals((object) other.doorlineImageProviderId)) {
				return false;
			}
			// Exact match on the long; there is no tolerance.
			if (this.duration != other.duration) {
				return false;
			}
			// Compared with the != operator, not with equals, while hashCode uses hashCode() for
			// this field.
			if (this.forwardType != other.forwardType) {
				return false;
			}
			if (this.forwarderCallerIdName == null) {
				if (other.forwarderCallerIdName != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.forwarderCallerIdName, (object) other.forwarderCallerIdName)) {
				return false;
			}
			if (this.forwarderCallerIdNumber == null) {
				if (other.forwarderCallerIdNumber != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.forwarderCallerIdNumber, (object) other.forwarderCallerIdNumber)) {
				return false;
			}
			if (this.groupId == null) {
				if (other.groupId != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.groupId, (object) other.groupId)) {
				return false;
			}
			if (this.id == null) {
				if (other.id != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.id, (object) other.id)) {
				return false;
			}
			if (this.jabberId == null) {
				if (other.jabberId != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.jabberId, (object) other.jabberId)) {
				return false;
			}
			if (this.internalCall != other.internalCall) {
				return false;
			}
			if (this.peerNames == null) {
				if (other.peerNames != null) {
					return false;
				}
			}
			else if (!global::java.lang.Object.instancehelper_equals(this.peerNames, other.peerNames)) {
				return false;
			}
			if (this.recordOwner == null) {
				if (other.recordOwner != null) {
					return false;
				}
			}
			else if (!this.recordOwner.equals((object) other.recordOwner)) {
				return false;
			}
			if (this.recorded == null) {
				if (other.recorded != null) {
					return false;
				}
			}
			else if (!this.recorded.equals((object) other.recorded)) {
				return false;
			}
			if (this.recorder == null) {
				if (other.recorder != null) {
					return false;
				}
			}
			else if (!this.recorder.equals((object) other.recorder)) {
				return false;
			}
			if (this.referenceOfConsultation == null) {
				if (other.referenceOfConsultation != null) {
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.referenceOfConsultation, (object) other.referenceOfConsultation)) {
				return false;
			}
			if (this.sipCallIds == null) {
				if (other.sipCallIds != null) {
					return false;
				}
			}
			else if (!global::java.lang.Object.instancehelper_equals(this.sipCallIds, other.sipCallIds)) {
				return false;
			}
			// state uses the same != comparison as forwardType.
			if (this.state != other.state) {
				return false;
			}
			if (this.timestamp == null) {
				if (other.timestamp != null) {
					return false;
				}
			}
			else if (!this.timestamp.equals((object) other.timestamp)) {
				return false;
			}
			// Reached only when every field check above has passed.
			return true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString() {
			return new global::java.lang.StringBuilder().append("Call [id=")
				.append(this.id)
				.append(", state=")
				.append(this.state)
				.append(", timestamp=")
				.append(this.timestamp)
				.append(", calledNumber=")
				.append(this.calledNumber)
				.append(", calledName=")
				.append(this.calledName)
				.append(", callerNumber=")
				.append(this.callerNumber)
				.append(", callerName=")
				.append(this.callerName)
				.append(", groupId=")
				.append(this.groupId)
				.append(", peerNames=")
				.append(this.peerNames)
				.append(", channelNames=")
				.append(this.channelNames)
				.append(", sipCallIds=")
				.append(this.sipCallIds)
				.append(", caller=")
				.append(this.caller)
				.append(", connectedTimestamp=")
				.append(this.connectedTimestamp)
				.append(", recorded=")
				.append(this.recorded)
				.append(", recorder=")
				.append(this.recorder)
				.append(", recordOwner=")
				.append(this.recordOwner)
				.append(", avatarHash=")
				.append(this.avatarHash)
				.append(", doorlineCamUrl=")
				.append(this.doorlineCamUrl)
				.append(", doorlineDtmfCode=")
				.append(this.doorlineDtmfCode)
				.append(", doorlineImageProviderId=")
				.append(this.doorlineImageProviderId)
				.append(", forwardType=")
				.append(this.forwardType)
				.append(", forwarderCallerIdName=")
				.append(this.forwarderCallerIdName)
				.append(", forwarderCallerIdNumber=")
				.append(this.forwarderCallerIdNumber)
				.append(", conferenceRoomId=")
				.append(this.conferenceRoomId)
				.append(", conferenceAdmin=")
				.append(this.conferenceAdmin)
				.append(", referenceOfConsultation=")
				.append(this.referenceOfConsultation)
				.append(", duration=")
				.append(this.duration)
				.append(", jabberId=")
				.append(this.jabberId)
				.append(", internalCall=")
				.append(this.internalCall)
				.append(", consultationCall=")
				.append(this.consultationCall)
				.append("]")
				.toString();
		}
		
		// Lets a Call be passed where the java.io.Serializable interface type is expected, by
		// storing the reference in that interface's proxy value. The Call itself is not copied.
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(Call call) {
			global::java.io.Serializable __proxy;
			__proxy.__n419d09ce27d40ccf8a2fb2a7 = call;
			return __proxy;
		}
		
		// The Java serialization stream version. Changing it makes data written under the old
		// value unreadable into this class.
		private const long serialVersionUID = 1L;
		
		// The first seven fields carry RpcValue with no minVersion. groupId carries minVersion 22,
		// and every field after it carries minVersion 30.
		[global::de.cyteren.com.rpc.annotation.RpcValue()]
		protected internal string id;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue()]
		protected internal global::de.cyteren.integration.uci.java.v30.values.CallState state;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue()]
		protected internal global::java.util.Date timestamp;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue()]
		protected internal string calledNumber;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue()]
		protected internal string calledName;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue()]
		protected internal string callerNumber;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue()]
		protected internal string callerName;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=22)]
		protected internal string groupId;
		
		// The string element type appears only in the Signature attribute. The .NET field type is
		// the raw list, and the setters accept any java.util.List.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.util.List peerNames;
		
		[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.util.List channelNames;
		
		[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.util.List sipCallIds;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.lang.Boolean caller;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.util.Date connectedTimestamp;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.lang.Boolean recorded;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.lang.Boolean recorder;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.lang.Boolean recordOwner;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string avatarHash;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string doorlineCamUrl;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string doorlineDtmfCode;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::java.lang.Integer doorlineImageProviderId;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal global::de.cyteren.integration.uci.java.v30.values.ForwardType forwardType;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string forwarderCallerIdName;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string forwarderCallerIdNumber;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string conferenceRoomId;
		
		// This primitive flag and the ones after it never hold null, unlike the Boolean wrappers
		// above.
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal bool conferenceAdmin;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string referenceOfConsultation;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal long duration;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal bool internalCall;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal bool consultationCall;
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion=30)]
		protected internal string jabberId;
		
		// Writes the object's fields into the .NET SerializationInfo through the IKVM helper. It
		// is virtual so a subclass can extend it, and the explicit interface method below forwards
		// here.
		[System.Security.SecurityCritical()]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			global::ikvm.@internal.Serialization.@writeObject(this, info);
		}
		
		// The .NET serializer calls this explicit ISerializable member. It only forwards, so
		// overriding the protected method is enough to change what is written.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1) {
			this.GetObjectData(p0, p1);
		}
		
		// The deserialization constructor that .NET serialization calls for ISerializable types.
		// It does not run the public constructor, so the empty-string and FALSE defaults are not
		// applied; fields hold whatever readObject restores.
		[global::IKVM.Attributes.HideFromJava]
		protected Call(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			global::ikvm.@internal.Serialization.@readObject(this, info);
		}
	}
}
