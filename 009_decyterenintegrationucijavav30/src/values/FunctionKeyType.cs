/*
 * Holds the thirteen kinds of function key as a Java-style enum built on IKVM's java.lang.Enum.
 * The static constructor creates each constant with a name and an ordinal from 0 to 12, then
 * stores all of them in a private array indexed by ordinal. values() returns a copy of that array,
 * and valueOf resolves an exact constant name to its instance through java.lang.Enum. Public
 * static properties give .NET code the same instances, and the nested __Enum repeats the order as
 * plain C# values. Because the ordinal is the number the back end works with, the declaration
 * order in the static constructor, in valuesArray and in __Enum has to stay identical.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Kind of a function key. USER keys show the state of another user. The back end maps the kind
	/// by ordinal.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FunctionKeyType;>;")]
	[global::System.Serializable()]
	public sealed class FunctionKeyType : global::java.lang.Enum
	{
		/// <summary>
		/// USER, ordinal 0, the first entry of valuesArray and the first member of __Enum.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType userConstant;
		
		/// <summary>
		/// QUICK_DIAL, ordinal 1. It is assigned once in the static constructor, and the QUICK_DIAL
		/// property returns it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType quickDialConstant;
		
		/// <summary>
		/// GROUP_LOGIN, ordinal 2. Its name string "GROUP_LOGIN" is the key valueOf matches
		/// against.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType groupLoginConstant;
		
		/// <summary>
		/// SIGNAL_NUMBER, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType signalNumberConstant;
		
		/// <summary>
		/// MODULE_ACTIVATION, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType moduleActivationConstant;
		
		/// <summary>
		/// DO_NOT_DISTURB, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType doNotDisturbConstant;
		
		/// <summary>
		/// CCBS, ordinal 6. The name is taken as it stands, and valueOf accepts only "CCBS" in
		/// upper case.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType ccbsConstant;
		
		/// <summary>
		/// PARK_AND_ORBIT, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType parkAndOrbitConstant;
		
		/// <summary>
		/// FORWARD_CALL_UNCONDITIONAL, ordinal 8, the first of four consecutive forwarding kinds
		/// with ordinals 8 to 11.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardCallUnconditionalConstant;
		
		/// <summary>
		/// FORWARD_CALL_BUSY, ordinal 9.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardCallBusyConstant;
		
		/// <summary>
		/// FORWARD_CALL_NO_RESPONSE, ordinal 10.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardCallNoResponseConstant;
		
		/// <summary>
		/// FORWARD_NUMBER_UNCONDITIONAL, ordinal 11, the last of the forwarding kinds.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardNumberUnconditionalConstant;
		
		/// <summary>
		/// SEPARATOR, ordinal 12, the highest ordinal and the last entry of valuesArray.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType separatorConstant;
		
		/// <summary>
		/// Holds the constants in ordinal order: valuesArray[0] is USER, valuesArray[7] is
		/// PARK_AND_ORBIT and valuesArray[12] is SEPARATOR. Only values() reads it, and only to
		/// copy it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType[] valuesArray;
		
		/// <summary>
		/// The constructor is private, so no instances exist beyond the thirteen built in the
		/// static constructor. Identity therefore equals equality, and java.lang.Enum's compareTo
		/// orders kinds by the ordinal passed here, which places USER before SEPARATOR.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private FunctionKeyType(string name, int ordinal) : 
				base(name, ordinal)
		{
			// This call references the new instance so that it stays reachable through the end of
			// the constructor. No field is changed by it.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Each call returns a new array of length 13 in ordinal order. Two calls never return the
		/// same array object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType[] values()
		{
			// Clone copies only the array. Callers may sort or overwrite their copy without
			// affecting valuesArray, but the elements remain the shared singletons.
			return (global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType[])global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType valueOf(string name)
		{
			// The lookup goes through java.lang.Enum.valueOf using this class's Class object, and
			// the name must match exactly. For example, "DO_NOT_DISTURB" returns the ordinal 5
			// instance. "Do_Not_Disturb" or an unlisted name throws IllegalArgumentException, and
			// null throws NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType>.Value, name);
		}
		
		/// <summary>
		/// Runs once before any static member of this class is used, so the constants and
		/// valuesArray are in place by the time a property, values() or valueOf runs.
		/// </summary>
		static FunctionKeyType()
		{
			// Constants are built in ascending ordinal order. Inserting a new kind between two
			// existing ones would shift every later ordinal by one. For example, SEPARATOR would
			// move from 12 to 13.
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.userConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("USER", 0);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.quickDialConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("QUICK_DIAL", 1);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.groupLoginConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("GROUP_LOGIN", 2);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.signalNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("SIGNAL_NUMBER", 3);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.moduleActivationConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("MODULE_ACTIVATION", 4);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.doNotDisturbConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("DO_NOT_DISTURB", 5);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.ccbsConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("CCBS", 6);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.parkAndOrbitConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PARK_AND_ORBIT", 7);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallUnconditionalConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_CALL_UNCONDITIONAL", 8);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallBusyConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_CALL_BUSY", 9);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallNoResponseConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_CALL_NO_RESPONSE", 10);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardNumberUnconditionalConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_NUMBER_UNCONDITIONAL", 11);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.separatorConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType("SEPARATOR", 12);
			// The array is assembled after all thirteen assignments, so every slot refers to a
			// built constant, and its order repeats the ordinals 0 to 12 above.
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType[] {
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.userConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.quickDialConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.groupLoginConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.signalNumberConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.moduleActivationConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.doNotDisturbConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.ccbsConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.parkAndOrbitConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallUnconditionalConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallBusyConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallNoResponseConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardNumberUnconditionalConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.separatorConstant
				};
		}
		
		/// <summary>
		/// Returns the single USER instance, with ordinal 0. Repeated calls yield the same
		/// reference.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType USER
		{
			// HideFromJava keeps this getter out of the Java view of the class. .NET callers use
			// the property instead.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.userConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 1 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType QUICK_DIAL
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.quickDialConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 2 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType GROUP_LOGIN
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.groupLoginConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 3 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType SIGNAL_NUMBER
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.signalNumberConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 4 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType MODULE_ACTIVATION
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.moduleActivationConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 5 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType DO_NOT_DISTURB
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.doNotDisturbConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 6 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType CCBS
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.ccbsConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 7 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType PARK_AND_ORBIT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.parkAndOrbitConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 8 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_CALL_UNCONDITIONAL
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallUnconditionalConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 9 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_CALL_BUSY
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallBusyConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 10 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_CALL_NO_RESPONSE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardCallNoResponseConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 11 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_NUMBER_UNCONDITIONAL
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.forwardNumberUnconditionalConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 12 instance, the last kind in the list.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType SEPARATOR
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType.separatorConstant;
			}
		}
		
		/// <summary>
		/// A plain C# mirror hidden from Java. Its members get the default values 0 to 12 in
		/// declaration order, so each number equals the ordinal of the constant with the same name.
		/// For example, (int)__Enum.CCBS is 6, as is CCBS.ordinal().
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// USER is first here too, giving it 0, in line with its ordinal.
			/// </summary>
			USER, 
			QUICK_DIAL, 
			GROUP_LOGIN, 
			SIGNAL_NUMBER, 
			MODULE_ACTIVATION, 
			DO_NOT_DISTURB, 
			CCBS, 
			PARK_AND_ORBIT, 
			/// <summary>
			/// The four forwarding members take 8, 9, 10 and 11, matching the constants built in
			/// the static constructor.
			/// </summary>
			FORWARD_CALL_UNCONDITIONAL, 
			FORWARD_CALL_BUSY, 
			FORWARD_CALL_NO_RESPONSE, 
			FORWARD_NUMBER_UNCONDITIONAL, 
			/// <summary>
			/// SEPARATOR closes the list with value 12. A kind appended after it would take 13 and
			/// leave every existing value unchanged.
			/// </summary>
			SEPARATOR
		}
	}
}
