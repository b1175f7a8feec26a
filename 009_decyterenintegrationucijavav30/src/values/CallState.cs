/*
 * Defines sixteen call states as a subclass of java.lang.Enum, each created once with an
 * upper-case name and an ordinal from 0 to 15. The static constructor builds the constants first
 * and then a private array listing them in ordinal order. values() returns copies of that array,
 * and valueOf() resolves an exact name through java.lang.Enum. Each public static property returns
 * the shared instance from its field, so states can be compared by reference, and a nested .NET
 * enum repeats the sixteen names with underlying values equal to the ordinals.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// State of a call as the UCP server reports it. The back end maps a state to its own call
	/// state by ordinal, so the order of the constants is fixed.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallState;>;")]
	[global::System.Serializable()]
	public sealed class CallState : global::java.lang.Enum
	{
		/// <summary>
		/// INCOMING, ordinal 0. Inserting a constant before it would shift every ordinal below by
		/// one.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState incomingConstant;
		
		/// <summary>
		/// OUTGOING, ordinal 1.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState outgoingConstant;
		
		/// <summary>
		/// RINGING, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState ringingConstant;
		
		/// <summary>
		/// RINGBACK, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState ringbackConstant;
		
		/// <summary>
		/// CONNECTED, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState connectedConstant;
		
		/// <summary>
		/// PARKED, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState parkedConstant;
		
		/// <summary>
		/// CONFERENCE_ACTIVE, ordinal 6. This is the first of three conference constants, which are
		/// not adjacent: the other two have ordinals 12 and 13.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState conferenceActiveConstant;
		
		/// <summary>
		/// LOGIN_LOGOUT, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState loginLogoutConstant;
		
		/// <summary>
		/// MUSIC_ON_HOLD_TEST, ordinal 8.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState musicOnHoldTestConstant;
		
		/// <summary>
		/// VOICEMAIL_LINKED, ordinal 9.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState voicemailLinkedConstant;
		
		/// <summary>
		/// VOICEMAIL_MAIN, ordinal 10.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState voicemailMainConstant;
		
		/// <summary>
		/// CONSULT, ordinal 11.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState consultConstant;
		
		/// <summary>
		/// CONFERENCE_CONSULT, ordinal 12.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState conferenceConsultConstant;
		
		/// <summary>
		/// CONFERENCE_INACTIVE, ordinal 13.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState conferenceInactiveConstant;
		
		/// <summary>
		/// CCBS, ordinal 14.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState ccbsConstant;
		
		/// <summary>
		/// HANGUP, ordinal 15. It is the last constant, so values() has length 16, and a new
		/// constant added after it would take ordinal 16 without moving any existing one.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CallState hangupConstant;
		
		/// <summary>
		/// The sixteen states in ordinal order, so index i holds the state whose ordinal is i.
		/// values() only copies it and never returns it directly.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallState[] valuesArray;
		
		/// <summary>
		/// Private, so the sixteen instances made in the static constructor are the only ones.
		/// java.lang.Enum stores the name and ordinal, returns them from name() and ordinal(), and
		/// orders compareTo by the ordinal.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private CallState(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new shallow copy of length 16 on each call. Callers may change the returned
		/// array without affecting valuesArray. Index equals ordinal, so values()[4] is CONNECTED
		/// and values()[15] is HANGUP.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CallState[])global::de.cyteren.integration.uci.java.v30.values.CallState.valuesArray.Clone();
		}
		
		/// <summary>
		/// Exact, case-sensitive lookup by name string through java.lang.Enum.valueOf and this
		/// type's java.lang.Class. valueOf("CONFERENCE_ACTIVE") returns the state with ordinal 6.
		/// "conferenceActive" or "Conference_Active" throw IllegalArgumentException, and a null
		/// name throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CallState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CallState>.Value, name);
		}
		
		/// <summary>
		/// Runs once, before the type is first used. All sixteen constants are created before
		/// valuesArray is built from them, because building the array first would fill it with null
		/// entries.
		/// </summary>
		static CallState()
		{
			// Each name string equals its property name, upper case with underscores, and is the
			// text name(), toString() and valueOf() use. For example, MUSIC_ON_HOLD_TEST gets
			// ordinal 8.
			global::de.cyteren.integration.uci.java.v30.values.CallState.incomingConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("INCOMING", 0);
			global::de.cyteren.integration.uci.java.v30.values.CallState.outgoingConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("OUTGOING", 1);
			global::de.cyteren.integration.uci.java.v30.values.CallState.ringingConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("RINGING", 2);
			global::de.cyteren.integration.uci.java.v30.values.CallState.ringbackConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("RINGBACK", 3);
			global::de.cyteren.integration.uci.java.v30.values.CallState.connectedConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("CONNECTED", 4);
			global::de.cyteren.integration.uci.java.v30.values.CallState.parkedConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("PARKED", 5);
			global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceActiveConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("CONFERENCE_ACTIVE", 6);
			global::de.cyteren.integration.uci.java.v30.values.CallState.loginLogoutConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("LOGIN_LOGOUT", 7);
			global::de.cyteren.integration.uci.java.v30.values.CallState.musicOnHoldTestConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("MUSIC_ON_HOLD_TEST", 8);
			global::de.cyteren.integration.uci.java.v30.values.CallState.voicemailLinkedConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("VOICEMAIL_LINKED", 9);
			global::de.cyteren.integration.uci.java.v30.values.CallState.voicemailMainConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("VOICEMAIL_MAIN", 10);
			global::de.cyteren.integration.uci.java.v30.values.CallState.consultConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("CONSULT", 11);
			global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceConsultConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("CONFERENCE_CONSULT", 12);
			global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceInactiveConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("CONFERENCE_INACTIVE", 13);
			global::de.cyteren.integration.uci.java.v30.values.CallState.ccbsConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("CCBS", 14);
			// HANGUP takes the highest ordinal, 15.
			global::de.cyteren.integration.uci.java.v30.values.CallState.hangupConstant = new global::de.cyteren.integration.uci.java.v30.values.CallState("HANGUP", 15);
			// Lists the states in the same order as their ordinals above; values() and any lookup
			// by ordinal depend on this order.
			global::de.cyteren.integration.uci.java.v30.values.CallState.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.CallState[] {
					global::de.cyteren.integration.uci.java.v30.values.CallState.incomingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.outgoingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.ringingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.ringbackConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.connectedConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.parkedConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceActiveConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.loginLogoutConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.musicOnHoldTestConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.voicemailLinkedConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.voicemailMainConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.consultConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceConsultConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceInactiveConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.ccbsConstant, 
					global::de.cyteren.integration.uci.java.v30.values.CallState.hangupConstant
				};
		}
		
		/// <summary>
		/// Public access to the INCOMING state. The Modifiers attribute presents it to Java code as
		/// a public static final enum member, and HideFromJava on the getter keeps the accessor
		/// itself out of the Java view.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState INCOMING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.incomingConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared OUTGOING instance, ordinal 1.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState OUTGOING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.outgoingConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared RINGING instance, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState RINGING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.ringingConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared RINGBACK instance, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState RINGBACK
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.ringbackConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared CONNECTED instance, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState CONNECTED
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.connectedConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared PARKED instance, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState PARKED
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.parkedConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared CONFERENCE_ACTIVE instance, ordinal 6.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState CONFERENCE_ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceActiveConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared LOGIN_LOGOUT instance, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState LOGIN_LOGOUT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.loginLogoutConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared MUSIC_ON_HOLD_TEST instance, ordinal 8.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState MUSIC_ON_HOLD_TEST
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.musicOnHoldTestConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared VOICEMAIL_LINKED instance, ordinal 9.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState VOICEMAIL_LINKED
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.voicemailLinkedConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared VOICEMAIL_MAIN instance, ordinal 10.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState VOICEMAIL_MAIN
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.voicemailMainConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared CONSULT instance, ordinal 11.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState CONSULT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.consultConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared CONFERENCE_CONSULT instance, ordinal 12.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState CONFERENCE_CONSULT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceConsultConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared CONFERENCE_INACTIVE instance, ordinal 13.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState CONFERENCE_INACTIVE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.conferenceInactiveConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared CCBS instance, ordinal 14.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState CCBS
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.ccbsConstant;
			}
		}
		
		/// <summary>
		/// Returns the shared HANGUP instance, ordinal 15.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.CallState HANGUP
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CallState.hangupConstant;
			}
		}
		
		/// <summary>
		/// A plain .NET enum with the same sixteen names in the same order, so its underlying
		/// values 0 to 15 equal the ordinals; for example, __Enum.CCBS is 14, like CCBS.ordinal().
		/// Any change to the set or order of states must be made here, in the static constructor
		/// and in valuesArray together, or these values and the ordinals will stop matching.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			INCOMING, 
			OUTGOING, 
			RINGING, 
			RINGBACK, 
			CONNECTED, 
			PARKED, 
			CONFERENCE_ACTIVE, 
			LOGIN_LOGOUT, 
			MUSIC_ON_HOLD_TEST, 
			VOICEMAIL_LINKED, 
			VOICEMAIL_MAIN, 
			CONSULT, 
			CONFERENCE_CONSULT, 
			CONFERENCE_INACTIVE, 
			CCBS, 
			HANGUP
		}
	}
}
