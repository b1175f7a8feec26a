/*
 * Holds one call's data (id, state, timestamp, called and caller number and name, group id) as a
 * mutable value object whose fields carry RpcValue attributes. It has Java-style equality, hashing
 * and a debug string. equals and hashCode both use all eight fields, so an instance used as a hash
 * key must not be changed through a setter afterwards. .NET serialization goes through
 * GetObjectData and the protected constructor, which both delegate to the Serialization helpers.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v22.types;
using de.cyteren.integration.uci.java.v22.values;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;

namespace de.cyteren.integration.uci.java.v22.types
{
	[System.Serializable]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class Call : Object, Serializable.__Interface, ISerializable
	{
		[LineNumberTable(new byte[]
		{
			159,
			160,
			232,
			81,
			203,
			203,
			203,
			235,
			70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Call()
		{
			// The string fields start empty rather than null, so a new instance is not a group
			// call. id, state and timestamp stay null until they are set.
			this.calledNumber = "";
			this.calledName = "";
			this.callerNumber = "";
			this.callerName = "";
			this.groupId = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(59)]
		public override string toString()
		{
			// Unset state or timestamp values appear as "null" in the output, because append
			// prints null references that way.
			return new StringBuilder().append("Call [id=").append(this.id).append(", state=").append(this.state).append(", timestamp=").append(this.timestamp).append(", calledNumber=").append(this.calledNumber).append(", calledName=").append(this.calledName).append(", callerNumber=").append(this.callerNumber).append(", callerName=").append(this.callerName).append(", groupId=").append(this.groupId).append("]").toString();
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual CallState getState()
		{
			return this.state;
		}

		public virtual void setState(CallState state)
		{
			this.state = state;
		}

		public virtual Date getTimestamp()
		{
			return this.timestamp;
		}

		public virtual void setTimestamp(Date timestamp)
		{
			this.timestamp = timestamp;
		}

		public virtual string getCalledNumber()
		{
			return this.calledNumber;
		}

		// Setters accept null, even for the strings the constructor set to empty; equals and
		// hashCode both handle null fields.
		public virtual void setCalledNumber(string calledNumber)
		{
			this.calledNumber = calledNumber;
		}

		public virtual string getCalledName()
		{
			return this.calledName;
		}

		public virtual void setCalledName(string calledName)
		{
			this.calledName = calledName;
		}

		public virtual string getCallerNumber()
		{
			return this.callerNumber;
		}

		public virtual void setCallerNumber(string callerNumber)
		{
			this.callerNumber = callerNumber;
		}

		public virtual string getCallerName()
		{
			return this.callerName;
		}

		public virtual void setCallerName(string callerName)
		{
			this.callerName = callerName;
		}

		public virtual string getGroupId()
		{
			return this.groupId;
		}

		public virtual void setGroupId(string groupId)
		{
			this.groupId = groupId;
		}

		[LineNumberTable(146)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isGroupCall()
		{
			// Null and empty both mean "no group". There is no trimming, so a group id of only
			// spaces still counts as a group call.
			return (this.groupId != null) && !String.instancehelper_equals("", this.groupId);
		}

		[LineNumberTable(new byte[]
		{
			102,
			99,
			98,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Folds the fields with the 31-multiplier scheme, in the same order equals compares
			// them, and a null field contributes 0. Example: starting from 1, a null calledName
			// gives 31*1+0 = 31, and each later field multiplies the running value by 31 again
			// before adding its own hash.
			int num = 1;
			num = 31 * num + ((this.calledName == null) ? 0 : String.instancehelper_hashCode(this.calledName));
			num = 31 * num + ((this.calledNumber == null) ? 0 : String.instancehelper_hashCode(this.calledNumber));
			num = 31 * num + ((this.callerName == null) ? 0 : String.instancehelper_hashCode(this.callerName));
			num = 31 * num + ((this.callerNumber == null) ? 0 : String.instancehelper_hashCode(this.callerNumber));
			num = 31 * num + ((this.groupId == null) ? 0 : String.instancehelper_hashCode(this.groupId));
			num = 31 * num + ((this.id == null) ? 0 : String.instancehelper_hashCode(this.id));
			num = 31 * num + ((this.state == null) ? 0 : this.state.hashCode());
			return 31 * num + ((this.timestamp == null) ? 0 : this.timestamp.hashCode());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			118,
			102,
			101,
			112,
			103,
			136,
			138,
			117,
			136,
			138,
			117,
			136,
			138,
			117,
			136,
			138,
			117,
			136,
			138,
			117,
			136,
			138,
			117,
			112,
			136,
			138,
			117
		})]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires exactly the same runtime type, so a subclass instance never equals a plain
			// Call, and the comparison stays symmetric.
			if (!object.ReferenceEquals(base.GetType(), obj.GetType()))
			{
				return false;
			}
			Call call2 = (Call)obj;
			// Each string field follows the same pattern: both null is a match, one null is a
			// mismatch, otherwise string equality decides, and the first mismatch returns false.
			// An empty string and null differ here, although isGroupCall treats both as no group.
			if (this.calledName == null)
			{
				if (call2.calledName != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.calledName, call2.calledName))
			{
				return false;
			}
			if (this.calledNumber == null)
			{
				if (call2.calledNumber != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.calledNumber, call2.calledNumber))
			{
				return false;
			}
			if (this.callerName == null)
			{
				if (call2.callerName != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.callerName, call2.callerName))
			{
				return false;
			}
			if (this.callerNumber == null)
			{
				if (call2.callerNumber != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.callerNumber, call2.callerNumber))
			{
				return false;
			}
			if (this.groupId == null)
			{
				if (call2.groupId != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.groupId, call2.groupId))
			{
				return false;
			}
			if (this.id == null)
			{
				if (call2.id != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.id, call2.id))
			{
				return false;
			}
			// state is compared with != rather than equals, unlike the string and Date fields.
			if (this.state != call2.state)
			{
				return false;
			}
			if (this.timestamp == null)
			{
				if (call2.timestamp != null)
				{
					return false;
				}
			}
			else if (!this.timestamp.equals(call2.timestamp))
			{
				return false;
			}
			return true;
		}

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writing and reading both go through the Serialization helpers with the same object,
			// so this method and the protected constructor must stay paired.
			Serialization.writeObject(this, info);
		}

		// The explicit interface implementation forwards to the protected virtual method, so
		// subclasses can override what gets written.
		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected Call(SerializationInfo info, StreamingContext context)
		{
			Serialization.readObject(this, info);
		}

		private const long serialVersionUID = 1L;

		// The fields are protected internal, so subclasses and this assembly can assign them
		// without the setters, bypassing nothing but the trivial setter bodies.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string id;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal CallState state;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal Date timestamp;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string calledNumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string calledName;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string callerNumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string callerName;

		// This is the only field whose RpcValue attribute carries minVersion 22, the same number
		// as UciServices.UCI_VERSION.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		protected internal string groupId;
	}
}
