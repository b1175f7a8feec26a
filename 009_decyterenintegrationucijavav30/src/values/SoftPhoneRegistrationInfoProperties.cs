/*
 * Declares a java.lang.Enum type with a single constant, sipUserId, which is paired with the
 * java.lang.String class. The static constructor builds that one constant and a one-element array
 * holding it. values() returns a copy of the array, valueOf() accepts only the exact name
 * "sipUserId" and getType() returns the paired class. A static property and a nested .NET enum
 * expose the constant to .NET code.
 */
using System;


namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// The class is sealed and its constructor is private, so sipUserId is the only instance this
	/// code creates.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/SoftPhoneRegistrationInfoProperties;>;")]
	[global::System.Serializable()]
	public sealed class SoftPhoneRegistrationInfoProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the single constant. It is internal in C#, seen by Java as a public static final
		/// enum field and reached from C# through the sipUserId property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		internal static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties sipUserIdConstant;
		
		/// <summary>
		/// Class object set only by the constructor and returned by getType(); for the one constant
		/// it is the String class.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		
		/// <summary>
		/// Array with one element, the sipUserId constant at index 0, which is its ordinal.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
		private static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties[] valuesArray;
		
		/// <summary>
		/// Passes the name and ordinal to java.lang.Enum, which uses them for name(), ordinal() and
		/// compareTo(), and keeps the given class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 177, 106, 103
		})]
		private SoftPhoneRegistrationInfoProperties(string name, int ordinal, global::java.lang.Class type) : 
				base(name, ordinal)
		{
			this.type = type;
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Each call returns a new one-element array, so replacing its element does not affect
		/// later calls.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties[])global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties.valuesArray.Clone();
		}
		
		/// <summary>
		/// Resolves by exact, case-sensitive name through java.lang.Enum.valueOf. Only "sipUserId"
		/// succeeds; "sipuserid" throws IllegalArgumentException and null throws
		/// NullPointerException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties>.Value, name);
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return this.type;
		}
		
		/// <summary>
		/// Runs once, before the first static access. It builds the constant with ordinal 0 and
		/// then the array containing it.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 
			159, 172, 245, 59
		})]
		static SoftPhoneRegistrationInfoProperties()
		{
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties.sipUserIdConstant = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties("sipUserId", 0, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties.valuesArray = new global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties[] { global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties.sipUserIdConstant };
		}
		
		/// <summary>
		/// Returns the stored constant; the getter is hidden from Java, which reads the field
		/// instead.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public)]
		public static global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties sipUserId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.SoftPhoneRegistrationInfoProperties.sipUserIdConstant;
			}
		}
		
		/// <summary>
		/// Hidden from Java. Its only member takes the implicit value 0, which equals the ordinal
		/// of the sipUserId constant.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Serializable()]
		public enum __Enum
		{
			
			sipUserId
		}
	}
}
