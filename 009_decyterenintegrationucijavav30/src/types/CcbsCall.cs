/*
 * Describes one call as a serializable RPC value object: id, state, timestamp, called and caller
 * numbers and names, group id, peer and channel name lists, a caller flag and a duration. The
 * constructor seeds the four name and number strings and the group id with empty strings, sets
 * caller to FALSE and duration to zero, and leaves id, state, timestamp and both lists null.
 * isGroupCall derives group membership from groupId alone. equals and hashCode both cover all
 * twelve fields, so two calls match only when every field matches. Serialization goes through the
 * IKVM helper.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.com.rpc.annotation;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class CcbsCall : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = 1L;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string id;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::de.cyteren.integration.uci.java.v30.values.CcbsCallState ccbsCallState;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.util.Date timestamp;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string calledNumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string calledName;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string callerNumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string callerName;

		// This field and the four after it carry a minVersion of 30 in their RpcValue annotation,
		// which the earlier fields lack.
		[RpcValue(new object[]
		{
			(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30
		})]
		protected internal string groupId;

		// A list of strings according to its signature. It starts null, and the setter stores the
		// caller's reference as given.
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		[RpcValue(new object[]
		{
			(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30
		})]
		protected internal global::java.util.List peerNames;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		[RpcValue(new object[]
		{
			(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30
		})]
		protected internal global::java.util.List channelNames;

		// A boxed Boolean, so it can become null through the setter even though the constructor
		// sets it to FALSE; equals and hashCode allow for null.
		[RpcValue(new object[]
		{
			(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30
		})]
		protected internal global::java.lang.Boolean caller;

		[RpcValue(new object[]
		{
			(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30
		})]
		protected internal long duration;

		// These defaults mean a freshly built call reports isGroupCall() false and compares its
		// strings as "" rather than null. Id, state, timestamp and the lists still start null.
		[LineNumberTable(new byte[] { 159, 161, 232, 81, 203, 203, 203, 235, 70, 235, 76, 203 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CcbsCall()
		{
			calledNumber = "";
			calledName = "";
			callerNumber = "";
			callerName = "";
			groupId = "";
			caller = global::java.lang.Boolean.FALSE;
			duration = 0L;
		}

		public virtual string getId() { return id; }

		// No validation: null or empty ids are stored as given and take part in equals and
		// hashCode.
		public virtual void setId(string id) { this.id = id; }

		public virtual global::de.cyteren.integration.uci.java.v30.values.CcbsCallState getCcbsCallState() { return (global::de.cyteren.integration.uci.java.v30.values.CcbsCallState)ccbsCallState; }

		public virtual void setCcbsCallState(global::de.cyteren.integration.uci.java.v30.values.CcbsCallState state) { ccbsCallState = (global::de.cyteren.integration.uci.java.v30.values.CcbsCallState)state; }

		public virtual global::java.util.Date getTimestamp() { return (global::java.util.Date)timestamp; }

		public virtual void setTimestamp(global::java.util.Date timestamp) { this.timestamp = timestamp; }

		public virtual string getCalledNumber() { return calledNumber; }

		public virtual void setCalledNumber(string calledNumber) { this.calledNumber = calledNumber; }

		public virtual string getCalledName() { return calledName; }

		public virtual void setCalledName(string calledName) { this.calledName = calledName; }

		public virtual string getCallerNumber() { return callerNumber; }

		public virtual void setCallerNumber(string callerNumber) { this.callerNumber = callerNumber; }

		public virtual string getCallerName() { return callerName; }

		public virtual void setCallerName(string callerName) { this.callerName = callerName; }

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getChannelNames() { return (global::java.util.List)channelNames; }

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setChannelNames(global::java.util.List channelNames) { this.channelNames = channelNames; }

		public virtual string getGroupId() { return groupId; }

		public virtual void setGroupId(string groupId) { this.groupId = groupId; }

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getPeerNames() { return (global::java.util.List)peerNames; }

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setPeerNames(global::java.util.List peerNames) { this.peerNames = peerNames; }

		// Returns the boxed value itself, which may be null if setCaller(null) was called.
		public virtual global::java.lang.Boolean isCaller() { return caller; }

		public virtual void setCaller(global::java.lang.Boolean caller) { this.caller = caller; }

		public virtual long getDuration() { return duration; }

		public virtual void setDuration(long duration) { this.duration = duration; }

		// True only when groupId is non-null and not exactly "". With the constructor default ""
		// it returns false, "g1" gives true, null after setGroupId(null) gives false, and " "
		// gives true because no trimming happens.
		[LineNumberTable(195)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isGroupCall()
		{
			return groupId != null && !global::java.lang.String.instancehelper_equals("", (object)groupId);
		}

		// Every field is written. Dates and lists are rendered through their own toString, and
		// null fields appear as "null" through StringBuilder.append.
		[LineNumberTable(206)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString() { return new global::java.lang.StringBuilder().append("CcbsCall [id=").append(id).append(", ccbsCallState=").append((object)ccbsCallState).append(", timestamp=").append((object)timestamp).append(", calledNumber=").append(calledNumber).append(", calledName=").append(calledName).append(", callerNumber=") .append(callerNumber) .append(", callerName=") .append(callerName) .append(", groupId=") .append(groupId) .append(", peerNames=") .append((object)peerNames) .append(", channelName=") .append((object)channelNames) .append(", caller=") .append((object)caller) .append(", duration=") .append(duration) .append("]") .toString(); }

		// Folds each field into a running value as 31 * previous + fieldHash, with fields in
		// alphabetical order. A null reference field adds 0. Duration is reduced to an int by
		// XOR-ing its high and low 32 bits. For duration 0x100000002, the high half 1 and the low
		// half 2 give 3. The set of fields must stay the same as in equals, or equal calls could
		// hash differently.
		[LineNumberTable(new byte[] { 160, 106, 99, 98, 124, 124, 124, 124, 124, 124, 124, 119, 124, 124, 124, 124 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = (int)1;
			int num2 = 31 * num;
			int num3 = ((calledName != null) ? global::java.lang.String.instancehelper_hashCode(calledName) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = ((calledNumber != null) ? global::java.lang.String.instancehelper_hashCode(calledNumber) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = (((object)caller != null) ? caller.hashCode() : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = ((callerName != null) ? global::java.lang.String.instancehelper_hashCode(callerName) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = ((callerNumber != null) ? global::java.lang.String.instancehelper_hashCode(callerNumber) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = (((object)ccbsCallState != null) ? ccbsCallState.hashCode() : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = (((object)channelNames != null) ? global::java.lang.Object.instancehelper_hashCode((object)channelNames) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			// The unsigned shift moves the high word down without sign extension, so negative
			// durations still mix only their own two halves.
			num3 = (int)(duration ^ (long)((ulong)duration >> 32));
			num = num2 + num3;
			num2 = 31 * num;
			num3 = ((groupId != null) ? global::java.lang.String.instancehelper_hashCode(groupId) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = ((id != null) ? global::java.lang.String.instancehelper_hashCode(id) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = (((object)peerNames != null) ? global::java.lang.Object.instancehelper_hashCode((object)peerNames) : 0);
			num = num2 + num3;
			num2 = 31 * num;
			num3 = (((object)timestamp != null) ? timestamp.hashCode() : 0);
			num = num2 + num3;
			return num;
		}

		// Requires the exact same runtime type, then compares the fields in the same order as
		// hashCode. Each reference field counts as equal when both sides are null or when its
		// equals returns true. The first mismatch returns false.
		[LineNumberTable(new byte[]
		{
			160, 131, 102, 101, 112, 103, 136, 138, 117, 136,
			138, 117, 136, 138, 117, 136, 138, 117, 136, 138,
			117, 112, 136, 138, 117, 112, 136, 138, 117, 136,
			138, 117, 136, 138, 117, 136, 138, 117
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			CcbsCall ccbsCall = this;
			if ((object)ccbsCall == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (!((object)((object)ccbsCall).GetType() == (object)obj.GetType()))
			{
				return false;
			}
			CcbsCall ccbsCall2 = (CcbsCall)obj;
			if (calledName == null)
			{
				if (ccbsCall2.calledName != null) { return false; }
			}
			else if (!global::java.lang.String.instancehelper_equals(calledName, (object)ccbsCall2.calledName)) { return false; }
			if (calledNumber == null)
			{
				if (ccbsCall2.calledNumber != null) { return false; }
			}
			else if (!global::java.lang.String.instancehelper_equals(calledNumber, (object)ccbsCall2.calledNumber)) { return false; }
			if ((object)caller == null)
			{
				if ((object)ccbsCall2.caller != null) { return false; }
			}
			else if (!caller.equals((object)ccbsCall2.caller)) { return false; }
			if (callerName == null)
			{
				if (ccbsCall2.callerName != null) { return false; }
			}
			else if (!global::java.lang.String.instancehelper_equals(callerName, (object)ccbsCall2.callerName)) { return false; }
			if (callerNumber == null)
			{
				if (ccbsCall2.callerNumber != null) { return false; }
			}
			else if (!global::java.lang.String.instancehelper_equals(callerNumber, (object)ccbsCall2.callerNumber)) { return false; }
			// Compares the state by reference, which covers both-null and one-null without a
			// separate check. This matches hashCode, which only calls the state's hashCode.
			if ((object)ccbsCallState != (object)ccbsCall2.ccbsCallState) { return false; }
			// The lists are compared through their equals; under the java.util.List contract, the
			// same elements in a different order do not match.
			if ((object)channelNames == null)
			{
				if ((object)ccbsCall2.channelNames != null) { return false; }
			}
			else if (!global::java.lang.Object.instancehelper_equals((object)channelNames, (object)ccbsCall2.channelNames)) { return false; }
			// Duration is a primitive, so a plain value comparison is enough.
			if (duration != ccbsCall2.duration) { return false; }
			if (groupId == null)
			{
				if (ccbsCall2.groupId != null) { return false; }
			}
			else if (!global::java.lang.String.instancehelper_equals(groupId, (object)ccbsCall2.groupId)) { return false; }
			if (id == null)
			{
				if (ccbsCall2.id != null) { return false; }
			}
			else if (!global::java.lang.String.instancehelper_equals(id, (object)ccbsCall2.id)) { return false; }
			if ((object)peerNames == null)
			{
				if ((object)ccbsCall2.peerNames != null) { return false; }
			}
			else if (!global::java.lang.Object.instancehelper_equals((object)peerNames, (object)ccbsCall2.peerNames)) { return false; }
			// Timestamps are compared through Date.equals, so two distinct Date objects holding
			// the same instant count as equal.
			if ((object)timestamp == null)
			{
				if ((object)ccbsCall2.timestamp != null) { return false; }
			}
			else if (!timestamp.equals((object)ccbsCall2.timestamp)) { return false; }
			return true;
		}

		// Wraps the call in the Java Serializable interface value so it can be passed where that
		// type is expected.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(CcbsCall _this)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = _this;
			return result;
		}

		// Writes every field through the IKVM helper; subclasses override this method rather than
		// the explicit interface method.
		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		// The explicit ISerializable entry point only forwards, so the virtual method above
		// controls the output.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		// Deserialization constructor: the helper restores the fields from the serialized data, so
		// the public constructor's defaults are not applied here.
		[HideFromJava]
		protected CcbsCall(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
