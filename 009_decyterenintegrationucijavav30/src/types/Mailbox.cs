/*
 * Holds a mailbox id and name as a value object marked for the RPC layer and for both Java and
 * .NET serialization. Equality, hashing and the text form all use the same two string fields, so
 * two instances with matching id and name can stand in for each other as map keys. On the .NET
 * side, GetObjectData writes the state and the protected SerializationInfo constructor reads it
 * back, and both pass the work to the Serialization helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class Mailbox : global::java.lang.Object, Serializable.__Interface, ISerializable
	{
		// Fixed at 1; Java serialization compares this value when reading a stream, so it should
		// only change when the field layout changes incompatibly.
		private const long serialVersionUID = 1L;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string id;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(16)]
		public Mailbox()
		{
		}

		[LineNumberTable(31)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new StringBuilder().append("Mailbox [id=").append(id).append(", name=").append(name).append(
				"]").toString();
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		[LineNumberTable(new byte[] { 7, 99, 98, 124, 124 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Starts at 1, then for each field multiplies by 31 and adds that field's hash, with
			// null adding 0. With id "a" and name null: 31+97=128, then 128*31=3968. With both
			// null the result is 961.
			int num = 1;
			num = 31 * num + ((id != null) ? global::java.lang.String.instancehelper_hashCode(id) : 0);
			num = 31 * num + ((name != null) ? global::java.lang.String.instancehelper_hashCode(name) : 0);
			return num;
		}

		[LineNumberTable(new byte[] { 17, 102, 101, 112, 103, 136, 138, 117, 136, 138, 117 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals([In] object obj)
		{
			Mailbox mailbox = this;
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The runtime types must match exactly, so a subclass instance never equals a plain
			// Mailbox, even when its fields are the same.
			if (mailbox.GetType() != obj.GetType())
			{
				return false;
			}
			Mailbox mailbox2 = (Mailbox)obj;
			if (id == null)
			{
				if (mailbox2.id != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(id, mailbox2.id))
			{
				return false;
			}
			if (name == null)
			{
				if (mailbox2.name != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(name, mailbox2.name))
			{
				return false;
			}
			return true;
		}

		// Lets a Mailbox be used where the Serializable struct is expected, by storing the
		// instance in the returned value.
		[HideFromJava]
		public static implicit operator Serializable(Mailbox mailbox)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = mailbox;
			return result;
		}

		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData([In] SerializationInfo A_1, [In] StreamingContext A_2)
		{
			Serialization.writeObject(this, A_1);
		}

		[HideFromJava]
		void ISerializable.GetObjectData([In] SerializationInfo p0, [In] StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected Mailbox([In] SerializationInfo A_1, [In] StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
