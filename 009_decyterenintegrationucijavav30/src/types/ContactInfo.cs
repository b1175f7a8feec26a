/*
 * Holds a person's contact details as sixteen string fields in a mutable value object marked for
 * RPC transport and for Java and .NET serialization. The public constructor sets every field to
 * "", so a new instance has no nulls until a setter stores one. Plain getters and setters read and
 * write single fields. toString, hashCode and equals each cover all sixteen fields with the same
 * null handling, so instances with equal text behave as one key in hash-based collections.
 * Serialization in both directions is delegated to ikvm.internal.Serialization.
 */
using System;
using de;
using de.cyteren;
using de.cyteren.com;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using ikvm.lang;
using java;
using java.io;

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
	public class ContactInfo : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{

		// Java serialization checks this value against the one in a stream, so changing it makes
		// previously written data unreadable.
		private const long serialVersionUID = (long)1L;

		// Every field is a private string with an RpcValue annotation and no minVersion.
		// Subclasses can reach the values only through the accessors.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string firstName;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string familyName;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string company;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string jobTitle;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string internalPhone;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string phone;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string mobilePhone;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string homePhone;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string phone2;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string fax;

		// Read and written through getEmail and setEmail, whose casing differs from the field
		// name. toString labels it "eMail=".
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string eMail;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string jabberId;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string street;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string postCode;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string city;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string country;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			158,
			232,
			69,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203,
			203
		})]
		public ContactInfo()
		{
			// Sets all sixteen fields to "". A new ContactInfo equals any other new one, and a
			// null later stored through a setter counts as different from "".
			this.firstName = "";
			this.familyName = "";
			this.company = "";
			this.jobTitle = "";
			this.internalPhone = "";
			this.phone = "";
			this.mobilePhone = "";
			this.homePhone = "";
			this.phone2 = "";
			this.fax = "";
			this.eMail = "";
			this.jabberId = "";
			this.street = "";
			this.postCode = "";
			this.city = "";
			this.country = "";
		}

		// Each accessor from here on reads or writes one field directly with no validation. Null
		// is accepted and stored as given.
		public virtual string getFirstName()
		{
			return this.firstName;
		}

		public virtual void setFirstName(string firstName)
		{
			this.firstName = firstName;
		}

		public virtual string getFamilyName()
		{
			return this.familyName;
		}

		public virtual void setFamilyName(string familyName)
		{
			this.familyName = familyName;
		}

		public virtual string getCompany()
		{
			return this.company;
		}

		public virtual void setCompany(string company)
		{
			this.company = company;
		}

		public virtual string getJobTitle()
		{
			return this.jobTitle;
		}

		public virtual void setJobTitle(string jobTitle)
		{
			this.jobTitle = jobTitle;
		}

		public virtual string getMobilePhone()
		{
			return this.mobilePhone;
		}

		public virtual void setMobilePhone(string mobilePhone)
		{
			this.mobilePhone = mobilePhone;
		}

		public virtual string getHomePhone()
		{
			return this.homePhone;
		}

		public virtual void setHomePhone(string homePhone)
		{
			this.homePhone = homePhone;
		}

		// Reads and writes the eMail field despite the different capitalisation.
		public virtual string getEmail()
		{
			return this.eMail;
		}

		public virtual void setEmail(string eMail)
		{
			this.eMail = eMail;
		}

		public virtual string getJabberId()
		{
			return this.jabberId;
		}

		public virtual void setJabberId(string jabberId)
		{
			this.jabberId = jabberId;
		}

		public virtual string getStreet()
		{
			return this.street;
		}

		public virtual void setStreet(string street)
		{
			this.street = street;
		}

		public virtual string getPostCode()
		{
			return this.postCode;
		}

		public virtual void setPostCode(string postCode)
		{
			this.postCode = postCode;
		}

		public virtual string getCity()
		{
			return this.city;
		}

		public virtual void setCity(string city)
		{
			this.city = city;
		}

		public virtual string getCountry()
		{
			return this.country;
		}

		public virtual void setCountry(string country)
		{
			this.country = country;
		}

		public virtual string getInternalPhone()
		{
			return this.internalPhone;
		}

		public virtual void setInternalPhone(string internalPhone)
		{
			this.internalPhone = internalPhone;
		}

		public virtual string getPhone()
		{
			return this.phone;
		}

		public virtual void setPhone(string phone)
		{
			this.phone = phone;
		}

		public virtual string getPhone2()
		{
			return this.phone2;
		}

		public virtual void setPhone2(string phone2)
		{
			this.phone2 = phone2;
		}

		public virtual string getFax()
		{
			return this.fax;
		}

		public virtual void setFax(string fax)
		{
			this.fax = fax;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(247)]
		public override string toString()
		{
			// Appends the fields in declaration order, with null fields shown as "null" per
			// StringBuilder.append. This order differs from the alphabetical order used by
			// hashCode and equals.
			return new global::java.lang.StringBuilder().append("ContactInfo [firstName=").append(this.firstName).append(", familyName=").append(this.familyName).append(", company=").append(this.company).append(", jobTitle=").append(this.jobTitle).append(", internalPhone=").append(this.internalPhone).append(", phone=").append(this.phone).append(", mobilePhone=").append(this.mobilePhone).append(", homePhone=").append(this.homePhone).append(", phone2=").append(this.phone2).append(", fax=").append(this.fax).append(", eMail=").append(this.eMail).append(", jabberId=").append(this.jabberId).append(", street=").append(this.street).append(", postCode=").append(this.postCode).append(", city=").append(this.city).append(", country=").append(this.country).append("]").toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			143,
			99,
			98,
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
			124,
			124,
			124,
			124,
			124,
			124
		})]
		public override int hashCode()
		{
			// Starts at 1 and folds in each field, in alphabetical order of field name, as n = 31
			// * n + String hash, with 0 for null and int overflow wrapping. For example, city =
			// "A" (hash 65) gives n = 31 + 65 = 96 after the first step. Reordering these lines
			// changes every hash value.
			int n = 1;
			n = 31 * n + ((this.city != null) ? global::java.lang.String.instancehelper_hashCode(this.city) : 0);
			n = 31 * n + ((this.company != null) ? global::java.lang.String.instancehelper_hashCode(this.company) : 0);
			n = 31 * n + ((this.country != null) ? global::java.lang.String.instancehelper_hashCode(this.country) : 0);
			n = 31 * n + ((this.eMail != null) ? global::java.lang.String.instancehelper_hashCode(this.eMail) : 0);
			n = 31 * n + ((this.familyName != null) ? global::java.lang.String.instancehelper_hashCode(this.familyName) : 0);
			n = 31 * n + ((this.fax != null) ? global::java.lang.String.instancehelper_hashCode(this.fax) : 0);
			n = 31 * n + ((this.firstName != null) ? global::java.lang.String.instancehelper_hashCode(this.firstName) : 0);
			n = 31 * n + ((this.homePhone != null) ? global::java.lang.String.instancehelper_hashCode(this.homePhone) : 0);
			n = 31 * n + ((this.internalPhone != null) ? global::java.lang.String.instancehelper_hashCode(this.internalPhone) : 0);
			n = 31 * n + ((this.jabberId != null) ? global::java.lang.String.instancehelper_hashCode(this.jabberId) : 0);
			n = 31 * n + ((this.jobTitle != null) ? global::java.lang.String.instancehelper_hashCode(this.jobTitle) : 0);
			n = 31 * n + ((this.mobilePhone != null) ? global::java.lang.String.instancehelper_hashCode(this.mobilePhone) : 0);
			n = 31 * n + ((this.phone != null) ? global::java.lang.String.instancehelper_hashCode(this.phone) : 0);
			n = 31 * n + ((this.phone2 != null) ? global::java.lang.String.instancehelper_hashCode(this.phone2) : 0);
			n = 31 * n + ((this.postCode != null) ? global::java.lang.String.instancehelper_hashCode(this.postCode) : 0);
			n = 31 * n + ((this.street != null) ? global::java.lang.String.instancehelper_hashCode(this.street) : 0);
			// Equal objects get equal results because equals compares exactly these sixteen fields
			// with the same null rule.
			return n;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			167,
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
			117
		})]
		public override bool equals(object obj)
		{
			bool result;

			// Checks run in this order: same reference returns true, null returns false, then a
			// different runtime type returns false. Because GetType must match exactly, a subclass
			// instance never equals a ContactInfo.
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
			// The cast cannot fail because the exact runtime types were just matched.
			ContactInfo contactInfo = (ContactInfo)obj;

			// Each field follows the same pattern. If both are null it matches, if only one is
			// null it fails, and otherwise the strings are compared by content and
			// case-sensitively, so "" and null differ.
			if (this.city == null)
			{
				if (contactInfo.city != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.city, contactInfo.city))
				{
					result = false;
					return result;
				}
			}
			if (this.company == null)
			{
				if (contactInfo.company != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.company, contactInfo.company))
				{
					result = false;
					return result;
				}
			}
			if (this.country == null)
			{
				if (contactInfo.country != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.country, contactInfo.country))
				{
					result = false;
					return result;
				}
			}
			if (this.eMail == null)
			{
				if (contactInfo.eMail != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.eMail, contactInfo.eMail))
				{
					result = false;
					return result;
				}
			}
			if (this.familyName == null)
			{
				if (contactInfo.familyName != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.familyName, contactInfo.familyName))
				{
					result = false;
					return result;
				}
			}
			if (this.fax == null)
			{
				if (contactInfo.fax != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.fax, contactInfo.fax))
				{
					result = false;
					return result;
				}
			}
			if (this.firstName == null)
			{
				if (contactInfo.firstName != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.firstName, contactInfo.firstName))
				{
					result = false;
					return result;
				}
			}
			if (this.homePhone == null)
			{
				if (contactInfo.homePhone != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.homePhone, contactInfo.homePhone))
				{
					result = false;
					return result;
				}
			}
			if (this.internalPhone == null)
			{
				if (contactInfo.internalPhone != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.internalPhone, contactInfo.internalPhone))
				{
					result = false;
					return result;
				}
			}
			if (this.jabberId == null)
			{
				if (contactInfo.jabberId != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.jabberId, contactInfo.jabberId))
				{
					result = false;
					return result;
				}
			}
			if (this.jobTitle == null)
			{
				if (contactInfo.jobTitle != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.jobTitle, contactInfo.jobTitle))
				{
					result = false;
					return result;
				}
			}
			if (this.mobilePhone == null)
			{
				if (contactInfo.mobilePhone != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.mobilePhone, contactInfo.mobilePhone))
				{
					result = false;
					return result;
				}
			}
			if (this.phone == null)
			{
				if (contactInfo.phone != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.phone, contactInfo.phone))
				{
					result = false;
					return result;
				}
			}
			if (this.phone2 == null)
			{
				if (contactInfo.phone2 != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.phone2, contactInfo.phone2))
				{
					result = false;
					return result;
				}
			}
			if (this.postCode == null)
			{
				if (contactInfo.postCode != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.postCode, contactInfo.postCode))
				{
					result = false;
					return result;
				}
			}
			if (this.street == null)
			{
				if (contactInfo.street != null)
				{
					result = false;
					return result;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.street, contactInfo.street))
				{
					result = false;
					return result;
				}
			}
			// Reached only when all sixteen fields matched. The first mismatch above returns false
			// without checking the remaining fields.
			result = true;
			return result;
		}

		// Wraps the reference in the java.io.Serializable value type so the object can be passed
		// where that Java interface type is expected.
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(ContactInfo o)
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

		// Does not chain to the public constructor, so the "" defaults are not applied here. Every
		// field value comes from readObject.
		[global::IKVM.Attributes.HideFromJava]
		protected ContactInfo(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
