/*
 * Lists the eight monitor list entry fields by which a monitor list is ordered, as a Java-style
 * enum built on IKVM's java.lang.Enum. The static constructor creates each constant with a
 * lower-case name and an ordinal from 0 to 7, then stores them in a private array indexed by
 * ordinal. values() returns a copy of that array, and valueOf resolves a name to its instance
 * through java.lang.Enum. The constant names, the property names and the __Enum member names are
 * the same lower-case strings, so name() on a constant yields text such as "monitortimestart".
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The fields of a monitor list entry by which a monitor list is ordered.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/MonitorListEntryProperties;>;")]
	[global::System.Serializable()]
	public sealed class MonitorListEntryProperties : global::java.lang.Enum
	{
		/// <summary>
		/// id, ordinal 0. It is assigned once in the static constructor and returned by the id
		/// property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties idConstant;
		
		/// <summary>
		/// callercallerid, ordinal 1. Its name string is the same as the field stem and the
		/// property name.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties callercalleridConstant;
		
		/// <summary>
		/// calledcallerid, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties calledcalleridConstant;
		
		/// <summary>
		/// callbacknumber, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties callbacknumberConstant;
		
		/// <summary>
		/// file, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties fileConstant;
		
		/// <summary>
		/// monitortimestart, ordinal 5, which comes before monitortimeend in ordinal order.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties monitortimestartConstant;
		
		/// <summary>
		/// monitortimeend, ordinal 6.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties monitortimeendConstant;
		
		/// <summary>
		/// duration, ordinal 7, the highest ordinal of this type.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties durationConstant;
		
		/// <summary>
		/// Holds the constants in ordinal order: valuesArray[0] is id, valuesArray[4] is file and
		/// valuesArray[7] is duration. It is private, so only copies reach callers.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties[] valuesArray;
		
		/// <summary>
		/// The constructor is private, so the eight constants are the only instances.
		/// java.lang.Enum's compareTo compares the ordinals stored here, which places id before
		/// duration.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private MonitorListEntryProperties(string name, int ordinal) : 
				base(name, ordinal)
		{
			// This call references the new instance so that it stays reachable until the
			// constructor body ends. It alters nothing.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new array of length 8 on each call, in ordinal order.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties[] values()
		{
			// Clone copies only the array. Changing the returned array does not affect valuesArray
			// or later calls, while the elements stay the shared instances.
			return (global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties[])global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties valueOf(string name)
		{
			// The lookup goes through java.lang.Enum.valueOf with this class's Class object, and
			// the match is exact and case-sensitive. Because the names are lower case, "duration"
			// returns the ordinal 7 instance, while "DURATION" or an unknown name throws
			// IllegalArgumentException. A null name throws NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties>.Value, name);
		}
		
		/// <summary>
		/// Runs once before the first use of any static member, so every property and method below
		/// finds the constants already built.
		/// </summary>
		static MonitorListEntryProperties()
		{
			// The name strings are lower case, unlike the upper-case names of the other enums
			// here. valueOf and name() both use them exactly as written.
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.idConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("id", 0);
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.callercalleridConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("callercallerid", 1);
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.calledcalleridConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("calledcallerid", 2);
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.callbacknumberConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("callbacknumber", 3);
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.fileConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("file", 4);
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.monitortimestartConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("monitortimestart", 5);
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.monitortimeendConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("monitortimeend", 6);
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.durationConstant = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties("duration", 7);
			// The array is filled after all eight assignments, so no slot is null, and its order
			// repeats the ordinals 0 to 7.
			global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties[] {
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.idConstant, 
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.callercalleridConstant, 
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.calledcalleridConstant, 
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.callbacknumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.fileConstant, 
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.monitortimestartConstant, 
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.monitortimeendConstant, 
					global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.durationConstant
				};
		}
		
		/// <summary>
		/// Returns the same id instance on every call, so references can be compared directly.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties id
		{
			// HideFromJava keeps this getter out of the Java view of the class. .NET callers use
			// the property.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.idConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 1 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties callercallerid
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.callercalleridConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 2 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties calledcallerid
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.calledcalleridConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 3 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties callbacknumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.callbacknumberConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 4 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties file
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.fileConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 5 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties monitortimestart
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.monitortimestartConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 6 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties monitortimeend
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.monitortimeendConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 7 instance, the last field in the list.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties duration
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties.durationConstant;
			}
		}
		
		/// <summary>
		/// A plain C# mirror hidden from Java. Its members take the default values 0 to 7 in
		/// declaration order, so each equals the ordinal of the same-named constant. For example,
		/// (int)__Enum.file is 4, the same as file.ordinal().
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// id is first, with value 0, matching its ordinal.
			/// </summary>
			id, 
			callercallerid, 
			calledcallerid, 
			callbacknumber, 
			file, 
			/// <summary>
			/// monitortimestart and monitortimeend take 5 and 6 here, in line with the constants
			/// above.
			/// </summary>
			monitortimestart, 
			monitortimeend, 
			/// <summary>
			/// duration closes the list with value 7. A field appended after it would take 8 and
			/// shift no existing value.
			/// </summary>
			duration
		}
	}
}
