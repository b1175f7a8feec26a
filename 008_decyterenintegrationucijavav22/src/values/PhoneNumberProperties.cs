/*
 * Defines three constants, id, number and groupId, on java.lang.Enum, and gives each one a
 * java.lang.Class that records its value type. All three get java.lang.String. The static
 * constructor builds the instances in ordinal order 0 to 2 and stores them in a private array.
 * values() clones that array, and valueOf looks a constant up by its exact name through
 * java.lang.Enum. .NET callers reach the constants through the static properties, and the nested
 * __Enum mirrors the ordinals as integers.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v22.values
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v22/values/PhoneNumberProperties;>;")]
    public sealed class PhoneNumberProperties : global::java.lang.Enum
    {
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties id
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return idConstant;
			}
		}
		#pragma warning restore 109
		
        /// <summary>
        /// Set only in the static constructor. Any outside read triggers that constructor before
        /// the value is returned.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties idConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties number
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return numberConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties numberConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// groupId has ordinal 2, the last position in the array returned by values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties groupId
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return groupIdConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties groupIdConstant;
		
        /// <summary>
        /// Class object for the constant's value, passed in by the static constructor and returned
        /// by getType. Nothing else assigns it after construction.
        /// </summary>
        [global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
        private global::java.lang.Class type;
		
        /// <summary>
        /// Shared list of the three constants in ordinal order. It is never returned directly.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties[] allConstants;
		
		/// <summary>
		/// Calling this empty method only ensures the static constructor has run. NoInlining keeps
		/// the call in place.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
        /// <summary>
        /// Private, so the three instances built in the static constructor are the only ones. The
        /// name and ordinal go to java.lang.Enum, and valueType is kept for getType.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 187, 106, 103 })]
        private PhoneNumberProperties(global::System.String constantName, int ordinal, global::java.lang.Class valueType)
            : base(constantName, ordinal)
        {
            type = valueType;
            global::System.GC.KeepAlive(this);
        }
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(28)]
		public static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties[] values()
		{
			// The clone is a new array of length 3 holding the shared instances. Callers may
			// modify it without touching allConstants.
			return (global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties[])(allConstants.Clone());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(28)]
		public static global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties valueOf(global::System.String name)
		{
			// Case-sensitive lookup: "groupId" returns groupIdConstant, while "groupid" or null
			// makes java.lang.Enum.valueOf throw.
			return (global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties)(global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties>.Value, name));
		}
		
		/// <summary>
		/// Lowercase getType is a separate method from System.Object.GetType. It returns the stored
		/// java.lang.Class, not the runtime type of the constant.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType()
        {
            return type;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 173, 181, 245, 70, 245, 52 })]
        static PhoneNumberProperties()
        {
            // Instances are created in ordinal order: id is 0, number is 1, groupId is 2. Each
            // uses the java.lang.String class literal as its value type.
            idConstant = new global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties("id", 0, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            numberConstant = new global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties("number", 1, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            groupIdConstant = new global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties("groupId", 2, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            // The array order must match the ordinals, because values() exposes it as-is and index
            // i holds the constant with ordinal i.
            allConstants = new global::de.cyteren.integration.uci.java.v22.values.PhoneNumberProperties[]{
                idConstant, 
                numberConstant, 
                groupIdConstant
            };
        }
		
		#pragma warning disable 1591
		
		/// <summary>
		/// Integer mirror of the ordinals, hidden from Java. A new constant needs the same number
		/// here and in the static constructor.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			@id = 0,
			@number = 1,
			@groupId = 2,
		}
		
		#pragma warning restore 1591
    }
}
