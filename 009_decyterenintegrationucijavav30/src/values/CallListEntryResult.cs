/*
 * Defines three constants as a subclass of java.lang.Enum, created once by the static constructor
 * with the names ANSWERED, MISSED and BOTH and the ordinals 0 to 2. values() copies a private
 * array, valueOf() finds a constant by its exact upper-case name, and each property returns the
 * single shared instance, so constants can be compared by reference.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Result filter of a call list request; BOTH takes answered and missed calls.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallListEntryResult;>;")]
	[global::System.Serializable()]
	public sealed class CallListEntryResult : global::java.lang.Enum
	{
		/// <summary>
		/// Ordinal 0. It is set once in the static constructor and returned by ANSWERED.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult answeredConstant;
		
		/// <summary>
		/// Ordinal 1, returned by MISSED.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult missedConstant;
		
		/// <summary>
		/// Ordinal 2, returned by BOTH. Comparing by ordinal places it after both single results.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult bothConstant;
		
		/// <summary>
		/// The three constants in ordinal order; values() only copies this array and never returns
		/// it directly.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult[] valuesArray;
		
		/// <summary>
		/// Private, so only the static constructor creates instances; java.lang.Enum keeps the name
		/// and ordinal passed in.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private CallListEntryResult(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new shallow copy of length 3 on each call, with index equal to ordinal, so
		/// changing the result does not affect later calls.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult[])global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.valuesArray.Clone();
		}
		
		/// <summary>
		/// Case-sensitive lookup: valueOf("MISSED") returns the MISSED constant, while "missed"
		/// throws IllegalArgumentException and null throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult>.Value, name);
		}
		
		/// <summary>
		/// Creates the constants before the array that lists them, so the array never holds null
		/// entries.
		/// </summary>
		static CallListEntryResult()
		{
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.answeredConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult("ANSWERED", 0);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.missedConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult("MISSED", 1);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.bothConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult("BOTH", 2);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult[] {
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.answeredConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.missedConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.bothConstant
				};
		}
		
		/// <summary>
		/// Each property returns the instance in its field. HideFromJava keeps the getter out of
		/// the Java view, while the Modifiers attribute presents the member to Java code as a
		/// public static final enum constant.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult ANSWERED
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.answeredConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult MISSED
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.missedConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult BOTH
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult.bothConstant;
			}
		}
		
		/// <summary>
		/// Repeats the constants in the same order, so __Enum.BOTH is 2, like BOTH.ordinal().
		/// Change this list together with the static constructor.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			ANSWERED, 
			MISSED, 
			BOTH
		}
	}
}
