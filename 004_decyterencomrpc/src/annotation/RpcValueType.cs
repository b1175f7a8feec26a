/*
 * Defines nine Java-style enum instances, Automatic, Integer, Boolean, String, Double, DateTime,
 * Base64, Struct and Array, that name the kinds of value a translated parameter or return value
 * may have. The static constructor builds each instance once with its name and ordinal and stores
 * them in a private array. Public static properties hand out those shared instances, values()
 * returns a copy of the array, and valueOf() finds an instance by name. The nested __Enum lists
 * the same names in the same order, so the instance with ordinal n corresponds to the __Enum
 * member whose value is n.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.annotation
{
    [Serializable]
    [Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/annotation/RpcValueType;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class RpcValueType : 
        java.lang.Enum
    {
        /// <summary>
        /// Backing field for Automatic, ordinal 0; it is assigned in the static constructor and
        /// read through the Automatic property, so every caller gets the same instance.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType automaticValue;

        /// <summary>
        /// Backing field for Integer, ordinal 1.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType integerValue;

        /// <summary>
        /// Backing field for Boolean, ordinal 2.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType booleanValue;

        /// <summary>
        /// Backing field for String, ordinal 3.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType stringValue;

        /// <summary>
        /// Backing field for Double, ordinal 4.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType doubleValue;

        /// <summary>
        /// Backing field for DateTime, ordinal 5; its enum name is the literal "DateTime".
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType dateTimeValue;

        /// <summary>
        /// Backing field for Base64, ordinal 6.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType base64Value;

        /// <summary>
        /// Backing field for Struct, ordinal 7.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType structValue;

        /// <summary>
        /// Backing field for Array, ordinal 8, the last element of __VALUES.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcValueType arrayValue;

        /// <summary>
        /// Holds all nine instances in ordinal order. It is private, so outside code reaches it
        /// only through values(), which returns a copy.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static global::de.cyteren.com.rpc.annotation.RpcValueType[] __VALUES;

        /// <summary>
        /// The constructor is private, so only the nine instances built in the static constructor
        /// exist. The string becomes name() and the default toString(), and the int becomes
        /// ordinal(), which Enum.compareTo orders by, so Automatic sorts first and Array last.
        /// </summary>
        [LineNumberTable((ushort) 8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()V")]
        private RpcValueType(string @string, int @int) : 
            base(@string, @int)
        {
            global::System.GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Clones on each call, so writes into the returned array never reach __VALUES. Index i
        /// holds the instance with ordinal i; for example, values()[7] is Struct and
        /// values().length is 9.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort) 8)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType[] values()
        {
            return (global::de.cyteren.com.rpc.annotation.RpcValueType[]) global::de.cyteren.com.rpc.annotation.RpcValueType.__VALUES.Clone();
        }

        /// <summary>
        /// Matches the exact, case-sensitive name given to the constructor. valueOf("DateTime")
        /// returns the DateTime instance. "Datetime" or an unknown name makes
        /// java.lang.Enum.valueOf throw IllegalArgumentException, and a null name throws
        /// NullPointerException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort) 8)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType valueOf(string name)
        {
            return (global::de.cyteren.com.rpc.annotation.RpcValueType) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValueType>.Value, name);
        }

        /// <summary>
        /// Runs once, before the type is first used. Every instance is created before __VALUES is
        /// filled, so the array has no null entries. The ordinals 0 to 8 passed below must stay
        /// consecutive and match both the array order and the __Enum order.
        /// </summary>
        [LineNumberTable(new byte[] {
            159, 153, 144, 112, 112, 112, 112, 112, 112, 112,
            240, 52
        })]
        static RpcValueType()
        {
            // nameof(Automatic) yields the text "Automatic" from the property declared further
            // down. Renaming that property therefore changes the name that valueOf and name() use,
            // while the entries built with literal strings would not follow a rename.
            global::de.cyteren.com.rpc.annotation.RpcValueType.automaticValue = new global::de.cyteren.com.rpc.annotation.RpcValueType(nameof (Automatic), 0);
            global::de.cyteren.com.rpc.annotation.RpcValueType.integerValue = new global::de.cyteren.com.rpc.annotation.RpcValueType(nameof (Integer), 1);
            global::de.cyteren.com.rpc.annotation.RpcValueType.booleanValue = new global::de.cyteren.com.rpc.annotation.RpcValueType(nameof (Boolean), 2);
            // Inside this class the identifier String names the String property below, not
            // System.String, and the same holds for Boolean, Double, DateTime and Array. So
            // nameof(String) gives "String", and any use of the .NET type of the same name in this
            // class needs the keyword or a global::-qualified name.
            global::de.cyteren.com.rpc.annotation.RpcValueType.stringValue = new global::de.cyteren.com.rpc.annotation.RpcValueType(nameof (String), 3);
            global::de.cyteren.com.rpc.annotation.RpcValueType.doubleValue = new global::de.cyteren.com.rpc.annotation.RpcValueType(nameof (Double), 4);
            // From here on the names are plain string literals; each must exactly match its
            // property name for valueOf lookups to agree with the properties.
            global::de.cyteren.com.rpc.annotation.RpcValueType.dateTimeValue = new global::de.cyteren.com.rpc.annotation.RpcValueType("DateTime", 5);
            global::de.cyteren.com.rpc.annotation.RpcValueType.base64Value = new global::de.cyteren.com.rpc.annotation.RpcValueType("Base64", 6);
            global::de.cyteren.com.rpc.annotation.RpcValueType.structValue = new global::de.cyteren.com.rpc.annotation.RpcValueType("Struct", 7);
            global::de.cyteren.com.rpc.annotation.RpcValueType.arrayValue = new global::de.cyteren.com.rpc.annotation.RpcValueType("Array", 8);
            // The array length of 9 must equal the number of instances created above. Adding a
            // value means a new field, a constructor call with ordinal 9, an entry here, a
            // property and an __Enum member.
            global::de.cyteren.com.rpc.annotation.RpcValueType.__VALUES = new global::de.cyteren.com.rpc.annotation.RpcValueType[9]
            {
                global::de.cyteren.com.rpc.annotation.RpcValueType.automaticValue,
                global::de.cyteren.com.rpc.annotation.RpcValueType.integerValue,
                global::de.cyteren.com.rpc.annotation.RpcValueType.booleanValue,
                global::de.cyteren.com.rpc.annotation.RpcValueType.stringValue,
                global::de.cyteren.com.rpc.annotation.RpcValueType.doubleValue,
                global::de.cyteren.com.rpc.annotation.RpcValueType.dateTimeValue,
                global::de.cyteren.com.rpc.annotation.RpcValueType.base64Value,
                global::de.cyteren.com.rpc.annotation.RpcValueType.structValue,
                global::de.cyteren.com.rpc.annotation.RpcValueType.arrayValue
            };
        }

        /// <summary>
        /// Returns the shared instance, so Automatic is the same reference as valueOf("Automatic")
        /// and values()[0].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType Automatic
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.automaticValue;
            }
        }

        /// <summary>
        /// Same instance as valueOf("Integer") and values()[1].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType Integer
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.integerValue;
            }
        }

        /// <summary>
        /// Same instance as valueOf("Boolean") and values()[2].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType Boolean
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.booleanValue;
            }
        }

        /// <summary>
        /// Same instance as valueOf("String") and values()[3]. Within this class this property
        /// hides the .NET String type.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType String
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.stringValue;
            }
        }

        /// <summary>
        /// Same instance as valueOf("Double") and values()[4].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType Double
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.doubleValue;
            }
        }

        /// <summary>
        /// Same instance as valueOf("DateTime") and values()[5].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType DateTime
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.dateTimeValue;
            }
        }

        /// <summary>
        /// Same instance as valueOf("Base64") and values()[6].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType Base64
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.base64Value;
            }
        }

        /// <summary>
        /// Same instance as valueOf("Struct") and values()[7].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType Struct
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.structValue;
            }
        }

        /// <summary>
        /// Same instance as valueOf("Array") and values()[8]; it compares greater than every other
        /// value.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcValueType Array
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcValueType.arrayValue;
            }
        }

        /// <summary>
        /// <para>Controls which type of data is allowed to be used/expected.</para>
        /// </summary>
        [Serializable]
        [HideFromJava]
        public enum __Enum
        {
            /// <summary>
            /// <para>
            /// Allows all types.
            /// <para>
            /// Expects: the value of the object to translate.
            /// </para>
            /// </para>
            /// </summary>
            Automatic,
            /// <summary>
            /// <para>
            /// Datatype: Integer
            /// <para>
            /// Allows: An Integer only.
            /// </para>
            /// <para>
            /// Expects: the Integer value (byte, short, int, long, BigInteger), not
            /// the wrapped class.
            /// </para>
            /// <para>
            /// Returns: Integer (int).
            /// </para>
            /// </para>
            /// </summary>
            Integer,
            /// <summary>
            /// <para>
            /// Datatype: Boolean
            /// <para>
            /// Allows: A Boolean only.
            /// </para>
            /// <para>
            /// Expects: a Boolean (boolean), not the wrapped class.
            /// </para>
            /// <para>
            /// Returns: Boolean (boolean).
            /// </para>
            /// </para>
            /// </summary>
            Boolean,
            /// <summary>
            /// <para>
            /// Datatype: String
            /// <para>
            /// Allows: A String only.
            /// </para>
            /// <para>
            /// Expects: a String (length == 1), not the wrapped class.
            /// </para>
            /// <para>
            /// Returns: String.
            /// </para>
            /// </para>
            /// </summary>
            String,
            /// <summary>
            /// <para>
            /// Datatype: Double
            /// <para>
            /// Allows: A Double only.
            /// </para>
            /// <para>
            /// Expects: the Double (float, double), not the wrapped class.
            /// </para>
            /// <para>
            /// Returns: Double (double).
            /// </para>
            /// </para>
            /// </summary>
            Double,
            /// <summary>
            /// <para>
            /// Datatype: DateTime
            /// <para>
            /// Allows: A
            /// <code>java.util.Calendar</code>
            /// only.
            /// </para>
            /// <para>
            /// Expects: A
            /// <code>java.util.Calendar</code>
            /// , not the wrapped class.
            /// </para>
            /// <para>
            /// Returns:
            /// <code>java.util.Calendar</code>
            /// .
            /// </para>
            /// </para>
            /// </summary>
            DateTime,
            /// <summary>
            /// <para>
            /// Datatype: Base64
            /// <para>
            /// Allows: A <code>byte[]</code> only.
            /// </para>
            /// <para>
            /// Expects: A <code>byte[]</code>.
            /// </para>
            /// <para>
            /// Returns: <code>byte[]</code>.
            /// </para>
            /// </para>
            /// </summary>
            Base64,
            /// <summary>
            /// <para>
            /// Datatype: Struct
            /// <para>
            /// Allows: A <see cref="T:de.cyteren.com.rpc.services.filetransfer.RpcFile"/> only.
            /// </para>
            /// <para>
            /// Expects: A <see cref="T:de.cyteren.com.rpc.services.filetransfer.RpcFile"/>.
            /// </para>
            /// <para>
            /// Returns: <see cref="T:de.cyteren.com.rpc.services.filetransfer.RpcFile"/>.
            /// </para>
            /// </para>
            /// </summary>
            Struct,
            /// <summary>
            /// <para>
            /// Datatype: Array
            /// <para>
            /// Allows: A
            /// <code>java.lang.Object[]</code>
            /// only.
            /// </para>
            /// <para>
            /// Expects: A
            /// <code>java.lang.Object[]</code>
            /// .
            /// </para>
            /// <para>
            /// Returns:
            /// <code>java.lang.Object[]</code>
            /// .
            /// </para>
            /// </para>
            /// </summary>
            Array,
        }
    }
}
