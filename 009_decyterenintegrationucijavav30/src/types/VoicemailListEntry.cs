/*
 * Describes one voicemail as an RPC value object. It holds its id and a cdrId, the mailbox id and
 * name, its folder, the caller and called numbers, a description, a start time, a duration and an
 * optional groupId. VoicemailList carries these in its entries list, and that list's equals and
 * hashCode call the ones here element by element. isGroupCall takes its answer from groupId alone.
 * The constructor sets groupId to an empty string, so a new entry is not a group call.
 * Serialization goes through IKVM's helper as in the other value objects.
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
	public class VoicemailListEntry : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Like the other strings except groupId, it starts as null; equals and hashCode treat null
		// as a distinct value that matches only null.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string id;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string cdrId;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string mailboxId;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string mailboxName;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folder;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string calledNumber;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string callerNumber;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string callDescription;
		
		// Compared by instant in equals through compareTo, so only the millisecond value matters.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private global::java.util.Date startTime;
		
		// Plain int with default 0; no unit or range is enforced here.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private int duration;
		
		// Only this field's RpcValue annotation adds a minVersion argument of 22 after the marker
		// descriptor.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;",
		"minVersion",
		(int)22
	})]
		private string groupId;
		
		private const long serialVersionUID = (long)1L;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			160, 111, 99, 98, 124, 
			124, 124, 124, 108, 124, 
			124, 124, 124, 124, 124
		})]
		public override int hashCode()
		{
			// Applies the 31-multiplier fold over all eleven fields in the same order that equals
			// checks them, which keeps the two consistent. A null string or date adds 0, and
			// duration adds its raw value.
			int hash = 1;
			hash = 31 * hash + (callDescription != (object)null ? global::java.lang.String.instancehelper_hashCode(callDescription) : 0);
			hash = 31 * hash + (calledNumber != (object)null ? global::java.lang.String.instancehelper_hashCode(calledNumber) : 0);
			hash = 31 * hash + (callerNumber != (object)null ? global::java.lang.String.instancehelper_hashCode(callerNumber) : 0);
			hash = 31 * hash + (cdrId != (object)null ? global::java.lang.String.instancehelper_hashCode(cdrId) : 0);
			hash = 31 * hash + duration;
			hash = 31 * hash + ((object)folder != (object)null ? folder.hashCode() : 0);
			hash = 31 * hash + (groupId != (object)null ? global::java.lang.String.instancehelper_hashCode(groupId) : 0);
			hash = 31 * hash + (id != (object)null ? global::java.lang.String.instancehelper_hashCode(id) : 0);
			hash = 31 * hash + (mailboxId != (object)null ? global::java.lang.String.instancehelper_hashCode(mailboxId) : 0);
			hash = 31 * hash + (mailboxName != (object)null ? global::java.lang.String.instancehelper_hashCode(mailboxName) : 0);
			hash = 31 * hash + ((object)startTime != (object)null ? startTime.hashCode() : 0);
			return hash;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			160, 133, 102, 101, 112, 
			103, 136, 138, 117, 136, 
			138, 117, 136, 138, 117, 
			136, 138, 117, 112, 112, 
			136, 138, 117, 136, 138, 
			117, 136, 138, 117, 136, 
			138, 117, 136, 138, 117
		})]
		public override bool equals(object obj)
		{
			global::de.cyteren.integration.uci.java.v30.types.VoicemailListEntry _this = this;
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact runtime type match; a subclass instance never equals a plain
			// VoicemailListEntry.
			if ((object)_this.GetType() != (object)obj.GetType())
			{
				return false;
			}
			global::de.cyteren.integration.uci.java.v30.types.VoicemailListEntry other = (global::de.cyteren.integration.uci.java.v30.types.VoicemailListEntry)obj;
			// Every string field below repeats this null-safe pattern: two nulls match, null
			// against non-null fails, and otherwise Java String equality decides.
			if (callDescription == (object)null)
			{
				if (other.callDescription != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callDescription, (object)other.callDescription))
			{
				return false;
			}
			if (calledNumber == (object)null)
			{
				if (other.calledNumber != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(calledNumber, (object)other.calledNumber))
			{
				return false;
			}
			if (callerNumber == (object)null)
			{
				if (other.callerNumber != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callerNumber, (object)other.callerNumber))
			{
				return false;
			}
			if (cdrId == (object)null)
			{
				if (other.cdrId != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(cdrId, (object)other.cdrId))
			{
				return false;
			}
			if (duration != other.duration)
			{
				return false;
			}
			// folder is compared by reference, not through equals.
			if ((object)folder != (object)other.folder)
			{
				return false;
			}
			if (groupId == (object)null)
			{
				if (other.groupId != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(groupId, (object)other.groupId))
			{
				return false;
			}
			if (id == (object)null)
			{
				if (other.id != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(id, (object)other.id))
			{
				return false;
			}
			if (mailboxId == (object)null)
			{
				if (other.mailboxId != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(mailboxId, (object)other.mailboxId))
			{
				return false;
			}
			if (mailboxName == (object)null)
			{
				if (other.mailboxName != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(mailboxName, (object)other.mailboxName))
			{
				return false;
			}
			// startTime uses compareTo == 0 instead of equals, so two dates match when they hold
			// the same millisecond instant. hashCode uses Date.hashCode, which is also derived
			// from the milliseconds, so equal entries hash alike.
			if ((object)startTime == (object)null)
			{
				if ((object)other.startTime != (object)null)
				{
					return false;
				}
			}
			else if (startTime.compareTo(other.startTime) != 0)
			{
				return false;
			}
			return true;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 179, 232, 116
		})]
		public VoicemailListEntry()
		{
			// groupId is the only field with a non-null default; all other strings, folder and
			// startTime start as null, and duration starts at 0.
			groupId = "";
		}
		
		public virtual string getId()
		{
			return id;
		}
		
		public virtual void setId(string id)
		{
			this.id = id;
		}
		
		public virtual string getMailboxId()
		{
			return mailboxId;
		}
		
		public virtual void setMailboxId(string mailboxId)
		{
			this.mailboxId = mailboxId;
		}
		
		public virtual string getMailboxName()
		{
			return mailboxName;
		}
		
		public virtual void setMailboxName(string mailboxName)
		{
			this.mailboxName = mailboxName;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder getFolder()
		{
			return folder;
		}
		
		public virtual void setFolder(global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folder)
		{
			this.folder = folder;
		}
		
		public virtual string getCalledNumber()
		{
			return calledNumber;
		}
		
		public virtual void setCalledNumber(string calledNumber)
		{
			this.calledNumber = calledNumber;
		}
		
		public virtual string getCallerNumber()
		{
			return callerNumber;
		}
		
		public virtual void setCallerNumber(string callerNumber)
		{
			this.callerNumber = callerNumber;
		}
		
		public virtual string getCallDescription()
		{
			return callDescription;
		}
		
		public virtual void setCallDescription(string callDescription)
		{
			this.callDescription = callDescription;
		}
		
		public virtual global::java.util.Date getStartTime()
		{
			return startTime;
		}
		
		public virtual void setStartTime(global::java.util.Date startTime)
		{
			// Stores the Date reference as given; changing that Date later also changes this
			// entry's equality and hash.
			this.startTime = startTime;
		}
		
		public virtual int getDuration()
		{
			return duration;
		}
		
		public virtual void setDuration(int duration)
		{
			this.duration = duration;
		}
		
		public virtual string getGroupId()
		{
			return groupId;
		}
		
		public virtual void setGroupId(string groupId)
		{
			// Setting null or an empty string makes isGroupCall return false.
			this.groupId = groupId;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(194)]
		public virtual bool isGroupCall()
		{
			// Returns true only for a non-null, non-empty groupId: for example "12" gives true,
			// while "" or null gives false.
			return !(groupId == (object)null || global::java.lang.String.instancehelper_equals("", (object)groupId));
		}
		
		public virtual string getCdrId()
		{
			return cdrId;
		}
		
		public virtual void setCdrId(string cdrId)
		{
			this.cdrId = cdrId;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(213)]
		public override string toString()
		{
			// Appends all eleven fields in declaration order; null values are appended as text by
			// the Java StringBuilder.
			return new global::java.lang.StringBuilder().append("VoicemailListEntry [id=").append(id).append(", cdrId=").append(cdrId).append(", mailboxId=").append(mailboxId).append(", mailboxName=").append(mailboxName).append(", folder=").append((object)folder).append(", calledNumber=").append(calledNumber).append(", callerNumber=").append(callerNumber).append(", callDescription=").append(callDescription).append(", startTime=").append((object)startTime).append(", duration=").append(duration).append(", groupId=").append(groupId).append("]").toString();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public static implicit operator global::java.io.Serializable(VoicemailListEntry __obj)
		{
			global::java.io.Serializable __iface = default(global::java.io.Serializable);
			// Wraps the reference in the value-type Serializable, as in the other value objects.
			__iface.__n419d09ce27d40ccf8a2fb2a7 = __obj;
			return __iface;
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		[global::System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo __info, global::System.Runtime.Serialization.StreamingContext __context)
		{
			// Delegates writing all fields to IKVM's Serialization.writeObject; the explicit
			// interface method below forwards here.
			global::ikvm.@internal.Serialization.writeObject(this, __info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo __p0, global::System.Runtime.Serialization.StreamingContext __p1)
		{
			GetObjectData(__p0, __p1);
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected VoicemailListEntry(global::System.Runtime.Serialization.SerializationInfo __info, global::System.Runtime.Serialization.StreamingContext __context)
		{
			// Deserialization constructor. It bypasses the parameterless constructor, so groupId
			// is restored by readObject rather than defaulted to an empty string first.
			global::ikvm.@internal.Serialization.readObject(this, __info);
		}

	}
}
