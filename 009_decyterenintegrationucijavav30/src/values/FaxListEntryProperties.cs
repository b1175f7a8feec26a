/*
 * Defines a Java-style enum of eight constants, one per fax list entry field, with ordinals 0 to
 * 7. Unlike the other value enums here, each name string is written in lower camel case, exactly
 * like its property name. The static constructor creates the eight instances in order and then
 * fills the array behind values(). Each property returns one stored instance, so a field can be
 * compared by reference. valueOf maps a field name string back to its constant.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The fields of a fax list entry by which a fax list is ordered.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxListEntryProperties;>;")]
	[global::System.Serializable()]
	public sealed class FaxListEntryProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Constant at ordinal 0. Its name string is "id", the same spelling as the property, so
		/// name() returns "id".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties idConstant;
		
		/// <summary>
		/// Constant at ordinal 1, named "calledNumber".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties calledNumberConstant;
		
		/// <summary>
		/// Constant at ordinal 2, named "callerNumber". It differs from calledNumber by one letter,
		/// so a misspelt name in valueOf picks the other constant or none.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties callerNumberConstant;
		
		/// <summary>
		/// Constant at ordinal 3, named "callDescription".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties callDescriptionConstant;
		
		/// <summary>
		/// Constant at ordinal 4, named "folder". The folder values themselves live in the
		/// FaxListEntryFolder enum.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties folderConstant;
		
		/// <summary>
		/// Constant at ordinal 5, named "receptionTime".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties receptionTimeConstant;
		
		/// <summary>
		/// Constant at ordinal 6, named "partial".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties partialConstant;
		
		/// <summary>
		/// Constant at ordinal 7, named "groupId", the last of the eight.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties groupIdConstant;
		
		/// <summary>
		/// All eight constants in ordinal order, so index i holds the constant whose ordinal is i.
		/// values() only hands out copies.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties[] valuesArray;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private FaxListEntryProperties(string name, int ordinal) : 
				base(name, ordinal)
		{
			// GC.KeepAlive sets no field, so the name and ordinal given to the base are all a
			// constant carries.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties[] values()
		{
			// Returns a fresh eight-element array on each call. Writing into it leaves the stored
			// array unchanged, so values()[5] stays receptionTime.
			return (global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties[])global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties valueOf(string name)
		{
			// Compares against the lower-camel-case name strings below, case-sensitively.
			// valueOf("receptionTime") returns the receptionTime instance, while "ReceptionTime"
			// or "RECEPTION_TIME" throws IllegalArgumentException, and a null name throws
			// NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties>.Value, name);
		}
		
		static FaxListEntryProperties()
		{
			// Ordinals follow the order of these lines, from id at 0 to groupId at 7. Inserting or
			// moving a line shifts the ordinal of every constant after it, along with its position
			// in values().
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.idConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("id", 0);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.calledNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("calledNumber", 1);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.callerNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("callerNumber", 2);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.callDescriptionConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("callDescription", 3);
			// The name string must keep the exact spelling of the property. Because valueOf
			// matches on it, renaming only the property would leave lookups by "folder" working
			// while the property name no longer matches.
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.folderConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("folder", 4);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.receptionTimeConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("receptionTime", 5);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.partialConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("partial", 6);
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.groupIdConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties("groupId", 7);
			// Built only after all eight constants are assigned, so no entry is null and the order
			// equals the ordinals.
			global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties[] {
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.idConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.calledNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.callerNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.callDescriptionConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.folderConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.receptionTimeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.partialConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.groupIdConstant
				};
		}
		
		/// <summary>
		/// Returns the stored ordinal-0 instance. Like every property below, it creates nothing and
		/// returns the same object on each read.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties id
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.idConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-1 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties calledNumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.calledNumberConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-2 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties callerNumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.callerNumberConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-3 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties callDescription
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.callDescriptionConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-4 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties folder
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.folderConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-5 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties receptionTime
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.receptionTimeConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-6 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties partial
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.partialConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-7 instance, the last entry of values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties groupId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties.groupIdConstant;
			}
		}
		
		/// <summary>
		/// Hidden from the Java view. The members mirror the eight constants by position and
		/// spelling.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// Members have no explicit values and are numbered from 0, so (int)__Enum.id is 0 and
			/// (int)__Enum.groupId is 7, the same as the ordinals.
			/// </summary>
			id, 
			calledNumber, 
			callerNumber, 
			callDescription, 
			folder, 
			receptionTime, 
			partial, 
			/// <summary>
			/// This is the last member, so the count of eight must match valuesArray and the static
			/// constructor.
			/// </summary>
			groupId
		}
	}
}
