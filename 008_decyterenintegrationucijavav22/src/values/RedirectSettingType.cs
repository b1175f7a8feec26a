/*
 * Defines three constants on java.lang.Enum, ALWAYS, BUSY and TIMEOUT, with ordinals 0, 1 and 2
 * and no data besides name and ordinal. The static constructor creates the instances in that order
 * and stores them in a private array. values() returns copies of that array, and valueOf resolves
 * exact names through java.lang.Enum. Static properties give .NET code access to each constant,
 * and the nested __Enum repeats the ordinals as integers.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v22.values
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v22/values/RedirectSettingType;>;")]
    public sealed class RedirectSettingType : global::java.lang.Enum
    {
		
		#pragma warning disable 109
		/// <summary>
		/// The getter is hidden from Java, which sees ALWAYS as a public static final enum constant
		/// through the Modifiers attribute.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType ALWAYS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return alwaysConstant;
			}
		}
		#pragma warning restore 109
		
        /// <summary>
        /// Set once in the static constructor. Outside reads always come after that constructor has
        /// run.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType alwaysConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType BUSY
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return busyConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType busyConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// TIMEOUT here is a separate object from RedirectSettingProperties.timeout, even though
		/// both backing fields share the name timeoutConstant.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType TIMEOUT
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return timeoutConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType timeoutConstant;
		
        /// <summary>
        /// All three constants, index matching ordinal. values() never exposes this array itself.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType[] allConstants;
		
		/// <summary>
		/// Empty: any call makes sure the static constructor has created the three constants.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
        /// <summary>
        /// Private, so the instances built in the static constructor are the only ones.
        /// java.lang.Enum keeps the name and ordinal used by name(), ordinal() and compareTo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.LineNumberTable(25)]
        private RedirectSettingType(global::System.String constantName, int ordinal)
            : base(constantName, ordinal)
        {
            System.GC.KeepAlive(this);
        }
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType[] values()
		{
			// A new array of length 3 on each call, so callers can change it freely without
			// affecting allConstants.
			return (global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType[])(allConstants.Clone());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType valueOf(global::System.String name)
		{
			// "BUSY" returns busyConstant, while "busy", null or any unmatched string makes
			// java.lang.Enum.valueOf throw rather than return null.
			return (global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType)(global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType>.Value, name));
		}
		
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 176, 240, 70, 240, 52 })]
        static RedirectSettingType()
        {
            // The creation order sets the ordinals: ALWAYS 0, BUSY 1, TIMEOUT 2. Because
            // java.lang.Enum compares by ordinal, ALWAYS sorts before BUSY, and BUSY before
            // TIMEOUT.
            alwaysConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType("ALWAYS", 0);
            busyConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType("BUSY", 1);
            timeoutConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType("TIMEOUT", 2);
            // The array order must match the ordinals, because values() exposes this sequence
            // directly.
            allConstants = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingType[]{
                alwaysConstant, 
                busyConstant, 
                timeoutConstant
            };
        }
		
		#pragma warning disable 1591
		
		/// <summary>
		/// Hidden from Java. Each integer equals the ordinal of the constant with the same name, so
		/// a change here must match the static constructor.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			@ALWAYS = 0,
			@BUSY = 1,
			@TIMEOUT = 2,
		}
		
		#pragma warning restore 1591
    }
}
