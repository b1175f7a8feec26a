/*
 * Defines two ordering constants, ASCENDING with ordinal 0 and DESCENDING with ordinal 1, on
 * java.lang.Enum, with no data beyond name and ordinal. The static constructor builds both
 * instances and a private array in that order. values() hands out copies of that array, and
 * valueOf resolves names through java.lang.Enum. RedirectSettingProperties reads ascendingConstant
 * directly in its own static constructor, so touching that field runs this class's static
 * constructor first.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v22.values
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v22/values/OrderDirection;>;")]
    public sealed class OrderDirection : global::java.lang.Enum
    {
		
		#pragma warning disable 109
		/// <summary>
		/// Java sees this as a public static final enum constant through the Modifiers attribute,
		/// while the getter itself is hidden from Java.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.OrderDirection ASCENDING
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return ascendingConstant;
			}
		}
		#pragma warning restore 109
		
        /// <summary>
        /// Read directly by the static constructor of RedirectSettingProperties as the default
        /// direction for every one of its ten constants. Renaming or removing this field breaks
        /// that type.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.OrderDirection ascendingConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.OrderDirection DESCENDING
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return descendingConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.OrderDirection descendingConstant;
		
        /// <summary>
        /// Holds both constants in ordinal order. values() only hands out clones of it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v22.values.OrderDirection[] allConstants;
		
		/// <summary>
		/// Empty on purpose: any call makes the runtime run the static constructor first, so both
		/// constants exist afterwards.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
        /// <summary>
        /// Private, so no instances beyond the two built in the static constructor can exist. It
        /// stores only the name and ordinal in java.lang.Enum.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.LineNumberTable(25)]
        private OrderDirection(global::System.String constantName, int ordinal)
            : base(constantName, ordinal)
        {
            System.GC.KeepAlive(this);
        }
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v22.values.OrderDirection[] values()
		{
			// A new array of length 2 on each call. Changing it does not affect allConstants or
			// later calls.
			return (global::de.cyteren.integration.uci.java.v22.values.OrderDirection[])(allConstants.Clone());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v22.values.OrderDirection valueOf(global::System.String name)
		{
			// "ASCENDING" returns ascendingConstant, but "ascending" or any other unmatched string
			// makes java.lang.Enum.valueOf throw.
			return (global::de.cyteren.integration.uci.java.v22.values.OrderDirection)(global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v22.values.OrderDirection>.Value, name));
		}
		
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 176, 240, 58 })]
        static OrderDirection()
        {
            // ASCENDING must be created before DESCENDING so that ordinals 0 and 1 and the array
            // order below agree with the __Enum values.
            ascendingConstant = new global::de.cyteren.integration.uci.java.v22.values.OrderDirection("ASCENDING", 0);
            descendingConstant = new global::de.cyteren.integration.uci.java.v22.values.OrderDirection("DESCENDING", 1);
            allConstants = new global::de.cyteren.integration.uci.java.v22.values.OrderDirection[]{
                ascendingConstant, 
                descendingConstant
            };
        }
		
		#pragma warning disable 1591
		
		/// <summary>
		/// Plain integer view of the ordinals, hidden from Java. Keep each value equal to the
		/// ordinal passed in the static constructor.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			@ASCENDING = 0,
			@DESCENDING = 1,
		}
		
		#pragma warning restore 1591
    }
}
