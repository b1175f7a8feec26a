/*
 * Defines a fixed, ordered set of seven logging levels, NONE through FATAL, as Java-style enum
 * instances. The static constructor creates each instance once and records them all in a private
 * array. Public static properties hand out those shared instances, values() returns a copy of the
 * array, and valueOf() finds an instance by name. The nested __Enum lists the same names in the
 * same order, so an instance whose ordinal is n corresponds to the __Enum member whose value is n.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.annotation
{
    [Serializable]
    [Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class RpcLoggingLevel : 
        java.lang.Enum
    {
        /// <summary>
        /// Backing field for NONE, ordinal 0; it is assigned in the static constructor and returned
        /// by the NONE property, so every caller gets the same instance and reference comparison
        /// works.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel noneLevel;

        /// <summary>
        /// Backing field for TRACE, ordinal 1, the first level after NONE.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel traceLevel;

        /// <summary>
        /// Backing field for DEBUG, ordinal 2.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel debugLevel;

        /// <summary>
        /// Backing field for INFO, ordinal 3.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel infoLevel;

        /// <summary>
        /// Backing field for WARN, ordinal 4.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel warnLevel;

        /// <summary>
        /// Backing field for ERROR, ordinal 5.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel errorLevel;

        /// <summary>
        /// Backing field for FATAL, ordinal 6, the highest ordinal and therefore the last element
        /// of __VALUES.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel fatalLevel;

        /// <summary>
        /// Holds all seven instances in ordinal order. It is private, so outside code reaches it
        /// only through values(), which hands out a copy.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel[] __VALUES;

        /// <summary>
        /// The constructor is private, so no levels exist beyond the seven built in the static
        /// constructor. The string becomes name() and the default toString(), and the int becomes
        /// ordinal(), which Enum.compareTo uses. By that rule NONE sorts before TRACE and FATAL
        /// sorts last.
        /// </summary>
        [Signature("()V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort) 8)]
        private RpcLoggingLevel(string @string, int @int) : 
            base(@string, @int)
        {
            global::System.GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Returns a fresh clone on each call, so a caller that writes into the returned array
        /// cannot change __VALUES or what later callers see. Index i holds the level with ordinal
        /// i; for example, values()[4] is WARN and values().length is 7.
        /// </summary>
        [LineNumberTable((ushort) 8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel[] values()
        {
            return (global::de.cyteren.com.rpc.annotation.RpcLoggingLevel[]) global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.__VALUES.Clone();
        }

        /// <summary>
        /// Matches the exact, case-sensitive name given to the constructor. valueOf("WARN") returns
        /// the same instance as the WARN property. Given "warn" or an unknown name,
        /// java.lang.Enum.valueOf throws IllegalArgumentException, and given null it throws
        /// NullPointerException.
        /// </summary>
        [LineNumberTable((ushort) 8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel valueOf(string name)
        {
            return (global::de.cyteren.com.rpc.annotation.RpcLoggingLevel) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcLoggingLevel>.Value, name);
        }

        /// <summary>
        /// Runs once, before the type is first used. Every level is built before __VALUES, so the
        /// array holds no null entries. The ordinal passed to each constructor must equal the
        /// instance's index in __VALUES and its position in __Enum; otherwise values(), compareTo
        /// and the .NET enum no longer line up.
        /// </summary>
        [LineNumberTable(new byte[] {
            159, 152, 112, 112, 112, 112, 112, 112, 240, 56
        })]
        static RpcLoggingLevel()
        {
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.noneLevel = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel("NONE", 0);
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.traceLevel = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel("TRACE", 1);
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.debugLevel = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel("DEBUG", 2);
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.infoLevel = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel("INFO", 3);
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.warnLevel = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel("WARN", 4);
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.errorLevel = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel("ERROR", 5);
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.fatalLevel = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel("FATAL", 6);
            // The array length of 7 must equal the number of levels created above. A new level
            // needs a new field, a constructor call with the next ordinal, an entry here, a
            // property and an __Enum member.
            global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.__VALUES = new global::de.cyteren.com.rpc.annotation.RpcLoggingLevel[7]
            {
                global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.noneLevel,
                global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.traceLevel,
                global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.debugLevel,
                global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.infoLevel,
                global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.warnLevel,
                global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.errorLevel,
                global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.fatalLevel
            };
        }

        /// <summary>
        /// Returns the shared instance rather than a new one, so NONE is the same reference as
        /// valueOf("NONE") and values()[0].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel NONE
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.noneLevel;
            }
        }

        /// <summary>
        /// Same instance as valueOf("TRACE") and values()[1].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel TRACE
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.traceLevel;
            }
        }

        /// <summary>
        /// Same instance as valueOf("DEBUG") and values()[2].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel DEBUG
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.debugLevel;
            }
        }

        /// <summary>
        /// Same instance as valueOf("INFO") and values()[3].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel INFO
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.infoLevel;
            }
        }

        /// <summary>
        /// Same instance as valueOf("WARN") and values()[4].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel WARN
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.warnLevel;
            }
        }

        /// <summary>
        /// Same instance as valueOf("ERROR") and values()[5].
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel ERROR
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.errorLevel;
            }
        }

        /// <summary>
        /// Same instance as valueOf("FATAL") and values()[6]; it compares greater than every other
        /// level.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel FATAL
        {
            [HideFromJava]
            get
            {
                return global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.fatalLevel;
            }
        }

        /// <summary>
        /// <para>Describes the different logging levels on client side.</para>
        /// </summary>
        [Serializable]
        [HideFromJava]
        public enum __Enum
        {
            /// <summary>
            /// <para>Doesn't log at all.</para>
            /// </summary>
            NONE,
            /// <summary>
            /// <para>Log at TRACE priority.</para>
            /// </summary>
            TRACE,
            /// <summary>
            /// <para>Log at DEBUG priority.</para>
            /// </summary>
            DEBUG,
            /// <summary>
            /// <para>Log at INFO priority.</para>
            /// </summary>
            INFO,
            /// <summary>
            /// <para>Log at WARN priority.</para>
            /// </summary>
            WARN,
            /// <summary>
            /// <para>Log at ERROR priority.</para>
            /// </summary>
            ERROR,
            /// <summary>
            /// <para>Log at FATAL priority.</para>
            /// </summary>
            FATAL,
        }
    }
}
