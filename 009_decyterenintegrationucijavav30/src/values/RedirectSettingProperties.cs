/*
 * Defines a Java-style enum of ten redirect-setting field names, from type at ordinal 0 to
 * lastDestinationNumber at ordinal 9, that both Java and .NET code can use through IKVM. Unlike
 * the other value enums here, the names are lower camel case, so the strings returned by name()
 * and accepted by valueOf are camel case too. The static constructor creates the ten singletons in
 * order and then collects them into the array that values() copies. Getters expose the same
 * singletons to .NET, and __Enum repeats the list as a plain .NET enum.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The fields of a redirect setting, in the order of its twin in the v22 interface. The back
	/// end maps them by ordinal and names them when it sorts redirect settings.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/RedirectSettingProperties;>;")]
	[global::System.Serializable()]
	public sealed class RedirectSettingProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Singleton for type, ordinal 0. Each of these internal fields is shown to Java as a
		/// public static final enum field.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties typeConstant;
		
		/// <summary>
		/// Singleton for calledNumber, ordinal 1.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties calledNumberConstant;
		
		/// <summary>
		/// Singleton for groupId, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties groupIdConstant;
		
		/// <summary>
		/// Singleton for enabled, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties enabledConstant;
		
		/// <summary>
		/// Singleton for destinationType, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destinationTypeConstant;
		
		/// <summary>
		/// Singleton for destination, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destinationConstant;
		
		/// <summary>
		/// Singleton for mailboxes, ordinal 6.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties mailboxesConstant;
		
		/// <summary>
		/// Singleton for timeout, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties timeoutConstant;
		
		/// <summary>
		/// Singleton for lastDestinationMailbox, ordinal 8.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationMailboxConstant;
		
		/// <summary>
		/// Singleton for lastDestinationNumber, ordinal 9, the last one.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationNumberConstant;
		
		/// <summary>
		/// Private array of all ten constants, where the index equals the ordinal. values() clones
		/// it rather than returning it, so no caller can reorder it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[] valuesArray;
		
		/// <summary>
		/// Private, so only the ten constants built in the static constructor exist. java.lang.Enum
		/// stores the name and ordinal given here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private RedirectSettingProperties(string name, int ordinal) : 
				base(name, ordinal)
		{
			// Keeps this reference reachable up to the call and does nothing else.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[] values()
		{
			// Returns a new ten-element array on each call, holding the shared instances in
			// ordinal order. For example, values()[7] is timeout and values().Length is 10, and
			// changes to the copy do not reach valuesArray.
			return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[])global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties valueOf(string name)
		{
			// The name must match exactly, including case. "calledNumber" returns calledNumber,
			// but "CalledNumber" or "called_number" make java.lang.Enum.valueOf throw
			// IllegalArgumentException.
			return (global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties>.Value, name);
		}
		
		static RedirectSettingProperties()
		{
			// Ordinals come from the literal numbers here, not from the order of the lines, so
			// each number must match the position of its constant in valuesArray and in __Enum.
			// Inserting a constant before timeout would move timeout from 7 to 8, and any code
			// that reads by position would then pick a different field.
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.typeConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("type", 0);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("calledNumber", 1);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.groupIdConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("groupId", 2);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.enabledConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("enabled", 3);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationTypeConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("destinationType", 4);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("destination", 5);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.mailboxesConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("mailboxes", 6);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.timeoutConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("timeout", 7);
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationMailboxConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("lastDestinationMailbox", 8);
			// These strings are the names that name() returns and valueOf accepts, so renaming one
			// changes the names seen by every caller that passes them on.
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties("lastDestinationNumber", 9);
			// Built after all ten constants exist; built any earlier, it would capture null
			// references.
			global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties[] {
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.typeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.groupIdConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.enabledConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationTypeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.mailboxesConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.timeoutConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationMailboxConstant, 
					global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationNumberConstant
				};
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties type
		{
			// Hidden from Java, which reads typeConstant as the field type. .NET code gets the
			// same singleton here.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.typeConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties calledNumber
		{
			// Returns the calledNumber singleton, ordinal 1.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumberConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties groupId
		{
			// Returns the groupId singleton, ordinal 2.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.groupIdConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties enabled
		{
			// Returns the enabled singleton, ordinal 3. It is the enum constant, not a flag value.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.enabledConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destinationType
		{
			// Returns the destinationType singleton, ordinal 4. This field is separate from the
			// RedirectSettingDestinationType enum, which lists the possible values of such a
			// field.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationTypeConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties destination
		{
			// Returns the destination singleton, ordinal 5.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.destinationConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties mailboxes
		{
			// Returns the mailboxes singleton, ordinal 6.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.mailboxesConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties timeout
		{
			// Returns the timeout singleton, ordinal 7.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.timeoutConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationMailbox
		{
			// Returns the lastDestinationMailbox singleton, ordinal 8.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationMailboxConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties lastDestinationNumber
		{
			// Returns the lastDestinationNumber singleton, ordinal 9.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.lastDestinationNumberConstant;
			}
		}
		
		/// <summary>
		/// Plain .NET enum whose implicit values 0 to 9 match the ordinals above only while the
		/// member order here stays the same as in the static constructor. For example,
		/// __Enum.timeout is 7, like timeout.ordinal().
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			type, 
			calledNumber, 
			groupId, 
			enabled, 
			destinationType, 
			destination, 
			mailboxes, 
			timeout, 
			lastDestinationMailbox, 
			lastDestinationNumber
		}
	}
}
