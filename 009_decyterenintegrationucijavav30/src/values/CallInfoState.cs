/*
 * Models the call state as a Java-style enum class with exactly three instances. They are built
 * once in the static constructor and kept in internal static fields. The public static properties
 * hand out those instances, values() returns a fresh copy of the ordinal-ordered array, and
 * valueOf looks a constant up by its exact name through java.lang.Enum. The nested __Enum lists
 * the same names in the same order, so its numeric values equal the ordinals.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// State of a call shown in a call info: ringing, active or on hold. The back end maps it by
	/// ordinal.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallInfoState;>;")]
	[global::System.Serializable()]
	public sealed class CallInfoState : global::java.lang.Enum
	{
		/// <summary>
		/// Backing fields for the three constants; each is assigned exactly once, in the static
		/// constructor.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallInfoState ringingConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallInfoState activeConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallInfoState onHoldConstant;
		
		/// <summary>
		/// Constants in ordinal order: index 0 RINGING, 1 ACTIVE, 2 ON_HOLD. It is private, so no
		/// caller can reorder or overwrite it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallInfoState[] valuesArray;
		
		/// <summary>
		/// Private, so the static constructor makes the only instances. Name and ordinal go to
		/// java.lang.Enum, which serves name(), ordinal() and compareTo from them.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private CallInfoState(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallInfoState[] values()
		{
			// Clones, so each caller gets its own array: writing into the result leaves the shared
			// array and later values() calls unchanged.
			return (global::de.cyteren.integration.uci.java.v30.values.CallInfoState[])global::de.cyteren.integration.uci.java.v30.values.CallInfoState.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallInfoState valueOf(string name)
		{
			// Matches the exact, case-sensitive name. "ACTIVE" gives the ACTIVE instance, while
			// "active" or an unknown name raises IllegalArgumentException and null raises
			// NullPointerException, as java.lang.Enum.valueOf does.
			return (global::de.cyteren.integration.uci.java.v30.values.CallInfoState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CallInfoState>.Value, name);
		}
		
		static CallInfoState()
		{
			// The ordinals 0, 1 and 2 are given here by hand and must stay in step with the
			// valuesArray order and with the __Enum members.
			global::de.cyteren.integration.uci.java.v30.values.CallInfoState.ringingConstant = new global::de.cyteren.integration.uci.java.v30.values.CallInfoState("RINGING", 0);
			global::de.cyteren.integration.uci.java.v30.values.CallInfoState.activeConstant = new global::de.cyteren.integration.uci.java.v30.values.CallInfoState("ACTIVE", 1);
			global::de.cyteren.integration.uci.java.v30.values.CallInfoState.onHoldConstant = new global::de.cyteren.integration.uci.java.v30.values.CallInfoState("ON_HOLD", 2);
			// Must follow the three assignments above, because the array reads the fields at this
			// point; moved earlier, it would hold nulls.
			global::de.cyteren.integration.uci.java.v30.values.CallInfoState.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.CallInfoState[] {
					global::de.cyteren.integration.uci.java.v30.values.CallInfoState.ringingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallInfoState.activeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallInfoState.onHoldConstant
				};
		}
		
		/// <summary>
		/// Returns the same instance on every call, so a reference comparison is enough to test for
		/// RINGING.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallInfoState RINGING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallInfoState.ringingConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallInfoState ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallInfoState.activeConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallInfoState ON_HOLD
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallInfoState.onHoldConstant;
			}
		}
		
		/// <summary>
		/// Members get 0, 1 and 2 by declaration order, so (int)__Enum.ON_HOLD is 2, equal to the
		/// ordinal of ON_HOLD. A new constant has to be added here in the same position.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			RINGING, 
			ACTIVE, 
			ON_HOLD
		}
	}
}
