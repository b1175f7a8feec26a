/*
 * A value object for call details; getCallInfoForKey returns a list of them. equals and hashCode
 * read the same four fields, so equal values hash alike and instances can be kept in hash-based
 * collections. .NET serialization is routed through IKVM's Serialization helper.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.lang;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;

namespace de.cyteren.integration.uci.java.v30.types
{
	[System.Serializable]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class CallInfo : Object, Serializable.__Interface, ISerializable
	{
		[LineNumberTable(new byte[]
		{
			159,
			159,
			232,
			77,
			203
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CallInfo()
		{
			// number and description start as empty strings rather than null, so a new instance
			// prints and compares with empty text until the setters change it.
			this.number = "";
			this.description = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(40)]
		public override string toString()
		{
			// For a new instance this builds CallInfo [state=null, duration=0, number=,
			// description=].
			return new StringBuilder().append("CallInfo [state=").append(this.state).append(", duration=").append(this.duration).append(", number=").append(this.number).append(", description=").append(this.description).append("]").toString();
		}

		public virtual CallInfoState getState()
		{
			return this.state;
		}

		public virtual void setState(CallInfoState state)
		{
			this.state = state;
		}

		public virtual int getDuration()
		{
			return this.duration;
		}

		public virtual void setDuration(int duration)
		{
			this.duration = duration;
		}

		public virtual string getNumber()
		{
			return this.number;
		}

		public virtual void setNumber(string number)
		{
			this.number = number;
		}

		public virtual string getDescription()
		{
			return this.description;
		}

		public virtual void setDescription(string description)
		{
			this.description = description;
		}

		[LineNumberTable(new byte[]
		{
			37,
			99,
			98,
			124,
			108,
			124,
			124
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Combines the fields with the factor 31 in the order description, duration, number,
			// state, and a null field counts as 0. For a new instance with a null state, the steps
			// give 31, 961, 29791 and then 923521.
			int num = 1;
			num = 31 * num + ((this.description == null) ? 0 : String.instancehelper_hashCode(this.description));
			num = 31 * num + this.duration;
			num = 31 * num + ((this.number == null) ? 0 : String.instancehelper_hashCode(this.number));
			return 31 * num + ((this.state == null) ? 0 : this.state.hashCode());
		}

		[LineNumberTable(new byte[]
		{
			49,
			102,
			101,
			112,
			103,
			136,
			138,
			117,
			112,
			136,
			138,
			117,
			112
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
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
			// The runtime types must match exactly, so an instance of a subclass never equals a
			// plain CallInfo, even when it holds the same values.
			if (!object.ReferenceEquals(base.GetType(), obj.GetType()))
			{
				return false;
			}
			CallInfo callInfo2 = (CallInfo)obj;
			if (this.description == null)
			{
				if (callInfo2.description != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.description, callInfo2.description))
			{
				return false;
			}
			if (this.duration != callInfo2.duration)
			{
				return false;
			}
			if (this.number == null)
			{
				if (callInfo2.number != null)
				{
					return false;
				}
			}
			else if (!String.instancehelper_equals(this.number, callInfo2.number))
			{
				return false;
			}
			// state is compared by reference, not with equals.
			if (this.state != callInfo2.state)
			{
				return false;
			}
			return true;
		}

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Hands .NET serialization to IKVM's Serialization helper, which writes the object's
			// fields into info.
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected CallInfo(SerializationInfo info, StreamingContext context)
		{
			// This constructor does not chain to the default one, so number and description are
			// not set to empty strings first; readObject then fills the fields from info.
			Serialization.readObject(this, info);
		}

		// The Java serialization version; changing it makes earlier serialized CallInfo data
		// unreadable.
		private const long serialVersionUID = 1L;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private CallInfoState state;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int duration;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string number;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string description;
	}
}
