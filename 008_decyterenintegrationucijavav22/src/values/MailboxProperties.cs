/*
 * Defines a closed set of two named constants, id and name, on top of java.lang.Enum, and gives
 * each one a java.lang.Class that records its value type. Both constants get java.lang.String. The
 * static constructor creates each instance once, in ordinal order, and caches them in a private
 * array. values() copies that array, and valueOf resolves a constant by its exact name. .NET code
 * reads the constants through the static properties, and the nested __Enum supplies plain integers
 * that match each ordinal.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v22.values
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v22/values/MailboxProperties;>;")]
    public sealed class MailboxProperties : global::java.lang.Enum
    {
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.MailboxProperties id
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return idConstant;
			}
		}
		#pragma warning restore 109
		
        /// <summary>
        /// Assigned once, by the static constructor. Reading it from outside the class first
        /// triggers that constructor, so callers never see it unset.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.MailboxProperties idConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.MailboxProperties name
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return nameConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.MailboxProperties nameConstant;
		
        /// <summary>
        /// Value type of this constant. It is fixed at construction and returned unchanged by
        /// getType.
        /// </summary>
        [global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
        private global::java.lang.Class type;
		
        /// <summary>
        /// Master list in ordinal order. It is never handed out directly; values() only ever
        /// returns a clone of it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v22.values.MailboxProperties[] allConstants;
		
		/// <summary>
		/// Has no body. Calling it only forces the static constructor to run, which fills the
		/// constants, and NoInlining keeps the call from being optimised away.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
        /// <summary>
        /// Private, so the static constructor is the only place instances come from. The base call
        /// stores the name and ordinal that java.lang.Enum uses for name(), ordinal() and
        /// compareTo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 181, 106, 103 })]
        private MailboxProperties(global::System.String constantName, int ordinal, global::java.lang.Class valueType)
            : base(constantName, ordinal)
        {
            type = valueType;
            global::System.GC.KeepAlive(this);
        }
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(28)]
		public static global::de.cyteren.integration.uci.java.v22.values.MailboxProperties[] values()
		{
			// Returns a new array on each call, so a caller that overwrites or reorders entries
			// leaves allConstants intact. The elements are the same shared instances, not copies.
			return (global::de.cyteren.integration.uci.java.v22.values.MailboxProperties[])(allConstants.Clone());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(28)]
		public static global::de.cyteren.integration.uci.java.v22.values.MailboxProperties valueOf(global::System.String name)
		{
			// Matches the name exactly, case included. "name" yields the name constant, while
			// "Name", an unknown string or null makes java.lang.Enum.valueOf throw rather than
			// return null.
			return (global::de.cyteren.integration.uci.java.v22.values.MailboxProperties)(global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v22.values.MailboxProperties>.Value, name));
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType()
        {
            return type;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 173, 181, 245, 58 })]
        static MailboxProperties()
        {
            // Ordinals 0 and 1 follow declaration order and must stay equal to the matching __Enum
            // values below.
            idConstant = new global::de.cyteren.integration.uci.java.v22.values.MailboxProperties("id", 0, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            nameConstant = new global::de.cyteren.integration.uci.java.v22.values.MailboxProperties("name", 1, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            allConstants = new global::de.cyteren.integration.uci.java.v22.values.MailboxProperties[]{
                idConstant, 
                nameConstant
            };
        }
		
		#pragma warning disable 1591
		
		/// <summary>
		/// Integer mirror of the ordinals, hidden from Java. Adding a constant means adding it here
		/// with the same number.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			@id = 0,
			@name = 1,
		}
		
		#pragma warning restore 1591
    }
}
