/*
 * Defines a Java-style enum with three voicemail folders, INBOX at ordinal 0, PRIVATE at 1 and OLD
 * at 2, that both Java and .NET code can use through IKVM. The static constructor creates the
 * three singletons in that order and then collects them into a private array. values() returns
 * copies of that array, valueOf resolves an exact name through java.lang.Enum, and the getters
 * hand .NET code the same instances. The nested __Enum lists the same names for plain .NET use.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Folder of a voicemail. The back end maps it by ordinal to its voicemail folders.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/VoicemailListEntryFolder;>;")]
	[global::System.Serializable()]
	public sealed class VoicemailListEntryFolder : global::java.lang.Enum
	{
		/// <summary>
		/// Singleton for INBOX, ordinal 0. Java sees it as a public static final enum field, C# as
		/// internal.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder inboxConstant;
		
		/// <summary>
		/// Singleton for PRIVATE, ordinal 1. The C# field name avoids the keyword private.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder privateConstant;
		
		/// <summary>
		/// Singleton for OLD, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder oldConstant;
		
		/// <summary>
		/// All three constants by ordinal. It stays private so that values() can clone it and no
		/// caller can alter the shared order.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[] valuesArray;
		
		/// <summary>
		/// Private, so the three constants from the static constructor are the only instances.
		/// java.lang.Enum keeps the name and ordinal passed here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private VoicemailListEntryFolder(string name, int ordinal) : 
				base(name, ordinal)
		{
			// Only keeps this reference reachable until this call.
			global::System.GC.KeepAlive(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[] values()
		{
			// Each call returns a new three-element array with the same instances. values()[2] is
			// OLD, and editing the returned array has no effect on later calls.
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[])global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder valueOf(string name)
		{
			// The name is matched exactly. "PRIVATE" returns PRIVATE, but "Private" or "Inbox"
			// make java.lang.Enum.valueOf throw IllegalArgumentException.
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder>.Value, name);
		}
		
		static VoicemailListEntryFolder()
		{
			// Ordinals are fixed by these literals: INBOX 0, PRIVATE 1, OLD 2. Adding a folder
			// between them would shift OLD to 3 and change which folder each position means.
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.inboxConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder("INBOX", 0);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.privateConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder("PRIVATE", 1);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.oldConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder("OLD", 2);
			// Built after the three constants so that it captures them rather than nulls, with
			// index equal to ordinal.
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[] {
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.inboxConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.privateConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.oldConstant
				};
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder INBOX
		{
			// Hidden from Java, which reads the field. .NET callers get the same INBOX singleton,
			// so they can compare by reference.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.inboxConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder PRIVATE
		{
			// Returns the PRIVATE singleton, exposed under the upper-case name because private is
			// reserved in C#.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.privateConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder OLD
		{
			// Returns the OLD singleton, ordinal 2.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder.oldConstant;
			}
		}
		
		/// <summary>
		/// Plain .NET enum whose implicit values 0, 1 and 2 equal the ordinals only while its
		/// member order follows the static constructor.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			INBOX, 
			PRIVATE, 
			OLD
		}
	}
}
