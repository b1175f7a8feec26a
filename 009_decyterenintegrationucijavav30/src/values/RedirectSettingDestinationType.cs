/*
 * Defines a Java-style enum with two redirect targets, VOICEMAIL at ordinal 0 and PHONENUMBER at
 * ordinal 1, that both Java and .NET code can use through IKVM. The static constructor creates the
 * two singletons and then stores them, in ordinal order, in the private array that values() copies
 * on each call. valueOf resolves a name through java.lang.Enum, the getters return the stored
 * singletons, and the nested __Enum repeats the names as a plain .NET enum.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Where a redirect sends the call: to a voicemail box or to a phone number.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/RedirectSettingDestinationType;>;")]
	[global::System.Serializable()]
	public sealed class RedirectSettingDestinationType : global::java.lang.Enum
	{
		/// <summary>
		/// Singleton for VOICEMAIL. Java sees it as a public static final enum field, C# as
		/// internal.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType voicemailConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType phonenumberConstant;
		
		/// <summary>
		/// Shared array of all constants, indexed by ordinal. Only the static constructor fills it,
		/// and callers only ever receive clones.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[] valuesArray;
		
		/// <summary>
		/// Private, so the two constants from the static constructor are the only instances. The
		/// name and ordinal are kept by java.lang.Enum.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private RedirectSettingDestinationType(string name, int ordinal) : 
				base(name, ordinal)
		{
			// Holds this reference alive until here and has no other effect.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[] values()
		{
			// Each call allocates a fresh two-element array with the same instances, so a caller
			// that overwrites or sorts its copy cannot change what later callers get.
			return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[])global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType valueOf(string name)
		{
			// Looks up the exact string given in the static constructor. "PHONENUMBER" gives
			// PHONENUMBER, while "phoneNumber" or "PHONE" make java.lang.Enum.valueOf throw
			// IllegalArgumentException.
			return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType>.Value, name);
		}
		
		static RedirectSettingDestinationType()
		{
			// The order of creation sets the ordinals: VOICEMAIL is 0 and PHONENUMBER is 1.
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.voicemailConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType("VOICEMAIL", 0);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.phonenumberConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType("PHONENUMBER", 1);
			// Built last because it copies the field references, which would still be null if this
			// ran earlier.
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType[] {
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.voicemailConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.phonenumberConstant
				};
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType VOICEMAIL
		{
			// Hidden from Java, which uses the field. .NET callers get the same instance each
			// time, so reference equality with the result of valueOf holds.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.voicemailConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType PHONENUMBER
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.phonenumberConstant;
			}
		}
		
		/// <summary>
		/// .NET-only mirror whose implicit values 0 and 1 equal the ordinals as long as members are
		/// added or moved in both places together.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			VOICEMAIL, 
			PHONENUMBER
		}
	}
}
