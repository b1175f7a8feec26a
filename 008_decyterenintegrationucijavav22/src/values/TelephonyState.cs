/*
 * Defines four constants on java.lang.Enum, UNAVAILABLE, AVAILABLE, RINGING and ACTIVE, with
 * ordinals 0 to 3 and no data besides name and ordinal. The static constructor creates them in
 * that order and stores them in a private array. values() returns a copy of that array, and
 * valueOf looks names up through java.lang.Enum. Because java.lang.Enum compares constants by
 * ordinal, the declaration order also fixes how they sort. Static properties serve .NET callers,
 * and the nested __Enum repeats the ordinals as integers.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v22.values
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v22/values/TelephonyState;>;")]
    public sealed class TelephonyState : global::java.lang.Enum
    {
		
		#pragma warning disable 109
		/// <summary>
		/// The getter is hidden from Java. Java code sees UNAVAILABLE as a public static final enum
		/// constant via the Modifiers attribute.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.TelephonyState UNAVAILABLE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return unavailableConstant;
			}
		}
		#pragma warning restore 109
		
        /// <summary>
        /// Assigned only in the static constructor, which the runtime runs before any outside read
        /// of this field.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.TelephonyState unavailableConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.TelephonyState AVAILABLE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return availableConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.TelephonyState availableConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// RINGING has ordinal 2, so compareTo places it after AVAILABLE and before ACTIVE.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.TelephonyState RINGING
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return ringingConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.TelephonyState ringingConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// ACTIVE has the highest ordinal, 3, and is the last element returned by values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.TelephonyState ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return activeConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.TelephonyState activeConstant;
		
        /// <summary>
        /// The four constants in ordinal order. It is shared by the class and only ever returned as
        /// a clone.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v22.values.TelephonyState[] allConstants;
		
		/// <summary>
		/// Empty: calling it guarantees the static constructor has run and all four constants
		/// exist.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
        /// <summary>
        /// Private, so only the four instances from the static constructor exist. Identity
        /// comparison with == therefore works for these constants.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.LineNumberTable(3)]
        private TelephonyState(global::System.String constantName, int ordinal)
            : base(constantName, ordinal)
        {
            System.GC.KeepAlive(this);
        }
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::de.cyteren.integration.uci.java.v22.values.TelephonyState[] values()
		{
			// Returns a new array of length 4 on each call. Modifying it leaves allConstants and
			// later calls unchanged.
			return (global::de.cyteren.integration.uci.java.v22.values.TelephonyState[])(allConstants.Clone());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::de.cyteren.integration.uci.java.v22.values.TelephonyState valueOf(global::System.String name)
		{
			// The name must match exactly: "RINGING" returns ringingConstant, while "Ringing",
			// null or an unknown state makes java.lang.Enum.valueOf throw.
			return (global::de.cyteren.integration.uci.java.v22.values.TelephonyState)(global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v22.values.TelephonyState>.Value, name));
		}
		
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 147, 112, 112, 112, 240, 59 })]
        static TelephonyState()
        {
            // The creation order sets ordinals 0 to 3. Inserting a new state in the middle would
            // shift every later ordinal and the __Enum values with it.
            unavailableConstant = new global::de.cyteren.integration.uci.java.v22.values.TelephonyState("UNAVAILABLE", 0);
            availableConstant = new global::de.cyteren.integration.uci.java.v22.values.TelephonyState("AVAILABLE", 1);
            ringingConstant = new global::de.cyteren.integration.uci.java.v22.values.TelephonyState("RINGING", 2);
            activeConstant = new global::de.cyteren.integration.uci.java.v22.values.TelephonyState("ACTIVE", 3);
            // The array order must equal the ordinals, since callers of values() may rely on index
            // i holding the constant with ordinal i.
            allConstants = new global::de.cyteren.integration.uci.java.v22.values.TelephonyState[]{
                unavailableConstant, 
                availableConstant, 
                ringingConstant, 
                activeConstant
            };
        }
		
		#pragma warning disable 1591
		
		/// <summary>
		/// Hidden from Java. Each member's value is the ordinal of the constant with the same name,
		/// for example ACTIVE is 3.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			@UNAVAILABLE = 0,
			@AVAILABLE = 1,
			@RINGING = 2,
			@ACTIVE = 3,
		}
		
		#pragma warning restore 1591
    }
}
