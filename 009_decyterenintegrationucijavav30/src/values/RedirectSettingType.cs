/*
 * Defines a Java-style enum of three redirect settings, ALWAYS, BUSY and TIMEOUT, built on
 * java.lang.Enum through IKVM so the same type can be used from Java and .NET code. The static
 * constructor creates each constant once, with its name and ordinal, and then stores them in a
 * private array. values() hands out copies of that array and valueOf() looks a constant up by
 * name. The public properties give C# callers the stored instances, and a nested plain .NET enum
 * repeats the constant names in the same order.
 */
using System;


namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The class is sealed and its only constructor is private, so the three instances made in the
	/// static constructor are the only ones this code creates, and constants can be compared by
	/// reference.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/RedirectSettingType;>;")]
	[global::System.Serializable()]
	public sealed class RedirectSettingType : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the ALWAYS instance. It is internal in C#, while the Modifiers attribute presents
		/// it to Java as a public static final enum constant; C# callers reach it through the
		/// ALWAYS property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType alwaysConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType busyConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType timeoutConstant;
		
		/// <summary>
		/// Backing array in ordinal order ALWAYS, BUSY, TIMEOUT, so the index of each constant
		/// equals the ordinal passed to its constructor.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[] valuesArray;
		
		/// <summary>
		/// Passes the name and ordinal to java.lang.Enum, which keeps them for name(), ordinal(),
		/// toString() and compareTo(). For example, BUSY is built with ordinal 1, so it sorts after
		/// ALWAYS (0) and before TIMEOUT (2).
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.LineNumberTable(25)]
		private RedirectSettingType(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a fresh clone on every call, so writing into the result, for example setting
		/// element 0 to null, leaves the private array unchanged. The clone is shallow: its
		/// elements are the shared constant instances.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[])global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.valuesArray.Clone();
		}
		
		/// <summary>
		/// Delegates to java.lang.Enum.valueOf with this type's class literal, and the match on the
		/// constant name is exact and case-sensitive. "BUSY" returns the BUSY instance, "busy"
		/// throws IllegalArgumentException and a null name throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType>.Value, name);
		}
		
		/// <summary>
		/// The runtime runs this once, before any static member is first used. It creates the
		/// constants in ordinal order and only then builds the array from them, so the array never
		/// holds null entries.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 170, 176, 240, 70, 240, 52
		})]
		static RedirectSettingType()
		{
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.alwaysConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType("ALWAYS", 0);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.busyConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType("BUSY", 1);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.timeoutConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType("TIMEOUT", 2);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType[] {
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.alwaysConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.busyConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.timeoutConstant
				};
		}
		
		/// <summary>
		/// Returns the shared ALWAYS instance set by the static constructor. The getter is hidden
		/// from Java, which uses the constant field directly; BUSY and TIMEOUT below follow the
		/// same pattern.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType ALWAYS
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.alwaysConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType BUSY
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.busyConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType TIMEOUT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingType.timeoutConstant;
			}
		}
		
		/// <summary>
		/// Plain .NET counterpart, hidden from Java. C# numbers its members from 0, so ALWAYS=0,
		/// BUSY=1 and TIMEOUT=2 match the ordinals given in the static constructor. Reordering
		/// either list without the other breaks that match.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			
			ALWAYS, 
			
			BUSY, 
			
			TIMEOUT
		}
	}
}
