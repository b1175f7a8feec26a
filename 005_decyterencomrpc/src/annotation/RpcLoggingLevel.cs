/*
 * Defines a Java-style enum of logging levels, ordered NONE, TRACE, DEBUG, INFO, WARN, ERROR and
 * FATAL with ordinals 0 to 6. The static constructor creates each level once and also fills the
 * private __values array. values() hands out a copy of that array, and valueOf() looks up a level
 * by its exact name. The nested __Enum repeats the same names in the same order, so a .NET
 * attribute argument can name a level and its integer equals that level's ordinal.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.bean;
using de.cyteren.com.rpc.call;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.client.converter;
using de.cyteren.com.rpc.client.proxy;
using de.cyteren.com.rpc.client.server;
using de.cyteren.com.rpc.logging;
using de.cyteren.com.rpc.message;
using de.cyteren.com.rpc.platform;
using de.cyteren.com.rpc.platform.dotnet;
using de.cyteren.com.rpc.platform.dotnet.smack;
using de.cyteren.com.rpc.platform.ikvmc;
using de.cyteren.com.rpc.platform.java;
using de.cyteren.com.rpc.platform.java.smack;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.server.converter;
using de.cyteren.com.rpc.server.invoker;
using de.cyteren.com.rpc.transport;
using de.cyteren.com.rpc.transport.xmpp;
using de.cyteren.com.rpc.types;
using de.cyteren.com.rpc.types.list;
using de.cyteren.com.rpc.types.map;
using de.cyteren.com.rpc.util;
using de.cyteren.com.rpc.util.i18n;
using ikvm.@internal;
using java.lang;
using java.lang.annotation;
using java.lang.reflect;
using java.util;

namespace de.cyteren.com.rpc.annotation
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Public | Modifiers.Enum)]
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;>;")]
	public sealed class RpcLoggingLevel : global::java.lang.Enum
	{
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			152,
			112,
			112,
			112,
			112,
			112,
			112,
			240,
			56
		})]
		static RpcLoggingLevel()
		{
			// Ordinals follow the order of creation, for example DEBUG is 2 and WARN is 4.
			// Inserting or reordering a level shifts every later ordinal and breaks the positional
			// match with __Enum.
			RpcLoggingLevel.NONE = new RpcLoggingLevel("NONE", 0);
			RpcLoggingLevel.TRACE = new RpcLoggingLevel("TRACE", 1);
			RpcLoggingLevel.DEBUG = new RpcLoggingLevel("DEBUG", 2);
			RpcLoggingLevel.INFO = new RpcLoggingLevel("INFO", 3);
			RpcLoggingLevel.WARN = new RpcLoggingLevel("WARN", 4);
			RpcLoggingLevel.ERROR = new RpcLoggingLevel("ERROR", 5);
			RpcLoggingLevel.FATAL = new RpcLoggingLevel("FATAL", 6);
			// Must list every level in ordinal order, because values() returns the levels in this
			// array's order.
			RpcLoggingLevel.__values = new RpcLoggingLevel[]
			{
				RpcLoggingLevel.NONE,
				RpcLoggingLevel.TRACE,
				RpcLoggingLevel.DEBUG,
				RpcLoggingLevel.INFO,
				RpcLoggingLevel.WARN,
				RpcLoggingLevel.ERROR,
				RpcLoggingLevel.FATAL
			};
		}

		/// <summary>
		/// Private, so only the static constructor can create levels; the name and ordinal are
		/// passed to java.lang.Enum.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("()V")]
		[global::IKVM.Attributes.LineNumberTable(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private RpcLoggingLevel(string b, int c) : base(b, c)
		{
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns a fresh copy on every call, so a caller that changes the returned array cannot
		/// alter __values.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RpcLoggingLevel[] values()
		{
			return (RpcLoggingLevel[]) RpcLoggingLevel.__values.Clone();
		}

		/// <summary>
		/// Matches the exact constant name: "WARN" succeeds, while "warn" or an unknown name makes
		/// java.lang.Enum.valueOf throw.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RpcLoggingLevel valueOf(string name)
		{
			return (RpcLoggingLevel) global::java.lang.Enum.valueOf(ClassLiteral<RpcLoggingLevel>.Value, name);
		}

		/// <summary>
		/// Members must stay in the same order as the static levels, because a member maps to a
		/// level by position; for example, __Enum.ERROR is 5, the ordinal of ERROR.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::System.Serializable]
		public enum __Enum
		{
			NONE,
			TRACE,
			DEBUG,
			INFO,
			WARN,
			ERROR,
			FATAL
		}

		/// <summary>
		/// Set once in the static constructor; Java callers see this field as a final enum
		/// constant.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcLoggingLevel NONE;

		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcLoggingLevel TRACE;

		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcLoggingLevel DEBUG;

		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcLoggingLevel INFO;

		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcLoggingLevel WARN;

		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcLoggingLevel ERROR;

		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcLoggingLevel FATAL;

		/// <summary>
		/// The master array behind values(); it is kept private and only ever copied out.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static RpcLoggingLevel[] __values;
	}
}
