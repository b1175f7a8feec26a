/*
 * Defines ten named constants, id through groupId, as a Java-style enum built on java.lang.Enum,
 * each carrying a name string and an ordinal from 0 to 9. The static constructor creates every
 * constant once and then records them, in ordinal order, in a private array. values() hands out
 * copies of that array, and valueOf() finds a constant by its exact name through java.lang.Enum.
 * Public static properties give .NET callers the same instances held in the internal fields. The
 * nested __Enum lists the same names in the same order, so its numeric values equal the ordinals.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The fields of a voicemail list entry by which a voicemail list is ordered.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/VoicemailListEntryProperties;>;")]
	[global::System.Serializable()]
	public sealed class VoicemailListEntryProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the single instance for the name "id" with ordinal 0; like the other nine constant
		/// fields it is set only in the static constructor and read through the matching public
		/// property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties idConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties mailboxIdConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties mailboxNameConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties folderConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties calledNumberConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties callerNumberConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties callDescriptionConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties startTimeConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties durationConstant;
		
		/// <summary>
		/// groupId is the last constant, with ordinal 9; a constant added after it would take
		/// ordinal 10 and would also have to be appended to valuesArray and to __Enum.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties groupIdConstant;
		
		/// <summary>
		/// Master list of all ten constants indexed by ordinal, so valuesArray[k].ordinal() is k;
		/// it is never handed out directly, only cloned by values(), so callers cannot reorder or
		/// overwrite the shared copy.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties[] valuesArray;
		
		/// <summary>
		/// Private, so the ten instances made in the static constructor are the only ones; the name
		/// and ordinal go straight to java.lang.Enum, which keeps them for name(), ordinal() and
		/// ordering by ordinal, while equality is by identity.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private VoicemailListEntryProperties(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new array on each call, a shallow copy of valuesArray in declaration order,
		/// where element 0 is id and element 9 is groupId; writing into the returned array leaves
		/// the shared array and later results unchanged, but the constants inside are the same
		/// shared instances.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties[] values()
		{
			// Clone on an array returns object, hence the cast back to the element array type.
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties[])global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.valuesArray.Clone();
		}
		
		/// <summary>
		/// Looks up a constant by its exact, case-sensitive name through java.lang.Enum.valueOf
		/// with this class as the enum type; for example "folder" yields the constant with ordinal
		/// 3, while "Folder" or an unknown name throws IllegalArgumentException and a null name
		/// throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties valueOf(string name)
		{
			// ClassLiteral supplies the java.lang.Class of this type, which Enum.valueOf needs in
			// order to search the right set of constants.
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties>.Value, name);
		}
		
		/// <summary>
		/// Runs once before the class is first used and fixes the order: each constant is created
		/// with its ordinal, and only then is valuesArray built from the already assigned fields,
		/// so no array slot can be null.
		/// </summary>
		static VoicemailListEntryProperties()
		{
			// The string given here is the constant's name as returned by name() and toString()
			// and matched by valueOf(); the number is its ordinal and must equal its position in
			// valuesArray and in __Enum.
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.idConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("id", 0);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.mailboxIdConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("mailboxId", 1);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.mailboxNameConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("mailboxName", 2);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.folderConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("folder", 3);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.calledNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("calledNumber", 4);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.callerNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("callerNumber", 5);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.callDescriptionConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("callDescription", 6);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.startTimeConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("startTime", 7);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.durationConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("duration", 8);
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.groupIdConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties("groupId", 9);
			// Listed in the same order as the ordinals above; swapping two entries here would make
			// values()[k] disagree with ordinal k.
			global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties[] {
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.idConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.mailboxIdConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.mailboxNameConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.folderConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.calledNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.callerNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.callDescriptionConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.startTimeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.durationConstant, 
					global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.groupIdConstant
				};
		}
		
		/// <summary>
		/// Exposes the id constant as a read-only property returning the very instance in
		/// idConstant, so comparing it by reference with valueOf("id") or values()[0] gives true.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties id
		{
			// The getter carries HideFromJava, which keeps it out of the Java view of the class;
			// .NET code reads the constant through it.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.idConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties mailboxId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.mailboxIdConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties mailboxName
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.mailboxNameConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties folder
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.folderConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties calledNumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.calledNumberConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties callerNumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.callerNumberConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties callDescription
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.callDescriptionConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties startTime
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.startTimeConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties duration
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.durationConstant;
			}
		}
		
		/// <summary>
		/// Like the other nine properties, it only returns its backing field, which the static
		/// constructor has set before any property can be read.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties groupId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties.groupIdConstant;
			}
		}
		
		/// <summary>
		/// A plain .NET enum listing the same ten names in the same order; its members take the
		/// implicit values 0 to 9, so (int)__Enum.folder is 3, the ordinal of the folder constant.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// The order here must follow the ordinals of the constants; inserting a member shifts
			/// the numeric value of every member after it.
			/// </summary>
			id, 
			mailboxId, 
			mailboxName, 
			folder, 
			calledNumber, 
			callerNumber, 
			callDescription, 
			startTime, 
			duration, 
			/// <summary>
			/// Last member, value 9, matching the ordinal of groupId.
			/// </summary>
			groupId
		}
	}
}
