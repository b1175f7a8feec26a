/*
 * Models three softphone NAT choices, DEFAULT, YES and NO, as a java.lang.Enum type in which each
 * constant also carries a string value. The static constructor builds the constants in ordinal
 * order, each with its string, and stores them in a private array. getValue() returns a constant's
 * string, values() returns a copy of the array and valueOf() resolves a constant by its Java name.
 * Static properties expose the constants to .NET callers, and a nested .NET enum repeats their
 * names and order.
 */
using System;


namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The class is sealed and its constructor is private, so the static constructor is the only
	/// place instances are made, and there are exactly three.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/SoftPhoneNatType;>;")]
	[global::System.Serializable()]
	public sealed class SoftPhoneNatType : global::java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType defaultConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType yesConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType noConstant;
		
		/// <summary>
		/// String paired with the constant when it is built. It is marked final in the Java view,
		/// is assigned only in the constructor and is read only by getValue().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Private)]
		private string value;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType[] valuesArray;
		
		/// <summary>
		/// Hands the name and ordinal to java.lang.Enum and keeps the string. The Java name and the
		/// stored value differ in case; for example, YES is built as ("YES", 1, "yes").
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 156, 106, 103
		})]
		private SoftPhoneNatType(string name, int ordinal, string value) : 
				base(name, ordinal)
		{
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a shallow clone of the three-element array on each call, so changes to the
		/// result leave the private array and the constant order unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType[])global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.valuesArray.Clone();
		}
		
		/// <summary>
		/// Matches on the Java constant name, not on the stored string. valueOf("YES") returns YES,
		/// while valueOf("yes") throws IllegalArgumentException, and a null name throws
		/// NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType>.Value, name);
		}
		
		/// <summary>
		/// Returns the string given at construction, for example "no" for NO. This is separate from
		/// name(), which returns "NO" for the same constant.
		/// </summary>
		public string getValue()
		{
			return this.value;
		}
		
		/// <summary>
		/// Runs once, before the first use of any static member. The order of creation sets the
		/// ordinals DEFAULT=0, YES=1 and NO=2 and fills the array in that same order.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 147, 149, 149, 245, 58
		})]
		static SoftPhoneNatType()
		{
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.defaultConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType("DEFAULT", 0, "");
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.yesConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType("YES", 1, "yes");
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.noConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType("NO", 2, "no");
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType[] {
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.defaultConstant, 
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.yesConstant, 
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.noConstant
				};
		}
		
		/// <summary>
		/// Returns the instance stored by the static constructor. The getter is hidden from Java,
		/// which reads the constant field directly; YES and NO follow the same pattern.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType DEFAULT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.defaultConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType YES
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.yesConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType NO
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.noConstant;
			}
		}
		
		/// <summary>
		/// .NET mirror hidden from Java. Its implicit values DEFAULT=0, YES=1 and NO=2 match the
		/// ordinals, but it carries none of the string values that getValue() returns.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			
			DEFAULT, 
			
			YES, 
			
			NO
		}
	}
}
