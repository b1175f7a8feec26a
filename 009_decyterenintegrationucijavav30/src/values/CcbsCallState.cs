/*
 * Defines a Java-style enum with a single constant, AVAILABLE, at ordinal 0. The static
 * constructor creates that one instance and stores it both in its own field and in the array
 * behind values(). The AVAILABLE property hands out that same instance, so a reference comparison
 * is enough to test for it.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// State of a callback-on-busy call. AVAILABLE means a callback can be requested for the busy
	/// call.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CcbsCallState;>;")]
	[global::System.Serializable()]
	public sealed class CcbsCallState : global::java.lang.Enum
	{
		/// <summary>
		/// The only instance of this type. It is set once in the static constructor and read by the
		/// AVAILABLE property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState availableConstant;
		
		/// <summary>
		/// One-element array in ordinal order. It is never handed out directly, only copied by
		/// values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[] valuesArray;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private CcbsCallState(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[] values()
		{
			// Each call returns a new one-element array holding the same instance, so a caller may
			// overwrite its copy without affecting later calls.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[])global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState valueOf(string name)
		{
			// Only the exact, case-sensitive string "AVAILABLE" succeeds. "available" or any other
			// name throws IllegalArgumentException.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsCallState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CcbsCallState>.Value, name);
		}
		
		static CcbsCallState()
		{
			// The name string matches the property name because valueOf and name() both work from
			// this string. Ordinal 0 matches its position in valuesArray and in __Enum.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.availableConstant = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallState("AVAILABLE", 0);
			// Built after the constant is assigned, so the array holds the created instance rather
			// than null.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[] {
					global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.availableConstant
				};
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState AVAILABLE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				// Returns the stored instance, never a new one, so every read yields the same
				// object.
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.availableConstant;
			}
		}
		
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// Gets the value 0 implicitly, the same as the ordinal given to availableConstant.
			/// </summary>
			AVAILABLE
		}
	}
}
