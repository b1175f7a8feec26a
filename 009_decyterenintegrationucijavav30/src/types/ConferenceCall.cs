/*
 * Represents one participant's entry in a conference as a mutable value object that the RPC layer
 * and both Java and .NET serialization can carry. The public constructor fills defaults, and plain
 * getters and setters read and write the fields with no checks. toString, hashCode and equals each
 * cover all fourteen fields. hashCode and equals use the same null handling, so instances with
 * equal content behave as one key in hash-based collections. The serialization members hand the
 * field state to ikvm.internal.Serialization in both directions instead of writing fields
 * themselves.
 */
using System;
using de;
using de.cyteren;
using de.cyteren.com;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.values;
using ikvm.lang;
using java;
using java.io;
using java.util;

namespace de.cyteren.integration.uci.java.v30.types
{
	/// <summary>
	/// The RpcValueObject marker plus the Serializable attribute and ISerializable implementation
	/// make the type eligible for RPC transport as well as Java-style and .NET-style serialization.
	/// </summary>
	[global::de.cyteren.com.rpc.annotation.RpcValueObject(new object[]
	{
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueObject;"
	})]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.io.Serializable" })]
	[Serializable]
	public class ConferenceCall : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{

		// Java serialization checks this value against the one in a stream, so changing it makes
		// previously written data unreadable.
		private const long serialVersionUID = (long)1L;

		// The constructor never sets this field, so it stays null until setId is called.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal string id;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal string number;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal string name;

		// Boxed Boolean, so the field can hold null as a third state. Callers must check for null
		// before calling booleanValue on the getter's result.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::java.lang.Boolean listening;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::java.lang.Boolean muted;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::java.lang.Boolean talking;

		// Boxed Integer starting at 0. A null here hashes as 0 but is still unequal to an Integer
		// holding 0.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::java.lang.Integer wantToSpeak;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::java.lang.Boolean admin;

		// Left null by the constructor. equals compares this field by reference identity, not by
		// calling equals on it.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::de.cyteren.integration.uci.java.v30.values.CallState state;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal string roomId;

		// The setter stores the given Date reference without copying it, so later changes the
		// caller makes to that Date also change this object and its hash.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::java.util.Date enteredTimestamp;

		// This field and the next two carry a minVersion of 30 in their RpcValue annotation. Being
		// a primitive long, the field is never null and starts at 0.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;",
			"minVersion",
			30
		})]
		protected internal long duration;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;",
			"minVersion",
			30
		})]
		protected internal string jabberId;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;",
			"minVersion",
			30
		})]
		protected internal string avatarHash;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			160,
			232,
			73,
			203,
			203,
			204,
			204,
			204,
			204,
			236,
			80,
			200,
			203
		})]
		public ConferenceCall()
		{
			// The string fields get "" while id, roomId, state and enteredTimestamp stay null. Two
			// freshly built instances are therefore equal, and a null later set through a setter
			// is a different value from "".
			this.number = "";
			this.name = "";
			this.listening = global::java.lang.Boolean.valueOf(true);
			this.muted = global::java.lang.Boolean.valueOf(false);
			this.talking = global::java.lang.Boolean.valueOf(false);
			this.wantToSpeak = global::java.lang.Integer.valueOf(0);
			this.admin = global::java.lang.Boolean.valueOf(false);
			this.duration = 0L;
			this.jabberId = "";
			this.avatarHash = "";
		}

		// Each accessor from here on reads or writes one field directly. Setters accept null, and
		// both equals and hashCode have a separate null branch for it.
		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getNumber()
		{
			return this.number;
		}

		public virtual void setNumber(string number)
		{
			this.number = number;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual global::java.lang.Integer getWantToSpeak()
		{
			return this.wantToSpeak;
		}

		public virtual void setWantToSpeak(global::java.lang.Integer wantToSpeak)
		{
			this.wantToSpeak = wantToSpeak;
		}

		// Returns the boxed flag, which may be null if setAdmin(null) was called.
		public virtual global::java.lang.Boolean isAdmin()
		{
			return this.admin;
		}

		public virtual void setAdmin(global::java.lang.Boolean admin)
		{
			this.admin = admin;
		}

		public virtual global::de.cyteren.integration.uci.java.v30.values.CallState getState()
		{
			return this.state;
		}

		public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.CallState state)
		{
			this.state = state;
		}

		public virtual global::java.lang.Boolean isListening()
		{
			return this.listening;
		}

		public virtual void setListening(global::java.lang.Boolean listen)
		{
			this.listening = listen;
		}

		public virtual global::java.lang.Boolean isMuted()
		{
			return this.muted;
		}

		public virtual void setMuted(global::java.lang.Boolean muted)
		{
			this.muted = muted;
		}

		public virtual global::java.lang.Boolean isTalking()
		{
			return this.talking;
		}

		public virtual void setTalking(global::java.lang.Boolean talking)
		{
			this.talking = talking;
		}

		public virtual string getRoomId()
		{
			return this.roomId;
		}

		public virtual void setRoomId(string roomId)
		{
			this.roomId = roomId;
		}

		public virtual global::java.util.Date getEnteredTimestamp()
		{
			return this.enteredTimestamp;
		}

		public virtual void setEnteredTimestamp(global::java.util.Date enteredTimestamp)
		{
			this.enteredTimestamp = enteredTimestamp;
		}

		public virtual long getDuration()
		{
			return this.duration;
		}

		public virtual void setDuration(long duration)
		{
			this.duration = duration;
		}

		public virtual string getJabberId()
		{
			return this.jabberId;
		}

		public virtual void setJabberId(string jabberId)
		{
			this.jabberId = jabberId;
		}

		public virtual string getAvatarHash()
		{
			return this.avatarHash;
		}

		public virtual void setAvatarHash(string avatarHash)
		{
			this.avatarHash = avatarHash;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(317)]
		public override string toString()
		{
			// Appends every field in declaration order. Null fields appear as the text "null",
			// following StringBuilder.append behaviour.
			return new global::java.lang.StringBuilder().append("ConferenceCall [id=").append(this.id).append(", number=").append(this.number).append(", name=").append(this.name).append(", listening=").append((object)this.listening).append(", muted=").append((object)this.muted).append(", talking=").append((object)this.talking).append(", wantToSpeak=").append((object)this.wantToSpeak).append(", admin=").append((object)this.admin).append(", state=").append((object)this.state).append(", roomId=").append(this.roomId).append(", enteredTimestamp=").append((object)this.enteredTimestamp).append(", duration=").append(this.duration).append(", jabberId=").append(this.jabberId).append(", avatarHash=").append(this.avatarHash).append("]").toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			217,
			99,
			98,
			124,
			124,
			119,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124
		})]
		public override int hashCode()
		{
			// Starts at 1 and folds in each field as n = 31 * n + fieldHash, with 0 for null and
			// int overflow wrapping. For example, admin = false contributes Boolean's 1237, giving
			// n = 31 + 1237 = 1268 after the first step. Reordering these lines changes every hash
			// value.
			int n = 1;
			n = 31 * n + ((this.admin != null) ? this.admin.hashCode() : 0);
			n = 31 * n + ((this.avatarHash != null) ? global::java.lang.String.instancehelper_hashCode(this.avatarHash) : 0);
			// Folds the 64-bit value into 32 bits by XOR-ing its high half onto its low half. The
			// unsigned shift keeps negative values from sign-extending. For duration = 4294967296,
			// the shift gives 1, 4294967296 ^ 1 = 4294967297, and the int cast leaves 1.
			n = 31 * n + (int)(this.duration ^ (long)((ulong)this.duration >> 32));
			n = 31 * n + ((this.enteredTimestamp != null) ? this.enteredTimestamp.hashCode() : 0);
			n = 31 * n + ((this.id != null) ? global::java.lang.String.instancehelper_hashCode(this.id) : 0);
			n = 31 * n + ((this.jabberId != null) ? global::java.lang.String.instancehelper_hashCode(this.jabberId) : 0);
			n = 31 * n + ((this.listening != null) ? this.listening.hashCode() : 0);
			n = 31 * n + ((this.muted != null) ? this.muted.hashCode() : 0);
			n = 31 * n + ((this.name != null) ? global::java.lang.String.instancehelper_hashCode(this.name) : 0);
			n = 31 * n + ((this.number != null) ? global::java.lang.String.instancehelper_hashCode(this.number) : 0);
			n = 31 * n + ((this.roomId != null) ? global::java.lang.String.instancehelper_hashCode(this.roomId) : 0);
			n = 31 * n + ((this.state != null) ? this.state.hashCode() : 0);
			n = 31 * n + ((this.talking != null) ? this.talking.hashCode() : 0);
			n = 31 * n + ((this.wantToSpeak != null) ? this.wantToSpeak.hashCode() : 0);
			return n;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			244,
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
			112,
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
			136,
			138,
			117,
			112,
			136,
			138,
			117,
			136,
			138,
			117
		})]
		public override bool equals(object obj)
		{
			bool result;

			// Checks run in this order: same reference returns true, null returns false, then a
			// different runtime type returns false. Because GetType must match exactly, a subclass
			// instance never equals a ConferenceCall.
			if ((object)this == obj)
			{
				result = true;
				return result;
			}
			if (obj == null)
			{
				result = false;
				return result;
			}
			if (this.GetType() != obj.GetType())
			{
				result = false;
				return result;
			}
			ConferenceCall conferenceCall = (ConferenceCall)obj;

			// Each reference field follows the same pattern. If both are null it matches, if only
			// one is null it fails, and otherwise the field's own equals decides.
			if (this.admin == null)
			{
				if (conferenceCall.admin != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!this.admin.equals(conferenceCall.admin))
				{
					result = false;
					return result;
				}
			}
			if (this.avatarHash == null)
			{
				if (conferenceCall.avatarHash != null)
				{
					result = false;

					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.avatarHash, conferenceCall.avatarHash))
				{
					result = false;
					return result;
				}
			}
			// Compared as a primitive, so there is no null branch.
			if (this.duration != conferenceCall.duration)
			{
				result = false;
				return result;
			}
			if (this.enteredTimestamp == null)
			{
				if (conferenceCall.enteredTimestamp != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!this.enteredTimestamp.equals(conferenceCall.enteredTimestamp))
				{
					result = false;
					return result;
				}
			}
			if (this.id == null)
			{
				if (conferenceCall.id != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.id, conferenceCall.id))
				{
					result = false;
					return result;
				}
			}
			if (this.jabberId == null)
			{
				if (conferenceCall.jabberId != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.jabberId, conferenceCall.jabberId))
				{
					result = false;
					return result;
				}
			}
			if (this.listening == null)
			{
				if (conferenceCall.listening != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!this.listening.equals(conferenceCall.listening))
				{
					result = false;
					return result;
				}
			}
			if (this.muted == null)
			{
				if (conferenceCall.muted != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!this.muted.equals(conferenceCall.muted))
				{
					result = false;
					return result;
				}
			}
			if (this.name == null)
			{
				if (conferenceCall.name != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.name, conferenceCall.name))
				{
					result = false;
					return result;
				}
			}
			if (this.number == null)
			{
				if (conferenceCall.number != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.number, conferenceCall.number))
				{
					result = false;
					return result;
				}
			}
			if (this.roomId == null)
			{
				if (conferenceCall.roomId != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.roomId, conferenceCall.roomId))
				{
					result = false;
					return result;
				}
			}
			// Reference comparison: two distinct CallState objects count as different here even if
			// their own equals would call them equal.
			if ((object)this.state != (object)conferenceCall.state)
			{
				result = false;
				return result;
			}
			if (this.talking == null)
			{
				if (conferenceCall.talking != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!this.talking.equals(conferenceCall.talking))
				{
					result = false;
					return result;
				}
			}
			if (this.wantToSpeak == null)
			{
				if (conferenceCall.wantToSpeak != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!this.wantToSpeak.equals(conferenceCall.wantToSpeak))
				{
					result = false;
					return result;
				}
			}
			// Reached only when all fourteen fields matched.
			result = true;
			return result;
		}

		// Wraps the reference in the java.io.Serializable value type so the object can be passed
		// where that Java interface type is expected.
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(ConferenceCall o)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = (object)o;
			return result;
		}

		// Delegates to ikvm.internal.Serialization.writeObject, so the .NET formatter stores the
		// Java-serialized field state. Because the method is protected virtual, subclasses can
		// extend it.
		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo si, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, si);
		}

		// The explicit interface method forwards to the virtual one so that overrides in
		// subclasses take effect.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Does not chain to the public constructor, so its defaults are not applied here. Every
		// field value comes from readObject.
		[global::IKVM.Attributes.HideFromJava]
		protected ConferenceCall(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
