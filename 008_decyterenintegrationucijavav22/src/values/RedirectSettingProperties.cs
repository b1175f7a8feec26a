/*
 * Defines ten constants on java.lang.Enum. Each carries a default OrderDirection and a
 * java.lang.Class for the kind of value it stands for. The static constructor gives every constant
 * OrderDirection.ascendingConstant. The value types are java.lang.String for seven of them,
 * java.lang.Boolean for enabled, java.util.List for mailboxes and java.lang.Integer for timeout.
 * Reading OrderDirection.ascendingConstant inside that constructor runs OrderDirection's static
 * constructor first, so the default is never null. values() clones the private array of all ten in
 * ordinal order, valueOf resolves exact names, and the nested __Enum repeats the ordinals 0 to 9.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.java.v22.values
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v22/values/RedirectSettingProperties;>;")]
    public sealed class RedirectSettingProperties : global::java.lang.Enum
    {
		
		#pragma warning disable 109
		/// <summary>
		/// The instance field for the value type is called clazz because C# does not let a field
		/// and this static property share the name type in one class.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties type
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return typeConstant;
			}
		}
		#pragma warning restore 109
		
        /// <summary>
        /// Like each constant field here, it is assigned only in the static constructor, and any
        /// outside read runs that constructor first.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties typeConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// Like the other properties, its getter is hidden from Java, which sees a public static
		/// final enum constant through the Modifiers attribute.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties calledNumber
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return calledNumberConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties calledNumberConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties groupId
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return groupIdConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties groupIdConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// The enabled constant is the only one whose getType returns java.lang.Boolean.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties enabled
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return enabledConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties enabledConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// destinationType has ordinal 4. getType returns java.lang.String for it, not
		/// RedirectSettingDestinationType.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties destinationType
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return destinationTypeConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties destinationTypeConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties destination
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return destinationConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties destinationConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// The mailboxes constant is the only one whose getType returns java.util.List. The element
		/// type is not recorded.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties mailboxes
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return mailboxesConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties mailboxesConstant;
		
		#pragma warning disable 109
		/// <summary>
		/// Ordinal 7, with java.lang.Integer as its value type. It is a different object from
		/// RedirectSettingType.TIMEOUT, even though both backing fields are named timeoutConstant.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties timeout
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return timeoutConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties timeoutConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties lastDestinationMailbox
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return lastDestinationMailboxConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties lastDestinationMailboxConstant;
		
		#pragma warning disable 109
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        new public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties lastDestinationNumber
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return lastDestinationNumberConstant;
			}
		}
		#pragma warning restore 109
		
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties lastDestinationNumberConstant;
		
        /// <summary>
        /// Default sort direction for this constant, set at construction. The static constructor
        /// passes ASCENDING for all ten.
        /// </summary>
        private global::de.cyteren.integration.uci.java.v22.values.OrderDirection defaultOrderDirection;
		
        /// <summary>
        /// Value type for this constant, returned by getType. It is named clazz because the name
        /// type is already taken by a static property.
        /// </summary>
        [global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
        private global::java.lang.Class clazz;
		
        /// <summary>
        /// All ten constants in ordinal order. Index i holds the constant with ordinal i, and
        /// values() only returns clones of it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties[] allConstants;
		
		/// <summary>
		/// Empty: a call only forces the static constructor to run, which also brings
		/// OrderDirection up through its field read.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
        /// <summary>
        /// Private, so the ten instances from the static constructor are the complete set. The name
        /// and ordinal go to java.lang.Enum, and the last two arguments are kept for the two
        /// getters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lde/cyteren/integration/uci/java/v22/values/OrderDirection;Ljava/lang/Class<*>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 40, 106, 103, 104 })]
        private RedirectSettingProperties(global::System.String constantName, int ordinal, global::de.cyteren.integration.uci.java.v22.values.OrderDirection orderDirection, global::java.lang.Class valueType)
            : base(constantName, ordinal)
        {
            defaultOrderDirection = orderDirection;
            clazz = valueType;
            System.GC.KeepAlive(this);
        }
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(31)]
		public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties[] values()
		{
			// Returns a new array of length 10 on each call. Sorting or overwriting it leaves
			// allConstants and later results unchanged.
			return (global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties[])(allConstants.Clone());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(31)]
		public static global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties valueOf(global::System.String name)
		{
			// Exact, case-sensitive match on the constructor name. For example,
			// "lastDestinationNumber" returns the constant with ordinal 9, while
			// "LastDestinationNumber" or null makes java.lang.Enum.valueOf throw.
			return (global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties)(global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties>.Value, name));
		}
		
        /// <summary>
        /// Returns whatever was passed in at construction. With the current static constructor,
        /// that is OrderDirection.ASCENDING for every constant.
        /// </summary>
        public global::de.cyteren.integration.uci.java.v22.values.OrderDirection getDefaultOrderDirection()
        {
            return defaultOrderDirection;
        }
        
		/// <summary>
		/// Lowercase getType is separate from System.Object.GetType. It returns the stored
		/// java.lang.Class, such as java.lang.Integer for timeout.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
        public global::java.lang.Class getType()
        {
            return clazz;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 180, 250, 70, 186, 186, 250, 70, 250, 72, 250, 71, 250, 70, 186, 186, 251, 12 })]
        static RedirectSettingProperties()
        {
            // Reading OrderDirection.ascendingConstant here triggers OrderDirection's static
            // constructor before the value is passed, so the argument is its ASCENDING instance
            // rather than null. Ordinals run 0 to 9 in the order of these lines.
            typeConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("type", 0, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            calledNumberConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("calledNumber", 1, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            groupIdConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("groupId", 2, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            enabledConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("enabled", 3, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.Boolean>.Value);
            destinationTypeConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("destinationType", 4, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            destinationConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("destination", 5, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            mailboxesConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("mailboxes", 6, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.util.List>.Value);
            timeoutConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("timeout", 7, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.Integer>.Value);
            lastDestinationMailboxConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("lastDestinationMailbox", 8, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            lastDestinationNumberConstant = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties("lastDestinationNumber", 9, global::de.cyteren.integration.uci.java.v22.values.OrderDirection.ascendingConstant, global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            // This array order must follow the ordinals given above, because values() and
            // index-based use rely on position matching ordinal.
            allConstants = new global::de.cyteren.integration.uci.java.v22.values.RedirectSettingProperties[]{
                typeConstant, 
                calledNumberConstant, 
                groupIdConstant, 
                enabledConstant, 
                destinationTypeConstant, 
                destinationConstant, 
                mailboxesConstant, 
                timeoutConstant, 
                lastDestinationMailboxConstant, 
                lastDestinationNumberConstant
            };
        }
		
		#pragma warning disable 1591
		
		/// <summary>
		/// Integer mirror of the ten ordinals, hidden from Java. Adding or reordering a constant
		/// needs the same change here and in the static constructor.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			@type = 0,
			@calledNumber = 1,
			@groupId = 2,
			@enabled = 3,
			@destinationType = 4,
			@destination = 5,
			@mailboxes = 6,
			@timeout = 7,
			@lastDestinationMailbox = 8,
			@lastDestinationNumber = 9,
		}
		
		#pragma warning restore 1591
    }
}
