/*
 * Carries a voicemail listing as an RPC value object. It holds optional start-time bounds
 * (startBefore, startAfter), a mailbox restriction and a folder restriction, a sort property and
 * sort direction, an offset and a limit, a totalCount, and a list of VoicemailListEntry items.
 * Every field is settable and every field takes part in hashCode, equals and toString. Equality
 * and hashing of the entries list follow the element-wise java.util.List contract, which in turn
 * calls VoicemailListEntry.equals and hashCode. Serialization runs through IKVM's Serialization
 * helper, as in UserState.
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
	public class VoicemailList : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Unlike UserState's fields, these are private, so only the accessors below reach them.
		// The dates start as null, and equals treats two null dates as equal.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private global::java.util.Date startBefore;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private global::java.util.Date startAfter;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private string mailboxRestriction;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folderRestriction;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties orderProperty;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private global::de.cyteren.integration.uci.java.v30.values.OrderDirection orderDirection;
		
		// Plain ints default to 0; nothing here requires countOffset, countLimit or totalCount to
		// be non-negative or consistent with the size of entries.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private int countOffset;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private int countLimit;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		private int totalCount;
		
		// The element type exists only in the Java generic signature; the field itself is a raw
		// java.util.List that setEntries accepts as given. It stays null until setEntries is
		// called.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValue;"
	})]
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/VoicemailListEntry;>;")]
		private global::java.util.List entries;
		
		// Java serialization version marker; changing it breaks reading streams written with the
		// old value.
		private const long serialVersionUID = (long)1L;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			160, 104, 99, 98, 108, 
			108, 124, 124, 156, 124, 
			124, 124, 124, 108
		})]
		public override int hashCode()
		{
			// Uses the same 31-multiplier fold as UserState over ten fields in alphabetical order,
			// and int fields add their value directly. For example, starting from 1, countLimit 20
			// gives 31 + 20 = 51, then countOffset 5 gives 51 * 31 + 5 = 1586.
			int hash = 1;
			hash = 31 * hash + countLimit;
			hash = 31 * hash + countOffset;
			// Uses the list's own hashCode, which under the java.util.List contract folds in each
			// entry's hashCode. Changing the list or any entry after this object has been put in a
			// hash collection therefore changes its hash.
			hash = 31 * hash + ((object)entries != (object)null ? global::java.lang.Object.instancehelper_hashCode((object)entries) : 0);
			hash = 31 * hash + ((object)folderRestriction != (object)null ? folderRestriction.hashCode() : 0);
			hash = 31 * hash + (mailboxRestriction != (object)null ? global::java.lang.String.instancehelper_hashCode(mailboxRestriction) : 0);
			hash = 31 * hash + ((object)orderDirection != (object)null ? orderDirection.hashCode() : 0);
			hash = 31 * hash + ((object)orderProperty != (object)null ? orderProperty.hashCode() : 0);
			hash = 31 * hash + ((object)startAfter != (object)null ? startAfter.hashCode() : 0);
			hash = 31 * hash + ((object)startBefore != (object)null ? startBefore.hashCode() : 0);
			hash = 31 * hash + totalCount;
			return hash;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			160, 123, 102, 101, 112, 
			103, 112, 112, 136, 138, 
			117, 112, 136, 138, 117, 
			112, 112, 136, 138, 117, 
			136, 138, 117, 112
		})]
		public override bool equals(object obj)
		{
			global::de.cyteren.integration.uci.java.v30.types.VoicemailList _this = this;
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact runtime type match, so subclasses never compare equal to a plain
			// VoicemailList.
			if ((object)_this.GetType() != (object)obj.GetType())
			{
				return false;
			}
			global::de.cyteren.integration.uci.java.v30.types.VoicemailList other = (global::de.cyteren.integration.uci.java.v30.types.VoicemailList)obj;
			// Fields are checked in the same alphabetical order as hashCode, starting with the
			// cheap int comparisons.
			if (countLimit != other.countLimit)
			{
				return false;
			}
			if (countOffset != other.countOffset)
			{
				return false;
			}
			// A null list equals only a null list. Otherwise, List equality requires the same size
			// and pairwise equal elements in order, each checked with VoicemailListEntry.equals.
			if ((object)entries == (object)null)
			{
				if ((object)other.entries != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.Object.instancehelper_equals((object)entries, (object)other.entries))
			{
				return false;
			}
			// folderRestriction, orderDirection and orderProperty are compared by reference, not
			// through equals.
			if ((object)folderRestriction != (object)other.folderRestriction)
			{
				return false;
			}
			if (mailboxRestriction == (object)null)
			{
				if (other.mailboxRestriction != (object)null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(mailboxRestriction, (object)other.mailboxRestriction))
			{
				return false;
			}
			if ((object)orderDirection != (object)other.orderDirection)
			{
				return false;
			}
			if ((object)orderProperty != (object)other.orderProperty)
			{
				return false;
			}
			// Dates use Date.equals, which compares millisecond values, so two distinct Date
			// objects for the same instant count as equal.
			if ((object)startAfter == (object)null)
			{
				if ((object)other.startAfter != (object)null)
				{
					return false;
				}
			}
			else if (!startAfter.equals((object)other.startAfter))
			{
				return false;
			}
			if ((object)startBefore == (object)null)
			{
				if ((object)other.startBefore != (object)null)
				{
					return false;
				}
			}
			else if (!startBefore.equals((object)other.startBefore))
			{
				return false;
			}
			// totalCount is compared like the other ints, so two listings with the same entries
			// but different totals are not equal.
			if (totalCount != other.totalCount)
			{
				return false;
			}
			return true;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 180, 232, 80
		})]
		public VoicemailList()
		{
			// Only mailboxRestriction gets a non-null default. The dates, folderRestriction,
			// orderProperty, orderDirection and entries stay null, and the counts stay 0.
			mailboxRestriction = "";
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(108)]
		public override string toString()
		{
			// Appends every field in declaration order with entries last, rendered through the
			// list's own toString.
			return new global::java.lang.StringBuilder().append("VoicemailList [startBefore=").append((object)startBefore).append(", startAfter=").append((object)startAfter).append(", mailboxRestriction=").append(mailboxRestriction).append(", folderRestriction=").append((object)folderRestriction).append(", orderProperty=").append((object)orderProperty).append(", orderDirection=").append((object)orderDirection).append(", countOffset=").append(countOffset).append(", countLimit=").append(countLimit).append(", totalCount=").append(totalCount).append(", entries=").append((object)entries).append("]").toString();
		}
		
		public virtual global::java.util.Date getStartBefore()
		{
			return startBefore;
		}
		
		public virtual void setStartBefore(global::java.util.Date startBefore)
		{
			// Stores the Date reference itself; later changes to that Date also change this
			// object's equality and hash.
			this.startBefore = startBefore;
		}
		
		public virtual global::java.util.Date getStartAfter()
		{
			return startAfter;
		}
		
		public virtual void setStartAfter(global::java.util.Date startAfter)
		{
			this.startAfter = startAfter;
		}
		
		public virtual string getMailboxRestriction()
		{
			return mailboxRestriction;
		}
		
		public virtual void setMailboxRestriction(string mailboxRestriction)
		{
			this.mailboxRestriction = mailboxRestriction;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder getFolderRestriction()
		{
			return folderRestriction;
		}
		
		public virtual void setFolderRestriction(global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folderRestriction)
		{
			this.folderRestriction = folderRestriction;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties getOrderProperty()
		{
			return orderProperty;
		}
		
		public virtual void setOrderProperty(global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties orderProperty)
		{
			this.orderProperty = orderProperty;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.OrderDirection getOrderDirection()
		{
			return orderDirection;
		}
		
		public virtual void setOrderDirection(global::de.cyteren.integration.uci.java.v30.values.OrderDirection orderDirection)
		{
			this.orderDirection = orderDirection;
		}
		
		public virtual int getCountOffset()
		{
			return countOffset;
		}
		
		public virtual void setCountOffset(int countOffset)
		{
			this.countOffset = countOffset;
		}
		
		public virtual int getCountLimit()
		{
			return countLimit;
		}
		
		public virtual void setCountLimit(int countLimit)
		{
			this.countLimit = countLimit;
		}
		
		public virtual int getTotalCount()
		{
			return totalCount;
		}
		
		public virtual void setTotalCount(int totalCount)
		{
			this.totalCount = totalCount;
		}
		
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/VoicemailListEntry;>;")]
		public virtual global::java.util.List getEntries()
		{
			// Returns the stored list itself, so a caller that adds or removes entries modifies
			// this object directly.
			return entries;
		}
		
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/VoicemailListEntry;>;)V")]
		public virtual void setEntries(global::java.util.List entries)
		{
			// Keeps the caller's list reference rather than copying it; null is accepted and
			// handled by hashCode and equals.
			this.entries = entries;
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public static implicit operator global::java.io.Serializable(VoicemailList __obj)
		{
			global::java.io.Serializable __iface = default(global::java.io.Serializable);
			// Wraps the reference in the value-type Serializable through its
			// __n419d09ce27d40ccf8a2fb2a7 field, just as UserState does.
			__iface.__n419d09ce27d40ccf8a2fb2a7 = __obj;
			return __iface;
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		[global::System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo __info, global::System.Runtime.Serialization.StreamingContext __context)
		{
			// Hands every field to IKVM's Serialization.writeObject; the explicit interface method
			// below forwards here, so an override in a subclass takes effect.
			global::ikvm.@internal.Serialization.writeObject(this, __info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo __p0, global::System.Runtime.Serialization.StreamingContext __p1)
		{
			GetObjectData(__p0, __p1);
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected VoicemailList(global::System.Runtime.Serialization.SerializationInfo __info, global::System.Runtime.Serialization.StreamingContext __context)
		{
			// Deserialization constructor. It skips the parameterless constructor, so the empty
			// mailboxRestriction default is not applied before readObject restores the stored
			// state.
			global::ikvm.@internal.Serialization.readObject(this, __info);
		}

	}
}
