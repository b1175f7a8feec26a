/*
 * Defines a Java-style enum with two sort directions, ASCENDING at ordinal 0 and DESCENDING at
 * ordinal 1, that both Java and .NET code can use through IKVM. The static constructor creates
 * both singletons first and then the array that values() copies. valueOf looks a name up through
 * java.lang.Enum. The properties hand .NET callers the same instances, and the nested __Enum
 * mirrors the names as a plain .NET enum.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Sort direction of a list request.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/OrderDirection;>;")]
	[global::System.Serializable()]
	public sealed class OrderDirection : global::java.lang.Enum
	{
		/// <summary>
		/// Singleton for ASCENDING. The Modifiers attribute shows it to Java as a public static
		/// final enum field, although C# sees it as internal.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.OrderDirection ascendingConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.OrderDirection descendingConstant;
		
		/// <summary>
		/// Holds every constant in ordinal order. It is private so that values() can hand out
		/// copies while this array stays unchanged.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.OrderDirection[] valuesArray;
		
		/// <summary>
		/// Private, so no constants exist beyond those the static constructor creates. The name and
		/// ordinal go to java.lang.Enum, which returns them from name() and ordinal().
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private OrderDirection(string name, int ordinal) : 
				base(name, ordinal)
		{
			// Only keeps this reference reachable up to this point; it changes no state.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.OrderDirection[] values()
		{
			// Clone gives each caller a new array that holds the same two instances. Writing into
			// the result leaves valuesArray and later calls untouched, and values()[1] is
			// DESCENDING.
			return (global::de.cyteren.integration.uci.java.v30.values.OrderDirection[])global::de.cyteren.integration.uci.java.v30.values.OrderDirection.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.OrderDirection valueOf(string name)
		{
			// Matching is exact against the strings set in the static constructor. "DESCENDING"
			// returns DESCENDING, while "descending" makes java.lang.Enum.valueOf throw
			// IllegalArgumentException.
			return (global::de.cyteren.integration.uci.java.v30.values.OrderDirection)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.OrderDirection>.Value, name);
		}
		
		static OrderDirection()
		{
			// Both constants must exist before valuesArray is built from them, or the array would
			// hold nulls.
			global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ascendingConstant = new global::de.cyteren.integration.uci.java.v30.values.OrderDirection("ASCENDING", 0);
			global::de.cyteren.integration.uci.java.v30.values.OrderDirection.descendingConstant = new global::de.cyteren.integration.uci.java.v30.values.OrderDirection("DESCENDING", 1);
			// Each array index equals the ordinal of its constant: ascending at 0 and descending
			// at 1.
			global::de.cyteren.integration.uci.java.v30.values.OrderDirection.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.OrderDirection[] {
					global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ascendingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.OrderDirection.descendingConstant
				};
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.OrderDirection ASCENDING
		{
			// Hidden from Java, which reads the field directly. .NET code gets the same singleton
			// through this getter, so it can compare by reference.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.OrderDirection.ascendingConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.OrderDirection DESCENDING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.OrderDirection.descendingConstant;
			}
		}
		
		/// <summary>
		/// Plain .NET enum whose default values 0 and 1 match the ordinals only while its members
		/// keep the order used in the static constructor.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			ASCENDING, 
			DESCENDING
		}
	}
}
