/*
 * Carries a message-waiting indication together with a voice mailbox id, a voice mailbox name and
 * a new-message count, all as strings, for exchange over the RPC layer. Each of the four fields
 * has the RpcValue annotation with minVersion 30. The getters and setters only read and write the
 * fields; they do no validation or parsing. Equality and hashing use only messageWatingIndication
 * and voiceMailBoxName, and the text form shows only messageWatingIndication, so the id and the
 * count never affect comparisons or printed output.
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
	public class MessageWaitingIndicationInfo : global::java.lang.Object, Serializable.__Interface, ISerializable
	{
		private const long serialVersionUID = 1L;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private string messageWatingIndication;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private string voiceMailBoxId;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private string voiceMailBoxName;

		// Held as a string rather than a number, so callers must parse it themselves; null and
		// non-numeric text are stored unchanged.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private string newMessagesCount;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(31)]
		public MessageWaitingIndicationInfo()
		{
		}

		public virtual string getVoiceMailBoxId()
		{
			return voiceMailBoxId;
		}

		public virtual void setVoiceMailBoxId(string voiceMailBoxId)
		{
			this.voiceMailBoxId = voiceMailBoxId;
		}

		public virtual string getNewMessagesCount()
		{
			return newMessagesCount;
		}

		public virtual void setNewMessagesCount(string newMessagesCount)
		{
			this.newMessagesCount = newMessagesCount;
		}

		public virtual string getVoiceMailBoxName()
		{
			return voiceMailBoxName;
		}

		public virtual void setVoiceMailBoxName(string voiceMailBoxName)
		{
			this.voiceMailBoxName = voiceMailBoxName;
		}

		public virtual string getMessageWatingIndication()
		{
			return messageWatingIndication;
		}

		public virtual void setMessageWatingIndication(string messageWatingIndication)
		{
			this.messageWatingIndication = messageWatingIndication;
		}

		[LineNumberTable(122)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Only messageWatingIndication appears in the output, so two instances that print the
			// same can still differ in their other fields.
			return new StringBuilder().append("MessageWaitingIndicationInfo [messageWatingIndication=").append(
				messageWatingIndication).append("]").toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 78, 99, 98, 124, 124 })]
		public override int hashCode()
		{
			// Uses the same two fields that equals compares, so equal objects always get equal
			// hashes. With both fields null the result is 31*(31*1+0)+0 = 961.
			int num = 1;
			num = 31 * num + ((messageWatingIndication != null) ? global::java.lang.String.instancehelper_hashCode(messageWatingIndication) : 0);
			num = 31 * num + ((voiceMailBoxName != null) ? global::java.lang.String.instancehelper_hashCode(voiceMailBoxName) : 0);
			return num;
		}

		[LineNumberTable(new byte[] { 88, 102, 101, 112, 103, 136, 138, 117, 136, 138, 117 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals([In] object obj)
		{
			MessageWaitingIndicationInfo messageWaitingIndicationInfo = this;
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The runtime types must match exactly, so an instance of a subclass never equals an
			// instance of this class.
			if (messageWaitingIndicationInfo.GetType() != obj.GetType())
			{
				return false;
			}
			MessageWaitingIndicationInfo messageWaitingIndicationInfo2 = (MessageWaitingIndicationInfo)obj;
			// A null field matches only null on the other side; otherwise Java string equality
			// compares the text. The first mismatch returns false.
			if (messageWatingIndication == null)
			{
				if (messageWaitingIndicationInfo2.messageWatingIndication != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(messageWatingIndication, messageWaitingIndicationInfo2.messageWatingIndication))
			{
				return false;
			}
			if (voiceMailBoxName == null)
			{
				if (messageWaitingIndicationInfo2.voiceMailBoxName != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(voiceMailBoxName, messageWaitingIndicationInfo2.voiceMailBoxName))
			{
				return false;
			}
			return true;
		}

		[HideFromJava]
		public static implicit operator Serializable(MessageWaitingIndicationInfo messageWaitingIndicationInfo)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = messageWaitingIndicationInfo;
			return result;
		}

		// Protected and virtual, so a subclass can extend what gets written; the explicit
		// ISerializable implementation below forwards here.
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

		// Deserialization constructor used by .NET formatters. It must read back what
		// GetObjectData wrote, which is why both call the same Serialization helper.
		[HideFromJava]
		protected MessageWaitingIndicationInfo([In] SerializationInfo A_1, [In] StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
