/*
 * Records a single monitor list item: an id, a cdrId, caller and called caller ids, a callback
 * number, a file reference, start and end Date values and a duration. Every field has the RpcValue
 * annotation and is set and read through plain getters and setters with no checks, so nothing ties
 * duration to the start and end times. equals and hashCode both run over all nine fields in the
 * same alphabetical order, and a null string or date equals only null. On the .NET side,
 * GetObjectData and the protected SerializationInfo constructor pass the state to and from the
 * Serialization helper.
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
	public class MonitorListEntry : global::java.lang.Object, Serializable.__Interface, ISerializable
	{
		private const long serialVersionUID = 1L;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string id;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string cdrId;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callercallerid;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string calledcallerid;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callbacknumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string file;

		// Dates are stored by reference, so a caller that later modifies the Date it passed in
		// also changes this entry's equality and hash.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private Date monitortimestart;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private Date monitortimeend;

		// Held as a long, with no unit stated in this class. It defaults to 0 and is not
		// calculated from the start and end times.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private long duration;

		[LineNumberTable(36)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MonitorListEntry()
		{
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getCallercallerid()
		{
			return callercallerid;
		}

		public virtual void setCallercallerid(string callercallerid)
		{
			this.callercallerid = callercallerid;
		}

		public virtual string getCalledcallerid()
		{
			return calledcallerid;
		}

		public virtual void setCalledcallerid(string calledcallerid)
		{
			this.calledcallerid = calledcallerid;
		}

		public virtual string getCallbacknumber()
		{
			return callbacknumber;
		}

		public virtual void setCallbacknumber(string callbacknumber)
		{
			this.callbacknumber = callbacknumber;
		}

		public virtual string getFile()
		{
			return file;
		}

		public virtual void setFile(string file)
		{
			this.file = file;
		}

		public virtual Date getMonitortimestart()
		{
			return monitortimestart;
		}

		public virtual void setMonitortimestart(Date monitortimestart)
		{
			this.monitortimestart = monitortimestart;
		}

		public virtual Date getMonitortimeend()
		{
			return monitortimeend;
		}

		public virtual void setMonitortimeend(Date monitortimeend)
		{
			this.monitortimeend = monitortimeend;
		}

		public virtual long getDuration()
		{
			return duration;
		}

		public virtual void setDuration(long duration)
		{
			this.duration = duration;
		}

		public virtual string getCdrId()
		{
			return cdrId;
		}

		public virtual void setCdrId(string cdrId)
		{
			this.cdrId = cdrId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 126, 99, 98, 124, 124, 124, 124, 119, 124,
			124, 124, 124
		})]
		public override int hashCode()
		{
			// Starts at 1, then for each field in turn multiplies by 31 and adds that field's
			// hash, with null adding 0. The field order must stay in step with equals so that
			// equal entries get equal hashes.
			var num = 1;
			num = 31 * num + ((callbacknumber != null) ? global::java.lang.String.instancehelper_hashCode(callbacknumber) : 0);
			num = 31 * num + ((calledcallerid != null) ? global::java.lang.String.instancehelper_hashCode(calledcallerid) : 0);
			num = 31 * num + ((callercallerid != null) ? global::java.lang.String.instancehelper_hashCode(callercallerid) : 0);
			num = 31 * num + ((cdrId != null) ? global::java.lang.String.instancehelper_hashCode(cdrId) : 0);
			// Folds the 64-bit duration into 32 bits by XOR-ing its high half onto its low half.
			// For example, duration 5 gives 5, and duration 4294967296 (2^32) gives 4294967296 ^ 1
			// = 4294967297, which the int cast cuts to 1.
			num = 31 * num + (int)(duration ^ (long)((ulong)duration >> 32));
			num = 31 * num + ((file != null) ? global::java.lang.String.instancehelper_hashCode(file) : 0);
			num = 31 * num + ((id != null) ? global::java.lang.String.instancehelper_hashCode(id) : 0);
			num = 31 * num + ((monitortimeend != null) ? monitortimeend.hashCode() : 0);
			num = 31 * num + ((monitortimestart != null) ? monitortimestart.hashCode() : 0);
			return num;
		}

		[LineNumberTable(new byte[]
		{
			160, 146, 102, 101, 112, 103, 136, 138, 117, 136,
			138, 117, 136, 138, 117, 136, 138, 117, 112, 136,
			138, 117, 136, 138, 117, 136, 138, 117, 136, 138,
			117
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals([In] object obj)
		{
			MonitorListEntry monitorListEntry = this;
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The runtime types must match exactly, so a subclass instance never equals a plain
			// MonitorListEntry.
			if (monitorListEntry.GetType() != obj.GetType())
			{
				return false;
			}
			MonitorListEntry monitorListEntry2 = (MonitorListEntry)obj;
			// Every string field follows the same pattern: null matches only null, and otherwise
			// Java string equality compares the text. The first mismatch returns false without
			// checking the later fields.
			if (callbacknumber == null)
			{
				if (monitorListEntry2.callbacknumber != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callbacknumber, monitorListEntry2.callbacknumber))
			{
				return false;
			}
			if (calledcallerid == null)
			{
				if (monitorListEntry2.calledcallerid != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(calledcallerid, monitorListEntry2.calledcallerid))
			{
				return false;
			}
			if (callercallerid == null)
			{
				if (monitorListEntry2.callercallerid != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callercallerid, monitorListEntry2.callercallerid))
			{
				return false;
			}
			if (cdrId == null)
			{
				if (monitorListEntry2.cdrId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(cdrId, monitorListEntry2.cdrId))
			{
				return false;
			}
			// duration is compared as a plain long, with no tolerance.
			if (duration != monitorListEntry2.duration)
			{
				return false;
			}
			if (file == null)
			{
				if (monitorListEntry2.file != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(file, monitorListEntry2.file))
			{
				return false;
			}
			if (id == null)
			{
				if (monitorListEntry2.id != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(id, monitorListEntry2.id))
			{
				return false;
			}
			// Both Date fields are compared with Date.equals once null has been handled, so
			// distinct Date objects holding the same time count as equal.
			if (monitortimeend == null)
			{
				if (monitorListEntry2.monitortimeend != null)
				{
					return false;
				}
			}
			else if (!monitortimeend.equals(monitorListEntry2.monitortimeend))
			{
				return false;
			}
			if (monitortimestart == null)
			{
				if (monitorListEntry2.monitortimestart != null)
				{
					return false;
				}
			}
			else if (!monitortimestart.equals(monitorListEntry2.monitortimestart))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(314)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Lists the fields in declaration order, which differs from the alphabetical order
			// used by equals and hashCode. Null fields print as the text null.
			return new StringBuilder().append("MonitorListEntry [id=").append(id).append(", cdrId=").append(cdrId).append(
				", callercallerid=").append(callercallerid).
				append(", calledcallerid=").append(calledcallerid).
				append(", callbacknumber=").append(callbacknumber).
				append(", file=").append(file).append(", monitortimestart=").append((object)monitortimestart).append(
					", monitortimeend=").append((object)monitortimeend).append(", duration=").append(duration).
				append(
					"]").toString();
		}

		// Lets a MonitorListEntry be used where the Serializable struct is expected, by storing
		// the instance in the returned value.
		[HideFromJava]
		public static implicit operator Serializable(MonitorListEntry monitorListEntry)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = monitorListEntry;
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

		// Deserialization constructor. It must read back what GetObjectData wrote, which is why
		// both call the same Serialization helper.
		[HideFromJava]
		protected MonitorListEntry([In] SerializationInfo A_1, [In] StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
