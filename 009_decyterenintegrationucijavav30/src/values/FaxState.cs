/*
 * Defines a closed set of nine fax progress values as a Java-style enum class built on
 * java.lang.Enum, so each value is one shared instance carrying a name and an ordinal. The static
 * constructor creates every instance once, in ordinal order 0 to 8, and then fills valuesArray in
 * that same order. values() hands out copies of that array, and valueOf finds an instance by its
 * name string. Public static properties expose each instance, and the nested __Enum repeats the
 * same names and order as a plain .NET enum. Because no other instances can be made, values can be
 * compared by reference.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Progress of a sent fax. The back end maps it by ordinal to its fax states.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxState;>;")]
	[global::System.Serializable()]
	public sealed class FaxState : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the WAITING instance, ordinal 0, assigned in the static constructor, which the
		/// runtime finishes before any static member of the class is used.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState waitingConstant;
		
		/// <summary>
		/// Holds the NO_FILE instance, ordinal 1; like every constant field it is filled only by
		/// the static constructor.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState noFileConstant;
		
		/// <summary>
		/// Holds the PROCEEDING instance, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState proceedingConstant;
		
		/// <summary>
		/// Holds the NO_ANSWER instance, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState noAnswerConstant;
		
		/// <summary>
		/// Holds the BUSY instance, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState busyConstant;
		
		/// <summary>
		/// Holds the SENDING instance, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState sendingConstant;
		
		/// <summary>
		/// Holds the NO_FAX_DEVICE instance, ordinal 6.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState noFaxDeviceConstant;
		
		/// <summary>
		/// Holds the SENT instance, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState sentConstant;
		
		/// <summary>
		/// Holds the FAILED instance, ordinal 8, the highest ordinal in this set.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FaxState failedConstant;
		
		/// <summary>
		/// All nine instances indexed by ordinal, so valuesArray[i].ordinal() equals i for i from 0
		/// to 8. It is private, so callers reach it only through values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.FaxState[] valuesArray;
		
		/// <summary>
		/// Private, so the nine instances built in the static constructor are the only ones. The
		/// name becomes what name() and toString() return, and the ordinal becomes what ordinal()
		/// returns and what compareTo orders by, as java.lang.Enum defines.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private FaxState(string name, int ordinal) : 
				base(name, ordinal)
		{
			// Keeps this instance reachable until the constructor body ends and changes no state.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new shallow copy on each call. Writing into the returned array leaves
		/// valuesArray intact, but its elements are still the shared instances, so values()[7] ==
		/// SENT holds by reference.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.FaxState[])global::de.cyteren.integration.uci.java.v30.values.FaxState.valuesArray.Clone();
		}
		
		/// <summary>
		/// Matches name exactly against the strings given to the constructor. valueOf("SENT")
		/// yields SENT; "sent" or an unknown name makes java.lang.Enum.valueOf throw
		/// IllegalArgumentException, and a null name throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.FaxState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FaxState>.Value, name);
		}
		
		/// <summary>
		/// Runs once, before the first use of any static member. The instances must be created
		/// before the array below is built, because the array reads the fields, and a field read
		/// before its assignment would put null into the array.
		/// </summary>
		static FaxState()
		{
			// Ordinals are passed explicitly and must stay consecutive from 0 so they match the
			// array positions below. Inserting a constant shifts every later ordinal; for example,
			// a new value at 2 would move SENT from 7 to 8.
			global::de.cyteren.integration.uci.java.v30.values.FaxState.waitingConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("WAITING", 0);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.noFileConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("NO_FILE", 1);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.proceedingConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("PROCEEDING", 2);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.noAnswerConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("NO_ANSWER", 3);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.busyConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("BUSY", 4);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.sendingConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("SENDING", 5);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.noFaxDeviceConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("NO_FAX_DEVICE", 6);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.sentConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("SENT", 7);
			global::de.cyteren.integration.uci.java.v30.values.FaxState.failedConstant = new global::de.cyteren.integration.uci.java.v30.values.FaxState("FAILED", 8);
			// The array order must match the ordinal order so that indexing by ordinal finds the
			// right instance; index 8 holds FAILED, whose ordinal is 8.
			global::de.cyteren.integration.uci.java.v30.values.FaxState.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.FaxState[] {
					global::de.cyteren.integration.uci.java.v30.values.FaxState.waitingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.noFileConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.proceedingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.noAnswerConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.busyConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.sendingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.noFaxDeviceConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.sentConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FaxState.failedConstant
				};
		}
		
		/// <summary>
		/// Returns the shared instance, so WAITING == FaxState.valueOf("WAITING") holds by
		/// reference.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState WAITING
		{
			// The getter only reads the field; no instance is created here.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.waitingConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 1 instance, whose name() is "NO_FILE".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState NO_FILE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.noFileConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 2 instance, whose name() is "PROCEEDING".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState PROCEEDING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.proceedingConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 3 instance, whose name() is "NO_ANSWER".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState NO_ANSWER
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.noAnswerConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 4 instance, whose name() is "BUSY".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState BUSY
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.busyConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 5 instance; compareTo places it after BUSY and before NO_FAX_DEVICE.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState SENDING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.sendingConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 6 instance, whose name() is "NO_FAX_DEVICE".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState NO_FAX_DEVICE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.noFaxDeviceConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 7 instance, whose name() is "SENT".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState SENT
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.sentConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 8 instance; compareTo ranks it above every other state.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FaxState FAILED
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FaxState.failedConstant;
			}
		}
		
		/// <summary>
		/// Plain .NET enum with the same names in the same order, so its underlying values equal
		/// the ordinals: (__Enum)SENT.ordinal() gives __Enum.SENT, value 7. Conversions between the
		/// two rely on this order alone, so a change to either list must be repeated in the other.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// Value 0, matching the ordinal of WAITING.
			/// </summary>
			WAITING, 
			NO_FILE, 
			PROCEEDING, 
			NO_ANSWER, 
			BUSY, 
			SENDING, 
			NO_FAX_DEVICE, 
			SENT, 
			/// <summary>
			/// Value 8, matching the ordinal of FAILED and the last index of valuesArray.
			/// </summary>
			FAILED
		}
	}
}
