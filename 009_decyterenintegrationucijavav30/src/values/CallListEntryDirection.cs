/*
 * Models the call list direction as a Java-style enum class with exactly three instances, INBOUND,
 * OUTBOUND and BOTH. The static constructor creates them once and stores them in internal fields,
 * which the public static properties return. values() copies the ordinal-ordered array, and
 * valueOf resolves an exact name through java.lang.Enum. Nothing here relates BOTH to the other
 * two: it is a third, separate instance with ordinal 2, and expanding it into inbound plus
 * outbound is not done in this class.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Direction filter of a call list request; BOTH takes inbound and outbound calls.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallListEntryDirection;>;")]
	[global::System.Serializable()]
	public sealed class CallListEntryDirection : global::java.lang.Enum
	{
		/// <summary>
		/// Each of the three backing fields is written once, in the static constructor, and read
		/// only by the matching property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection inboundConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection outboundConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection bothConstant;
		
		/// <summary>
		/// Holds the constants at index 0 INBOUND, 1 OUTBOUND, 2 BOTH, the same order as their
		/// ordinals.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection[] valuesArray;
		
		/// <summary>
		/// Private, so the three instances made in the static constructor are the only ones.
		/// java.lang.Enum keeps the name and ordinal for name(), ordinal() and ordering.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private CallListEntryDirection(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection[] values()
		{
			// A fresh copy on each call: a caller that sorts or overwrites the returned array
			// cannot change what the next caller sees.
			return (global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection[])global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection valueOf(string name)
		{
			// valueOf("BOTH") returns the BOTH instance with ordinal 2. A lower-case or unknown
			// name raises IllegalArgumentException, and null raises NullPointerException, as
			// java.lang.Enum.valueOf does.
			return (global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection>.Value, name);
		}
		
		static CallListEntryDirection()
		{
			// The ordinal numbers passed here are the only source of ordinal(). Changing or
			// reordering them also changes compareTo results and must be matched in valuesArray
			// and __Enum.
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.inboundConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection("INBOUND", 0);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.outboundConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection("OUTBOUND", 1);
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.bothConstant = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection("BOTH", 2);
			// Built after all three constants exist; if built first, it would capture null
			// entries.
			global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection[] {
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.inboundConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.outboundConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.bothConstant
				};
		}
		
		/// <summary>
		/// The getter hands out the single shared instance, so callers may compare by reference.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection INBOUND
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.inboundConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection OUTBOUND
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.outboundConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection BOTH
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection.bothConstant;
			}
		}
		
		/// <summary>
		/// Declaration order gives INBOUND 0, OUTBOUND 1 and BOTH 2, matching the ordinals set in
		/// the static constructor, so (int)__Enum.BOTH equals BOTH.ordinal().
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			INBOUND, 
			OUTBOUND, 
			BOTH
		}
	}
}
