/*
 * Lists three softphone setting keys, natType, softPhoneId and codecs, as a java.lang.Enum type,
 * and ties each one to the java.lang.String class. The static constructor creates the constants in
 * ordinal order, each with its name, ordinal and class literal, then places them in a private
 * array. values() copies that array, valueOf() finds a key by its exact name and getType() returns
 * the tied class. Static properties and a nested .NET enum expose the same three names to .NET
 * code.
 */
using System;


namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The class is sealed and its only constructor is private, so the three constants built in the
	/// static constructor are the only instances.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/SoftPhoneSettingProperties;>;")]
	[global::System.Serializable()]
	public sealed class SoftPhoneSettingProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the natType constant. It is internal in C#, presented to Java as a public static
		/// final enum field and reached from C# through the natType property; the next two fields
		/// work the same way.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties natTypeConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties softPhoneIdConstant;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties codecsConstant;
		
		/// <summary>
		/// Class tied to the constant. It is named clazz here but returned by getType(), and only
		/// the constructor assigns it.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class clazz;
		
		/// <summary>
		/// All three constants in ordinal order: natType at index 0, softPhoneId at 1 and codecs at
		/// 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties[] valuesArray;
		
		/// <summary>
		/// Gives the name and ordinal to java.lang.Enum and keeps the class; for example, codecs is
		/// built as ("codecs", 2, the String class).
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 187, 106, 103
		})]
		private SoftPhoneSettingProperties(string name, int ordinal, global::java.lang.Class clazz) : 
				base(name, ordinal)
		{
			this.clazz = clazz;
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Returns a shallow clone, so callers can alter the result without changing the private
		/// array or the order later calls see.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties[])global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.valuesArray.Clone();
		}
		
		/// <summary>
		/// Delegates to java.lang.Enum.valueOf, which needs the exact, case-sensitive name.
		/// "softPhoneId" returns that constant, "softphoneid" throws IllegalArgumentException and
		/// null throws NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties>.Value, name);
		}
		
		/// <summary>
		/// Returns the class stored in clazz. In this type that is java.lang.String for all three
		/// constants.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return this.clazz;
		}
		
		/// <summary>
		/// Runs once, before the first use of a static member. The order of creation gives natType
		/// ordinal 0, softPhoneId 1 and codecs 2, and the array repeats that order.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 172, 245, 69, 245, 69, 245, 49
		})]
		static SoftPhoneSettingProperties()
		{
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.natTypeConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties("natType", 0, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.softPhoneIdConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties("softPhoneId", 1, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.codecsConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties("codecs", 2, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties[] {
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.natTypeConstant, 
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.softPhoneIdConstant, 
					global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.codecsConstant
				};
		}
		
		/// <summary>
		/// Returns the constant stored by the static constructor. The getter is hidden from Java,
		/// which uses the field directly; softPhoneId and codecs below do the same.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties natType
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.natTypeConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties softPhoneId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.softPhoneIdConstant;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties codecs
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneSettingProperties.codecsConstant;
			}
		}
		
		/// <summary>
		/// .NET counterpart hidden from Java, with implicit values natType=0, softPhoneId=1 and
		/// codecs=2 matching the ordinals. Keeping that match requires changing this list and the
		/// static constructor together.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			
			natType, 
			
			softPhoneId, 
			
			codecs
		}
	}
}
