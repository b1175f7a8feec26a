/*
 * Holds one user's state as a serializable RPC value object: a do-not-disturb flag, an
 * always-redirect flag, a chat presence with its message, an avatar hash and a telephony state.
 * Callers fill it through plain getters and setters. hashCode and equals both fold in the same six
 * fields, so equal instances hash alike in Java hash collections. .NET binary serialization goes
 * through IKVM's Serialization helper in both directions. An implicit conversion lets the object
 * be passed wherever a java.io.Serializable is expected.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
	[global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueObject;"
	})]
	[global::System.Serializable]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"java.io.Serializable"
	})]
	public class UserState : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Tagged with RpcValue like the five fields below it. It is protected internal, so a
		// subclass or code in this assembly can write it directly, which has the same effect as
		// the setter because the setters do no checks.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		protected internal bool doNotDisturbSetting;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		protected internal bool redirectAlwaysActive;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		protected internal global::de.cyteren.integration.uci.java.v30.values.ChatPresence chatPresence;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		protected internal string chatPresenceMessage;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		protected internal string avatarHash;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		protected internal global::de.cyteren.integration.uci.java.v30.values.TelephonyState telephonyState;
		
		// Java serialization version marker; changing it makes streams written with the old value
		// fail to deserialize.
		private const long serialVersionUID = (long)1L;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			70, 99, 98, 124, 124, 
			122, 124, 122, 124
		})]
		public override int hashCode()
		{
			// Folds each field into a running value that starts at 1 and is multiplied by 31 at
			// every step, with a null reference adding 0. The field order is part of the result,
			// so reordering these lines changes every hash. Overflow wraps silently in the default
			// unchecked context.
			int hash = 1;
			hash = 31 * hash + ((object)chatPresence != (object)null ? chatPresence.hashCode() : 0);
			hash = 31 * hash + (chatPresenceMessage != (object)null ? global::java.lang.String.instancehelper_hashCode(chatPresenceMessage) : 0);
			// Booleans add 1231 for true and 1237 for false, as java.lang.Boolean.hashCode does;
			// for example, a running hash of 1 becomes 31 * 1 + 1231 = 1262 when the flag is set.
			hash = 31 * hash + (!doNotDisturbSetting ? 1237 : 1231);
			hash = 31 * hash + (avatarHash != (object)null ? global::java.lang.String.instancehelper_hashCode(avatarHash) : 0);
			hash = 31 * hash + (!redirectAlwaysActive ? 1237 : 1231);
			hash = 31 * hash + ((object)telephonyState != (object)null ? telephonyState.hashCode() : 0);
			return hash;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			84, 102, 101, 112, 103, 
			112, 136, 138, 117, 112, 
			136, 138, 117, 112, 112
		})]
		public override bool equals(object obj)
		{
			global::de.cyteren.integration.uci.java.v30.types.UserState _this = this;
			// Checks run from cheapest to dearest: same reference, null, exact runtime type, then
			// each field, returning false at the first difference.
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Compares exact runtime types, so a subclass instance never equals a plain UserState
			// even with identical fields, and the cast below cannot fail.
			if ((object)_this.GetType() != (object)obj.GetType())
			{
				return false;
			}
			global::de.cyteren.integration.uci.java.v30.types.UserState other = (global::de.cyteren.integration.uci.java.v30.types.UserState)obj;
			// chatPresence and telephonyState are compared by reference, not through equals;
			// identical references also give identical hashCode contributions, so equal objects
			// still hash alike.
			if ((object)chatPresence != (object)other.chatPresence)
			{
				return false;
			}
			// Null-safe string check: two nulls are equal, null against non-null is not, and
			// otherwise Java String equality decides; avatarHash below follows the same pattern.
			if (chatPresenceMessage == (object)null)
			{
				if (other.chatPresenceMessage != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(chatPresenceMessage, (object)other.chatPresenceMessage))
			{
				return false;
			}
			if (doNotDisturbSetting != other.doNotDisturbSetting)
			{
				return false;
			}
			if (avatarHash == (object)null)
			{
				if (other.avatarHash != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(avatarHash, (object)other.avatarHash))
			{
				return false;
			}
			if (redirectAlwaysActive != other.redirectAlwaysActive)
			{
				return false;
			}
			if ((object)telephonyState != (object)other.telephonyState)
			{
				return false;
			}
			return true;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 160, 232, 77, 203, 
			235, 71
		})]
		public UserState()
		{
			// A new instance starts with chatPresence at ChatPresence.gh and both strings empty
			// rather than null, while telephonyState stays null and both flags stay false.
			chatPresence = global::de.cyteren.integration.uci.java.v30.values.ChatPresence.gh;
			chatPresenceMessage = "";
			avatarHash = "";
		}
		
		public virtual bool isDoNotDisturbSetting()
		{
			return doNotDisturbSetting;
		}
		
		public virtual void setDoNotDisturbSetting(bool doNotDisturbSetting)
		{
			// The round trip through an int stores exactly the argument; setRedirectAlwaysActive
			// does the same.
			int i = doNotDisturbSetting ? 1 : 0;
			this.doNotDisturbSetting = i != 0;
		}
		
		public virtual bool isRedirectAlwaysActive()
		{
			return redirectAlwaysActive;
		}
		
		public virtual void setRedirectAlwaysActive(bool redirectAlwaysActive)
		{
			int i = redirectAlwaysActive ? 1 : 0;
			this.redirectAlwaysActive = i != 0;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.ChatPresence getChatPresence()
		{
			return chatPresence;
		}
		
		public virtual void setChatPresence(global::de.cyteren.integration.uci.java.v30.values.ChatPresence chatPresence)
		{
			// Setters store the argument as given, null included; hashCode and equals handle null
			// for each of these fields.
			this.chatPresence = chatPresence;
		}
		
		public virtual string getChatPresenceMessage()
		{
			return chatPresenceMessage;
		}
		
		public virtual void setChatPresenceMessage(string chatPresenceMessage)
		{
			this.chatPresenceMessage = chatPresenceMessage;
		}
		
		public virtual string getAvatarHash()
		{
			return avatarHash;
		}
		
		public virtual void setAvatarHash(string hash)
		{
			this.avatarHash = hash;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.TelephonyState getTelephonyState()
		{
			return telephonyState;
		}
		
		public virtual void setTelephonyState(global::de.cyteren.integration.uci.java.v30.values.TelephonyState telephonyState)
		{
			this.telephonyState = telephonyState;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(112)]
		public override string toString()
		{
			// The avatarHash value is printed under the label avatarImageId, so log output shows
			// that label and not the field name.
			return new global::java.lang.StringBuilder().append("UserState [doNotDisturbSetting=").append(doNotDisturbSetting).append(", redirectAlwaysActive=").append(redirectAlwaysActive).append(", chatPresence=").append((object)chatPresence).append(", chatPresenceMessage=").append(chatPresenceMessage).append(", avatarImageId=").append(avatarHash).append(", telephonyState=").append((object)telephonyState).append("]").toString();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public static implicit operator global::java.io.Serializable(UserState __obj)
		{
			global::java.io.Serializable __iface = default(global::java.io.Serializable);
			// java.io.Serializable is a value type here, since its field is assigned right after
			// default(); it wraps the reference in __n419d09ce27d40ccf8a2fb2a7, so the wrapper is
			// never null but holds null when __obj is null.
			__iface.__n419d09ce27d40ccf8a2fb2a7 = __obj;
			return __iface;
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		[global::System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo __info, global::System.Runtime.Serialization.StreamingContext __context)
		{
			// Delegates writing every field to IKVM's Serialization.writeObject. The method is
			// protected virtual so a subclass can override it while the explicit interface method
			// below still routes here.
			global::ikvm.@internal.Serialization.writeObject(this, __info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo __p0, global::System.Runtime.Serialization.StreamingContext __p1)
		{
			GetObjectData(__p0, __p1);
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected UserState(global::System.Runtime.Serialization.SerializationInfo __info, global::System.Runtime.Serialization.StreamingContext __context)
		{
			// Deserialization constructor. It does not chain to the parameterless constructor, so
			// the ChatPresence.gh presence and empty strings are not set before readObject
			// restores the stored fields.
			global::ikvm.@internal.Serialization.readObject(this, __info);
		}

	}
}
