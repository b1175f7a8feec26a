/*
 * Defines five telephony states, UNAVAILABLE, AVAILABLE, RINGING, ACTIVE and QUEUE_PAUSE, as
 * java.lang.Enum constants that carry only a name and an ordinal. The static constructor creates
 * them in that order and records them in a private array. values() returns a copy of the array and
 * valueOf() maps a Java name back to its constant. Static properties give .NET callers the same
 * instances, and a nested .NET enum repeats the names with matching numbers. Because
 * java.lang.Enum compares by ordinal, compareTo orders the states in this declared sequence.
 */
using System;


namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The class is sealed and its constructor is private, so the five constants built in the
	/// static constructor are the only instances, and states can be compared by reference.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/TelephonyState;>;")]
	[global::System.Serializable()]
	public sealed class TelephonyState : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the UNAVAILABLE constant. It is internal in C#, presented to Java as a public
		/// static final enum field and read from C# through the UNAVAILABLE property; the next four
		/// fields follow the same pattern.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.TelephonyState unavailableConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.TelephonyState availableConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.TelephonyState ringingConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.TelephonyState activeConstant;
		
		/// <summary>
		/// The Java name of this constant is "QUEUE_PAUSE" with an underscore, which is the string
		/// valueOf and name() use, not the field's name.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.TelephonyState queuePauseConstant;
		
		/// <summary>
		/// All five states in ordinal order, with UNAVAILABLE at index 0 and QUEUE_PAUSE at index
		/// 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.TelephonyState[] valuesArray;
		
		/// <summary>
		/// Passes the name and ordinal to java.lang.Enum, which keeps them for name(), ordinal(),
		/// toString() and compareTo(). For example, RINGING gets ordinal 2, so
		/// RINGING.compareTo(ACTIVE) is negative.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.LineNumberTable(3)]
		private TelephonyState(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a shallow clone of the five-element array, so callers can sort or overwrite the
		/// result without changing the order later calls get.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::de.cyteren.integration.uci.java.v30.values.TelephonyState[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.TelephonyState[])global::de.cyteren.integration.uci.java.v30.values.TelephonyState.valuesArray.Clone();
		}
		
		/// <summary>
		/// Resolves through java.lang.Enum.valueOf by exact, case-sensitive name. "QUEUE_PAUSE"
		/// returns that constant, while "QueuePause" or "queue_pause" throw
		/// IllegalArgumentException, and a null name throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::de.cyteren.integration.uci.java.v30.values.TelephonyState valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.TelephonyState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.TelephonyState>.Value, name);
		}
		
		/// <summary>
		/// Runs once, before the first static member access. The order of creation assigns ordinals
		/// 0 to 4, and the array is filled afterwards from the already-built constants, so it holds
		/// no nulls.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 147, 112, 112, 112, 112, 240, 58
		})]
		static TelephonyState()
		{
			global::de.cyteren.integration.uci.java.v30.values.TelephonyState.unavailableConstant = new global::de.cyteren.integration.uci.java.v30.values.TelephonyState("UNAVAILABLE", 0);
			global::de.cyteren.integration.uci.java.v30.values.TelephonyState.availableConstant = new global::de.cyteren.integration.uci.java.v30.values.TelephonyState("AVAILABLE", 1);
			global::de.cyteren.integration.uci.java.v30.values.TelephonyState.ringingConstant = new global::de.cyteren.integration.uci.java.v30.values.TelephonyState("RINGING", 2);
			global::de.cyteren.integration.uci.java.v30.values.TelephonyState.activeConstant = new global::de.cyteren.integration.uci.java.v30.values.TelephonyState("ACTIVE", 3);
			global::de.cyteren.integration.uci.java.v30.values.TelephonyState.queuePauseConstant = new global::de.cyteren.integration.uci.java.v30.values.TelephonyState("QUEUE_PAUSE", 4);
			global::de.cyteren.integration.uci.java.v30.values.TelephonyState.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.TelephonyState[] {
					global::de.cyteren.integration.uci.java.v30.values.TelephonyState.unavailableConstant, 
					global::de.cyteren.integration.uci.java.v30.values.TelephonyState.availableConstant, 
					global::de.cyteren.integration.uci.java.v30.values.TelephonyState.ringingConstant, 
					global::de.cyteren.integration.uci.java.v30.values.TelephonyState.activeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.TelephonyState.queuePauseConstant
				};
		}
		
		/// <summary>
		/// Returns the stored UNAVAILABLE instance. The getter is hidden from Java, which reads the
		/// field itself; the other four properties match this one.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.TelephonyState UNAVAILABLE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.TelephonyState.unavailableConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.TelephonyState AVAILABLE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.TelephonyState.availableConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.TelephonyState RINGING
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.TelephonyState.ringingConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.TelephonyState ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.TelephonyState.activeConstant;
			}
		}
		
		/// <summary>
		/// Exposes the constant whose Java name is "QUEUE_PAUSE" under the same identifier in C#.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.TelephonyState QUEUE_PAUSE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.TelephonyState.queuePauseConstant;
			}
		}
		
		/// <summary>
		/// .NET enum hidden from Java, with implicit values UNAVAILABLE=0 through QUEUE_PAUSE=4
		/// that equal the ordinals. Adding or reordering a state here without the same change in
		/// the static constructor breaks that match.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			
			UNAVAILABLE, 
			
			AVAILABLE, 
			
			RINGING, 
			
			ACTIVE, 
			
			QUEUE_PAUSE
		}
	}
}
