/*
 * Holds the six lamp states as a Java-style enum built on IKVM's java.lang.Enum, so .NET and Java
 * callers share the same six instances. The static constructor creates each constant with its name
 * and ordinal, then collects them into a private array in ordinal order. values() hands out copies
 * of that array, and valueOf finds a constant by its exact name. Public static properties expose
 * the constants to .NET code, and the nested __Enum mirrors them as plain C# numbers. C# runs the
 * static constructor before any static member is used, so callers from outside always see the
 * constants already built.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Lamp state of a function key. The back end maps it by ordinal.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FunctionKeyState;>;")]
	[global::System.Serializable()]
	public sealed class FunctionKeyState : global::java.lang.Enum
	{
		/// <summary>
		/// INVALID, ordinal 0. It is assigned once in the static constructor and handed out by the
		/// INVALID property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState invalidConstant;
		
		/// <summary>
		/// UNAVAILABLE, ordinal 1. The back end reads ordinals, so moving this constant ahead of
		/// INVALID would change the number it receives for this state.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState unavailableConstant;
		
		/// <summary>
		/// INACTIVE, ordinal 2, between UNAVAILABLE and FLASHY.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState inactiveConstant;
		
		/// <summary>
		/// FLASHY, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState flashyConstant;
		
		/// <summary>
		/// ACTIVE, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState activeConstant;
		
		/// <summary>
		/// QUEUE_PAUSE, ordinal 5, the highest ordinal of this type.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState queuePauseConstant;
		
		/// <summary>
		/// Master list where index i holds the constant whose ordinal is i, so valuesArray[3] is
		/// FLASHY. It stays private so that only copies leave the class.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState[] valuesArray;
		
		/// <summary>
		/// The constructor is private, so the only instances are the six made in the static
		/// constructor. The base class stores the name and ordinal, and java.lang.Enum's name(),
		/// ordinal() and compareTo read them back.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private FunctionKeyState(string name, int ordinal) : 
				base(name, ordinal)
		{
			// This call references the new instance so that it stays reachable until the end of
			// the constructor body. It changes no state.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new array of length 6 on each call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState[] values()
		{
			// Clone makes a shallow copy. Writing into the result leaves valuesArray and later
			// results unchanged, but the elements are still the shared constant instances.
			return (global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState[])global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.valuesArray.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState valueOf(string name)
		{
			// Passes this class's Class object to java.lang.Enum.valueOf. The match is exact and
			// case-sensitive, so "QUEUE_PAUSE" succeeds. "queue_pause" or an unknown name throws
			// IllegalArgumentException, and a null name throws NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState>.Value, name);
		}
		
		static FunctionKeyState()
		{
			// Constants are created in ordinal order, 0 to 5. Each ordinal must equal the
			// constant's index in valuesArray and its position in __Enum.
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.invalidConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState("INVALID", 0);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.unavailableConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState("UNAVAILABLE", 1);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.inactiveConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState("INACTIVE", 2);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.flashyConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState("FLASHY", 3);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.activeConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState("ACTIVE", 4);
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.queuePauseConstant = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState("QUEUE_PAUSE", 5);
			// The array is filled only after all six assignments, so none of its slots holds null.
			global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState[] {
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.invalidConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.unavailableConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.inactiveConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.flashyConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.activeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.queuePauseConstant
				};
		}
		
		/// <summary>
		/// Returns the same instance on every call, so reference comparison between states is
		/// reliable.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState INVALID
		{
			// HideFromJava keeps this getter out of the Java view of the class. .NET code reaches
			// the constant through this property.
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.invalidConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 1 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState UNAVAILABLE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.unavailableConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 2 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState INACTIVE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.inactiveConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 3 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState FLASHY
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.flashyConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 4 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.activeConstant;
			}
		}
		
		/// <summary>
		/// Returns the ordinal 5 instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState QUEUE_PAUSE
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState.queuePauseConstant;
			}
		}
		
		/// <summary>
		/// A plain C# mirror of the constants. Its members take the default values 0 to 5 in
		/// declaration order, which match the ordinals above, so INACTIVE is 2 in both.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			INVALID, 
			UNAVAILABLE, 
			INACTIVE, 
			FLASHY, 
			ACTIVE, 
			/// <summary>
			/// QUEUE_PAUSE is last, with value 5. A state appended after it would take 6 and leave
			/// the existing numbers unchanged.
			/// </summary>
			QUEUE_PAUSE
		}
	}
}
