/*
 * Carries one account state value as a serializable RPC value object. The getter and setter expose
 * that one field, and equality and hashing depend on it alone. .NET serialization goes through the
 * IKVM runtime's serialization helper in both directions, so the instance can cross the Java-style
 * serializable contract.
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
	public class CcbsAccount : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Java serialization stream identifier; changing it makes streams written with the old
		// value unreadable by this class.
		private const long serialVersionUID = 1L;

		// The state stays null until the setter assigns it, because the constructor sets nothing.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState ccbsAccountState;

		[LineNumberTable(17)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CcbsAccount() { }

		[LineNumberTable(28)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString() { return new global::java.lang.StringBuilder().append("CcbsAccount [ccbsAccountState=").append((object)ccbsAccountState).append("]").toString(); }

		public virtual global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState getCcbsAccountState() { return ccbsAccountState; }

		public virtual void setCcbsAccountState(global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState state) { ccbsAccountState = (global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState)state; }

		// Result is 31 * 1 plus the state's hash, so a null state yields 31. Two accounts that
		// share the same state reference always hash alike.
		[LineNumberTable(new byte[] { 159, 186, 99, 98, 124 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = (int)1;
			num = 31 * num + (((object)ccbsAccountState != null) ? ccbsAccountState.hashCode() : 0);
			return num;
		}

		// An instance of a subclass never equals a CcbsAccount, because the runtime types must
		// match exactly. The state is compared by reference, not by calling its equals.
		[LineNumberTable(new byte[]
		{
			3, 102, 101, 112, 103,
			112
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			CcbsAccount ccbsAccount = this;
			if ((object)ccbsAccount == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (!((object)((object)ccbsAccount).GetType() == (object)obj.GetType()))
			{
				return false;
			}
			CcbsAccount ccbsAccount2 = (CcbsAccount)obj;
			return (((object)ccbsAccountState != (object)ccbsAccount2.ccbsAccountState) ? 0 : 1) != 0;
		}

		// Wraps the instance in the Java Serializable interface value so it can be passed wherever
		// that type is expected.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(CcbsAccount _this)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = _this;
			return result;
		}

		// Writes the fields through the IKVM helper; the explicit interface method below forwards
		// here, so subclasses can override this one.
		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		// Deserialization constructor: field values come from the serialized data through the
		// helper.
		[HideFromJava]
		protected CcbsAccount(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
