/*
 * Defines ten named constants, one for each call list entry field, as a subclass of
 * java.lang.Enum. The static constructor creates every constant with a name and an ordinal, then
 * fills a private array in that same order. values() returns copies of that array, and valueOf()
 * looks a constant up by its exact name through java.lang.Enum. Each public static property
 * returns the instance held in its matching field, so each constant is one shared object and can
 * be compared by reference. A nested .NET enum repeats the ten names in the same order.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The fields of a call list entry by which a call list is ordered.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallListEntryProperties;>;")]
	[global::System.Serializable()]
	public sealed class CallListEntryProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the id constant, ordinal 0. It is assigned once in the static constructor, and the
		/// id property returns this same instance on every call.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties idConstant;
		
		/// <summary>
		/// calledNumber constant, ordinal 1, name string "calledNumber".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties calledNumberConstant;
		
		/// <summary>
		/// callerNumber constant, ordinal 2, name string "callerNumber".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callerNumberConstant;
		
		/// <summary>
		/// callDescription constant, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callDescriptionConstant;
		
		/// <summary>
		/// startTime constant, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties startTimeConstant;
		
		/// <summary>
		/// duration constant, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties durationConstant;
		
		/// <summary>
		/// direction constant, ordinal 6.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties directionConstant;
		
		/// <summary>
		/// result constant, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties resultConstant;
		
		/// <summary>
		/// voicemailId constant, ordinal 8.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties voicemailIdConstant;
		
		/// <summary>
		/// groupId constant, ordinal 9, the last one, so values() returns ten entries.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties groupIdConstant;
		
		/// <summary>
		/// All ten constants in ordinal order, so index i holds the constant whose ordinal is i. It
		/// is never handed out directly; values() only copies it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[] valuesArray;
		
		/// <summary>
		/// Private, so the ten instances made in the static constructor are the only ones. The name
		/// and ordinal are passed to java.lang.Enum, which returns them from name() and ordinal()
		/// and bases compareTo on the ordinal.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private CallListEntryProperties(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new shallow copy of valuesArray on each call. A caller that reorders or
		/// overwrites entries in the result does not change what later callers get, although the
		/// constants themselves are shared. Index equals ordinal, so values()[4] is startTime.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[])global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.valuesArray.Clone();
		}
		
		/// <summary>
		/// Finds the constant by its exact, case-sensitive name string, using
		/// java.lang.Enum.valueOf with this type's java.lang.Class. valueOf("duration") returns the
		/// duration constant, ordinal 5. "Duration" or "DURATION" match nothing, and
		/// java.lang.Enum.valueOf throws IllegalArgumentException; a null name throws
		/// NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties>.Value, name);
		}
		
		/// <summary>
		/// Runs once, before the type is first used. The constants must exist before valuesArray is
		/// built from them, or the array would hold null entries. The ordinals 0 to 9 given here
		/// match the positions in valuesArray and in __Enum.
		/// </summary>
		static CallListEntryProperties()
		{
			// The name strings are camelCase, and name(), toString() and valueOf() all work with
			// these exact strings.
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.idConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("id", 0);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("calledNumber", 1);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("callerNumber", 2);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callDescriptionConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("callDescription", 3);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.startTimeConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("startTime", 4);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.durationConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("duration", 5);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.directionConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("direction", 6);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.resultConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("result", 7);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.voicemailIdConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("voicemailId", 8);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.groupIdConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties("groupId", 9);
			// Lists the constants in the same order as their ordinals above; values() and any
			// lookup by ordinal depend on this order.
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties[] {
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.idConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callDescriptionConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.startTimeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.durationConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.directionConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.resultConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.voicemailIdConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.groupIdConstant
				};
		}
		
		/// <summary>
		/// Public access to the id constant. The Modifiers attribute presents it to Java code as a
		/// public static final enum member, and HideFromJava on the getter keeps the accessor
		/// itself out of the Java view.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties id
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.idConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared calledNumber instance, ordinal 1.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties calledNumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.calledNumberConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared callerNumber instance, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callerNumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callerNumberConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared callDescription instance, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties callDescription
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.callDescriptionConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared startTime instance, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties startTime
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.startTimeConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared duration instance, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties duration
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.durationConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared direction instance, ordinal 6.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties direction
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.directionConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared result instance, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties result
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.resultConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared voicemailId instance, ordinal 8.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties voicemailId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.voicemailIdConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared groupId instance, ordinal 9.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties groupId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryProperties.groupIdConstant;
			}
		}
		
		/// <summary>
		/// A plain .NET enum with the same ten names in the same order, so its underlying values 0
		/// to 9 equal the ordinals; for example, __Enum.direction is 6, like direction.ordinal().
		/// Adding, removing or reordering a constant means changing this list, the static
		/// constructor and valuesArray together.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			id, 
			calledNumber, 
			callerNumber, 
			callDescription, 
			startTime, 
			duration, 
			direction, 
			result, 
			voicemailId, 
			groupId
		}
	}
}
