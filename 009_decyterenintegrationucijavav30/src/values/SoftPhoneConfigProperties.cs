/*
 * Lists four softphone configuration keys, sipUserId, sipPassword, sipIP and sipPort, as a
 * java.lang.Enum type, and pairs each with a Java Class object: String for the first three and
 * Integer for sipPort. The static constructor builds each constant from its name, ordinal and
 * class literal, then collects them in ordinal order in a private array. values() copies that
 * array, valueOf() resolves a key by its exact name and getType() reports the paired class. Static
 * properties let .NET code reach the constants, and a nested .NET enum repeats the names in the
 * same order.
 */
using System;


namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The class is sealed and its constructor is private, so the four constants made in the static
	/// constructor are the only instances this code creates.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/SoftPhoneConfigProperties;>;")]
	[global::System.Serializable()]
	public sealed class SoftPhoneConfigProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the sipUserId constant. It is internal in C#, presented to Java as a public static
		/// final enum field, and reached from C# through the sipUserId property; the three fields
		/// below work the same way.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipUserIdConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipPasswordConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipIPConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipPortConstant;
		
		/// <summary>
		/// Class object paired with this constant at construction. Only the constructor sets it and
		/// only getType() reads it; its Java signature is Class&lt;*&gt;, so any class could be
		/// stored.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		
		/// <summary>
		/// Holds all four constants in ordinal order, so index i is the constant whose ordinal is
		/// i; for example, index 3 holds sipPort.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties[] valuesArray;
		
		/// <summary>
		/// Stores the name and ordinal in java.lang.Enum and keeps the given class. For example,
		/// sipPort arrives as ("sipPort", 3, the Integer class) and afterwards reports ordinal() 3
		/// and getType() Integer.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 189, 106, 103
		})]
		private SoftPhoneConfigProperties(string name, int ordinal, global::java.lang.Class type) : 
				base(name, ordinal)
		{
			this.type = type;
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a shallow clone, so callers may reorder or overwrite the result without
		/// affecting the private array. The constants inside it are still the shared instances.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties[])global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.valuesArray.Clone();
		}
		
		/// <summary>
		/// Looks the name up through java.lang.Enum.valueOf with an exact, case-sensitive match on
		/// the constant name. "sipIP" yields the sipIP constant, "SIPIP" throws
		/// IllegalArgumentException and null throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties>.Value, name);
		}
		
		/// <summary>
		/// Returns the class stored at construction: java.lang.String for sipUserId, sipPassword
		/// and sipIP, and java.lang.Integer for sipPort.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return this.type;
		}
		
		/// <summary>
		/// Runs once, before the first use of any static member. The order of creation fixes the
		/// ordinals 0 to 3 and the array order, and these must stay consistent with each other and
		/// with __Enum.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 172, 213, 213, 213, 245, 47
		})]
		static SoftPhoneConfigProperties()
		{
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipUserIdConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties("sipUserId", 0, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipPasswordConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties("sipPassword", 1, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipIPConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties("sipIP", 2, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipPortConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties("sipPort", 3, global::ikvm.@internal.ClassLiteral<global::java.lang.Integer>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties[] {
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipUserIdConstant, 
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipPasswordConstant, 
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipIPConstant, 
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipPortConstant
				};
		}
		
		/// <summary>
		/// Returns the field set by the static constructor, so it is never null when reached from
		/// outside this class. The getter is hidden from Java, which sees the field as the
		/// constant; the next three properties match this one.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipUserId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipUserIdConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipPassword
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipPasswordConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipIP
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipIPConstant;
			}
		}
		
		/// <summary>
		/// sipPort is the only key in this type whose paired class is Integer rather than String.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties sipPort
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneConfigProperties.sipPortConstant;
			}
		}
		
		/// <summary>
		/// .NET enum, hidden from Java. Its implicit numbering, sipUserId=0 up to sipPort=3, equals
		/// the ordinals, so casting a constant's ordinal() to __Enum gives the member with the same
		/// name as long as both lists keep the same order.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			
			sipUserId, 
			
			sipPassword, 
			
			sipIP, 
			
			sipPort
		}
	}
}
