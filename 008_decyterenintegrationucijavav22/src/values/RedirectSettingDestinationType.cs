/*
 * Defines two constants, VOICEMAIL with ordinal 0 and PHONENUMBER with ordinal 1, on
 * java.lang.Enum, with no data besides name and ordinal. The static constructor creates both
 * instances and a private array in that order. values() returns copies of that array, and valueOf
 * resolves names against the strings given to the constructor. Static properties give .NET callers
 * access, and the nested __Enum lists the same ordinals as integers.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v22.values
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v22/values/RedirectSettingDestinationType;>;")]
    public sealed class RedirectSettingDestinationType : global::java.lang.Enum
    {
		
		#pragma warning disable 109
		/// <summary>
		/// Hidden from Java by its getter attribute. Java code sees this constant as a public
		/// static final enum field via the Modifiers attribute.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType VOICEMAIL
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return voicemailConstant;
			}
		}
		#pragma warning restore 109
		
        /// <summary>
        /// Assigned once by the static constructor, which runs before any outside read of this
        /// field.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType voicemailConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// The property is named PHONENUMBER, but its backing field is phoneNumberConstant. Only
		/// the string given to the constructor, "PHONENUMBER", matters to valueOf.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType PHONENUMBER
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return phoneNumberConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType phoneNumberConstant;
		
        /// <summary>
        /// Both constants in ordinal order. values() clones this array rather than returning it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType[] allConstants;
		
		/// <summary>
		/// Empty body: calling it only guarantees the static constructor has populated the
		/// constants.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
        /// <summary>
        /// Private, so the two instances from the static constructor are the only ones. The name
        /// and ordinal are stored by java.lang.Enum.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.LineNumberTable(25)]
        private RedirectSettingDestinationType(global::System.String constantName, int ordinal)
            : base(constantName, ordinal)
        {
            System.GC.KeepAlive(this);
        }
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType[] values()
		{
			// A fresh length-2 array on each call, so edits by a caller never reach allConstants.
			return (global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType[])(allConstants.Clone());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType valueOf(global::System.String name)
		{
			// Exact-name lookup: "VOICEMAIL" returns voicemailConstant, while "PhoneNumber" or an
			// unknown string makes java.lang.Enum.valueOf throw.
			return (global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType)(global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType>.Value, name));
		}
		
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 176, 240, 58 })]
        static RedirectSettingDestinationType()
        {
            // The creation order fixes the ordinals, VOICEMAIL as 0 and PHONENUMBER as 1, which
            // must match __Enum.
            voicemailConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType("VOICEMAIL", 0);
            phoneNumberConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType("PHONENUMBER", 1);
            allConstants = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingDestinationType[]{
                voicemailConstant, 
                phoneNumberConstant
            };
        }
		
		#pragma warning disable 1591
		
		/// <summary>
		/// Hidden from Java. Each member's integer equals the ordinal of the constant with the same
		/// name.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			@VOICEMAIL = 0,
			@PHONENUMBER = 1,
		}
		
		#pragma warning restore 1591
    }
}
