/*
 * Defines a Java-style enum of six chat presence constants with ordinals 0 to 5. The static
 * constructor creates each instance once, in ordinal order, then stores them in an array that
 * backs values(). Each public property returns one of those stored instances, so the same object
 * comes back on every read and constants can be compared by reference. The first constant is
 * exposed as gh while its name string is "UNAVAILABLE". It is the only constant whose property
 * name and lookup name differ.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Chat presence of a user. The back end maps it by ordinal to its presence states; the first
	/// constant, the default of a new UserState, is named gh by its callers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ChatPresence;>;")]
	[global::System.Serializable()]
	public sealed class ChatPresence : global::java.lang.Enum
	{
		/// <summary>
		/// Constant at ordinal 0. Its name() is "UNAVAILABLE", not "gh", which is what valueOf and
		/// toString() work from.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ChatPresence ghConstant;
		
		/// <summary>
		/// Constant at ordinal 1, named "AVAILABLE". Like every constant field here, it is assigned
		/// exactly once in the static constructor.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ChatPresence availableConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ChatPresence freeForChatConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ChatPresence awayConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ChatPresence extendedAwayConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ChatPresence doNotDisturbConstant;
		
		/// <summary>
		/// All six constants in ordinal order, so index i holds the constant whose ordinal is i.
		/// values() only ever hands out copies of it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.ChatPresence[] valuesArray;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private ChatPresence(string name, int ordinal) : 
				base(name, ordinal)
		{
			// GC.KeepAlive sets no field, so the name and ordinal passed to the base are all a
			// constant carries.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence[] values()
		{
			// Returns a fresh six-element array on each call. Writing into it leaves the stored
			// order intact, so values()[3] is always AWAY.
			return (global::de.cyteren.integration.uci.java.v30.values.ChatPresence[])global::de.cyteren.integration.uci.java.v30.values.ChatPresence.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence valueOf(string name)
		{
			// Matches against the name strings given in the static constructor, case-sensitively.
			// valueOf("UNAVAILABLE") returns gh, while valueOf("gh"), "away", or any other string
			// not listed there throws IllegalArgumentException; a null name throws
			// NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.ChatPresence)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.ChatPresence>.Value, name);
		}
		
		static ChatPresence()
		{
			// Ordinals follow the order of these lines. Any mapping by ordinal depends on this
			// order, so inserting or moving a constant shifts the ordinal of every constant after
			// it.
			global::de.cyteren.integration.uci.java.v30.values.ChatPresence.ghConstant = new global::de.cyteren.integration.uci.java.v30.values.ChatPresence("UNAVAILABLE", 0);
			global::de.cyteren.integration.uci.java.v30.values.ChatPresence.availableConstant = new global::de.cyteren.integration.uci.java.v30.values.ChatPresence("AVAILABLE", 1);
			// FREE_FOR_CHAT gets ordinal 2, so values()[2] and (int)__Enum.FREE_FOR_CHAT both
			// correspond to it.
			global::de.cyteren.integration.uci.java.v30.values.ChatPresence.freeForChatConstant = new global::de.cyteren.integration.uci.java.v30.values.ChatPresence("FREE_FOR_CHAT", 2);
			global::de.cyteren.integration.uci.java.v30.values.ChatPresence.awayConstant = new global::de.cyteren.integration.uci.java.v30.values.ChatPresence("AWAY", 3);
			global::de.cyteren.integration.uci.java.v30.values.ChatPresence.extendedAwayConstant = new global::de.cyteren.integration.uci.java.v30.values.ChatPresence("EXTENDED_AWAY", 4);
			// DO_NOT_DISTURB takes the last ordinal, 5, which makes six constants in all.
			global::de.cyteren.integration.uci.java.v30.values.ChatPresence.doNotDisturbConstant = new global::de.cyteren.integration.uci.java.v30.values.ChatPresence("DO_NOT_DISTURB", 5);
			// Lists the constants in ordinal order. It must be built after all six assignments
			// above, or it would hold nulls.
			global::de.cyteren.integration.uci.java.v30.values.ChatPresence.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.ChatPresence[] {
					global::de.cyteren.integration.uci.java.v30.values.ChatPresence.ghConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ChatPresence.availableConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ChatPresence.freeForChatConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ChatPresence.awayConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ChatPresence.extendedAwayConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ChatPresence.doNotDisturbConstant
				};
		}
		
		/// <summary>
		/// Public name for the ordinal-0 constant. It returns the instance whose name() is
		/// "UNAVAILABLE".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence gh
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ChatPresence.ghConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-1 instance. This and the following properties each return a stored
		/// field and create nothing.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence AVAILABLE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ChatPresence.availableConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence FREE_FOR_CHAT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ChatPresence.freeForChatConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence AWAY
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ChatPresence.awayConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence EXTENDED_AWAY
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ChatPresence.extendedAwayConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal-5 instance, the last entry of values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ChatPresence DO_NOT_DISTURB
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ChatPresence.doNotDisturbConstant;
			}
		}
		
		/// <summary>
		/// Hidden from the Java view. The members mirror the six constants by position.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// Members have no explicit values and are numbered from 0, so (int)__Enum.gh is 0 and
			/// (int)__Enum.DO_NOT_DISTURB is 5. This order must stay in step with the static
			/// constructor.
			/// </summary>
			gh, 
			AVAILABLE, 
			FREE_FOR_CHAT, 
			AWAY, 
			EXTENDED_AWAY, 
			DO_NOT_DISTURB
		}
	}
}
