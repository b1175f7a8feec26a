/*
 * Describes a monitor list: a start-time window given by startBefore and startAfter, a sort
 * property and direction, an offset, a limit, a total count and a list of MonitorListEntry items.
 * All eight fields have the RpcValue annotation, so the whole object travels over the RPC layer
 * and through Java and .NET serialization. The accessors store and return references unchanged,
 * including the Date objects and the entries list, so later changes through those references show
 * up in this object's equality and hash. equals and hashCode cover every field, and toString
 * prints every field in declaration order.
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
using java.util;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class MonitorList : global::java.lang.Object, Serializable.__Interface, ISerializable
	{
		private const long serialVersionUID = 1L;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private Date startBefore;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private Date startAfter;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties orderProperty;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private OrderDirection orderDirection;

		// countOffset, countLimit and totalCount default to 0 and are never range-checked here, so
		// negative values are stored unchanged.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int countOffset;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int countLimit;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int totalCount;

		// The generic signature records MonitorListEntry as the element type, but the .NET field
		// is a raw List, so nothing here stops elements of other types from being added.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		[Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/MonitorListEntry;>;")]
		private List entries;

		[LineNumberTable(37)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MonitorList()
		{
		}

		public virtual Date getStartBefore()
		{
			return startBefore;
		}

		public virtual void setStartBefore(Date startBefore)
		{
			this.startBefore = startBefore;
		}

		public virtual Date getStartAfter()
		{
			return startAfter;
		}

		public virtual void setStartAfter(Date startAfter)
		{
			this.startAfter = startAfter;
		}

		public virtual global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties getOrderProperty()
		{
			return orderProperty;
		}

		public virtual void setOrderProperty(global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties orderProperty)
		{
			this.orderProperty = orderProperty;
		}

		public virtual OrderDirection getOrderDirection()
		{
			return orderDirection;
		}

		public virtual void setOrderDirection(OrderDirection orderDirection)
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

		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/MonitorListEntry;>;")]
		public virtual List getEntries()
		{
			return entries;
		}

		// Keeps the caller's list reference. Null is allowed, and a null list is equal only to
		// another null list.
		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/MonitorListEntry;>;)V")]
		public virtual void setEntries(List entries)
		{
			this.entries = entries;
		}

		[LineNumberTable(new byte[]
		{
			160, 120, 99, 98, 108, 108, 124, 124, 124, 124,
			124, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Adds the int fields directly and the object fields through their own hashCode, with
			// null adding 0, over the same fields that equals checks. With every field null or 0,
			// each step is just 31*num, so the result is 31^8, which wraps to -1807454463 when
			// arithmetic is unchecked.
			var num = 1;
			num = 31 * num + countLimit;
			num = 31 * num + countOffset;
			// Goes through the list's own hashCode, so the value changes whenever the entries
			// change. Keep a MonitorList out of hash-based collections while its list is being
			// edited.
			num = 31 * num + ((entries != null) ? global::java.lang.Object.instancehelper_hashCode(entries) : 0);
			num = 31 * num + ((orderDirection != null) ? orderDirection.hashCode() : 0);
			num = 31 * num + ((orderProperty != null) ? orderProperty.hashCode() : 0);
			num = 31 * num + ((startAfter != null) ? startAfter.hashCode() : 0);
			num = 31 * num + ((startBefore != null) ? startBefore.hashCode() : 0);
			num = 31 * num + totalCount;
			return num;
		}

		[LineNumberTable(new byte[]
		{
			160, 141, 102, 101, 112, 103, 112, 112, 136, 138,
			117, 112, 112, 136, 138, 117, 136, 138, 117, 112
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals([In] object obj)
		{
			MonitorList monitorList = this;
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (monitorList.GetType() != obj.GetType())
			{
				return false;
			}
			MonitorList monitorList2 = (MonitorList)obj;
			if (countLimit != monitorList2.countLimit)
			{
				return false;
			}
			if (countOffset != monitorList2.countOffset)
			{
				return false;
			}
			if (entries == null)
			{
				if (monitorList2.entries != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.Object.instancehelper_equals(entries, monitorList2.entries))
			{
				return false;
			}
			// orderDirection and orderProperty are compared by reference here, while hashCode
			// calls their hashCode methods.
			if (orderDirection != monitorList2.orderDirection)
			{
				return false;
			}
			if (orderProperty != monitorList2.orderProperty)
			{
				return false;
			}
			// After the null checks, the Date fields are compared with Date.equals, so two
			// distinct Date objects holding the same time match.
			if (startAfter == null)
			{
				if (monitorList2.startAfter != null)
				{
					return false;
				}
			}
			else if (!startAfter.equals(monitorList2.startAfter))
			{
				return false;
			}
			if (startBefore == null)
			{
				if (monitorList2.startBefore != null)
				{
					return false;
				}
			}
			else if (!startBefore.equals(monitorList2.startBefore))
			{
				return false;
			}
			if (totalCount != monitorList2.totalCount)
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(290)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Prints every field in declaration order, with the entries list appended through its
			// own string form, so a long list gives long output.
			return new StringBuilder().append("MonitorList [startBefore=").append((object)startBefore).append(
				", startAfter=").append(
				(object)startAfter).append(", orderProperty=").append((object)orderProperty).append(", orderDirection=").
				append((object)orderDirection).append(", countOffset=").append(countOffset).append(", countLimit=").append(
				countLimit).append(", totalCount=").append(totalCount).append(", entries=").append((object)entries).append(
					"]").toString();
		}

		// Lets a MonitorList be used where the Serializable struct is expected, by storing the
		// instance in the returned value.
		[HideFromJava]
		public static implicit operator Serializable(MonitorList monitorList)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = monitorList;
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

		// Deserialization constructor. It restores the fields through the same Serialization
		// helper that GetObjectData uses for writing, so the two must stay paired.
		[HideFromJava]
		protected MonitorList([In] SerializationInfo A_1, [In] StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
