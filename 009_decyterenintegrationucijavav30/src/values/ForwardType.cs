/*
 * Defines nine call forwarding kinds as a Java-style enum class built on java.lang.Enum, with one
 * shared instance per kind holding a name and an ordinal from 0 to 8. The static constructor
 * creates the instances in ordinal order and then stores them in valuesArray, which values()
 * copies out and valueOf searches by name. Public properties and the nested __Enum expose the same
 * members in the same order. The first constant is exposed as ks while its name string is NONE, so
 * code that works with name strings and code that works with member identifiers see different text
 * for it.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// How a call reached its receiver. The back end maps it by ordinal; the first constant, the
	/// default of a new Call, is named ks by its callers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ForwardType;>;")]
	[global::System.Serializable()]
	public sealed class ForwardType : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the ordinal 0 instance, whose name() is "NONE" and not "ks"; the field, the
		/// property and the __Enum member all use ks.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType ksConstant;
		
		/// <summary>
		/// Holds the CFI instance, ordinal 1.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfiConstant;
		
		/// <summary>
		/// Holds the CFU instance, ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfuConstant;
		
		/// <summary>
		/// Holds the CFB instance, ordinal 3.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfbConstant;
		
		/// <summary>
		/// Holds the CFNR instance, ordinal 4.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType cfnrConstant;
		
		/// <summary>
		/// Holds the PICKUP instance, ordinal 5.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType pickupConstant;
		
		/// <summary>
		/// Holds the BLINDTRANSFER instance, ordinal 6.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType blindtransferConstant;
		
		/// <summary>
		/// Holds the TRANSFER instance, ordinal 7.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType transferConstant;
		
		/// <summary>
		/// Holds the BL_BACK instance, ordinal 8, the highest ordinal in this set.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.ForwardType blBackConstant;
		
		/// <summary>
		/// All nine instances indexed by ordinal, so valuesArray[i].ordinal() equals i; it is read
		/// only through values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.ForwardType[] valuesArray;
		
		/// <summary>
		/// Private, so only the nine instances from the static constructor exist. The name is what
		/// name(), toString() and valueOf use, and the ordinal is what ordinal() returns and
		/// compareTo orders by.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()V")]
		private ForwardType(string name, int ordinal) : 
				base(name, ordinal)
		{
			// Keeps this instance reachable until the constructor body ends and changes no state.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a new shallow copy on each call. Changes to the returned array do not reach
		/// valuesArray, while its elements stay the shared instances, so values()[0] == ks holds by
		/// reference.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.ForwardType[])global::de.cyteren.integration.uci.java.v30.values.ForwardType.valuesArray.Clone();
		}
		
		/// <summary>
		/// Looks up by the name string given to the constructor, not by the property name.
		/// valueOf("NONE") yields ks, while valueOf("ks") or any unknown name throws
		/// IllegalArgumentException, and a null name throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.ForwardType)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.ForwardType>.Value, name);
		}
		
		/// <summary>
		/// Runs once, before the first use of any static member. The fields are assigned before the
		/// array is built, because the array initializer reads them and would otherwise store null.
		/// </summary>
		static ForwardType()
		{
			// The name string "NONE" differs from the identifier ks, so ks.toString() returns
			// "NONE".
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.ksConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("NONE", 0);
			// Ordinals must stay consecutive from 0 and match the array positions below. Inserting
			// a kind shifts every later ordinal; for example, a new value at 1 would move BL_BACK
			// from 8 to 9.
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfiConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("CFI", 1);
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfuConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("CFU", 2);
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfbConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("CFB", 3);
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfnrConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("CFNR", 4);
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.pickupConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("PICKUP", 5);
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.blindtransferConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("BLINDTRANSFER", 6);
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.transferConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("TRANSFER", 7);
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.blBackConstant = new global::de.cyteren.integration.uci.java.v30.values.ForwardType("BL_BACK", 8);
			// The array order must match the ordinal order: index 0 holds ks and index 8 holds
			// BL_BACK.
			global::de.cyteren.integration.uci.java.v30.values.ForwardType.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.ForwardType[] {
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.ksConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfiConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfuConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfbConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfnrConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.pickupConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.blindtransferConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.transferConstant, 
					global::de.cyteren.integration.uci.java.v30.values.ForwardType.blBackConstant
				};
		}
		
		/// <summary>
		/// Returns the ordinal 0 instance; compareTo places it before every other kind, since
		/// java.lang.Enum compares by ordinal.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType ks
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.ksConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 1 instance, whose name() is "CFI".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFI
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfiConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 2 instance, whose name() is "CFU".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFU
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfuConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 3 instance, whose name() is "CFB".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFB
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfbConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 4 instance, whose name() is "CFNR".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType CFNR
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.cfnrConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 5 instance, whose name() is "PICKUP".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType PICKUP
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.pickupConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 6 instance, whose name() is "BLINDTRANSFER".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType BLINDTRANSFER
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.blindtransferConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 7 instance; compareTo places it between BLINDTRANSFER and BL_BACK.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType TRANSFER
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.transferConstant;
			}
		}
		
		/// <summary>
		/// Exposes the ordinal 8 instance, whose name() is "BL_BACK".
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.ForwardType BL_BACK
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.ForwardType.blBackConstant;
			}
		}
		
		/// <summary>
		/// Plain .NET enum whose underlying values equal the ordinals, since the members are listed
		/// in ordinal order. __Enum.ks.ToString() yields "ks" while ks.name() yields "NONE", so
		/// convert between the two by numeric value rather than by name.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			/// <summary>
			/// Value 0, the ordinal of the instance named NONE.
			/// </summary>
			ks, 
			CFI, 
			CFU, 
			CFB, 
			CFNR, 
			PICKUP, 
			BLINDTRANSFER, 
			TRANSFER, 
			/// <summary>
			/// Value 8, matching the ordinal of BL_BACK and the last index of valuesArray.
			/// </summary>
			BL_BACK
		}
	}
}
