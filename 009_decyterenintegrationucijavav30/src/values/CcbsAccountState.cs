/*
 * Defines a Java-style enum, run on .NET through IKVM, that has no constants at all. The static
 * constructor stores an empty array, values() hands back copies of that array, and valueOf has no
 * name it can match.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// State of the callback-on-busy account of a user. The UCP server sends it with
	/// UciCcbsCallEvents; no constant is named by the clients.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CcbsAccountState;>;")]
	[global::System.Serializable()]
	public sealed class CcbsAccountState : global::java.lang.Enum
	{
		/// <summary>
		/// Holds every constant in ordinal order. The array is empty here, so values() always
		/// yields a zero-length array.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[] valuesArray;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private CcbsAccountState(string name, int ordinal) : 
				base(name, ordinal)
		{
			// GC.KeepAlive only keeps this instance reachable up to this point and sets no field,
			// so the name and ordinal passed to the base are the whole state of a constant.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[] values()
		{
			// Returns a shallow copy, so a caller that writes into the result cannot change the
			// shared array.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[])global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState valueOf(string name)
		{
			// Delegates to java.lang.Enum.valueOf, which needs an exact name match. With no
			// constants, every non-null name raises IllegalArgumentException, and a null name
			// raises NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState>.Value, name);
		}
		
		static CcbsAccountState()
		{
			global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[] {

				};
		}
		
		/// <summary>
		/// The HideFromJava attribute hides this from the Java view. It has no members, in step
		/// with the empty constant array.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{

		}
	}
}
