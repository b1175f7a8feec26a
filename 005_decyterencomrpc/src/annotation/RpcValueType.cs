/*
 * Defines a Java-style enum of the value kinds that RpcValue's rpcType member can select:
 * Automatic, Integer, Boolean, String, Double, DateTime, Base64, Struct and Array, with ordinals 0
 * to 8. The static constructor creates each kind once and also fills the private __values array.
 * values() copies that array, and valueOf() looks up a kind by its exact name. The nested __Enum
 * lists the same names in the same order, and RpcValueAttribute converts between the two by
 * ordinal.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.server;
using ikvm.@internal;
using java.lang;
using java.lang.annotation;
using java.lang.reflect;
using java.util;

namespace de.cyteren.com.rpc.annotation
{
	[Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Public | Modifiers.Enum)]
	[global::System.Serializable]
	[SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/com/rpc/annotation/RpcValueType;>;")]
	public sealed class RpcValueType : global::java.lang.Enum
	{
		[LineNumberTable(new byte[]
		{
			159,
			153,
			144,
			112,
			112,
			112,
			112,
			112,
			112,
			112,
			240,
			52
		})]
		static RpcValueType()
		{
			// The order of creation fixes the ordinals, starting with Automatic at 0. It must
			// match __Enum, because conversions go by position; for example, Base64 is 6 in both.
			RpcValueType.Automatic = new RpcValueType("Automatic", 0);
			RpcValueType.Integer = new RpcValueType("Integer", 1);
			RpcValueType.Boolean = new RpcValueType("Boolean", 2);
			RpcValueType.String = new RpcValueType("String", 3);
			RpcValueType.Double = new RpcValueType("Double", 4);
			RpcValueType.DateTime = new RpcValueType("DateTime", 5);
			RpcValueType.Base64 = new RpcValueType("Base64", 6);
			RpcValueType.Struct = new RpcValueType("Struct", 7);
			RpcValueType.Array = new RpcValueType("Array", 8);
			// Must follow the same order as the assignments above, because values() exposes this
			// order through a copy.
			RpcValueType.__values = new RpcValueType[]
			{
				RpcValueType.Automatic,
				RpcValueType.Integer,
				RpcValueType.Boolean,
				RpcValueType.String,
				RpcValueType.Double,
				RpcValueType.DateTime,
				RpcValueType.Base64,
				RpcValueType.Struct,
				RpcValueType.Array
			};
		}

		/// <summary>
		/// Private, so no kinds can exist beyond the nine made in the static constructor.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("()V")]
		[global::IKVM.Attributes.LineNumberTable(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private RpcValueType(string b, int c) : base(b, c)
		{
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns a new array on every call, so changing the result leaves __values intact.
		/// </summary>
		[LineNumberTable(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RpcValueType[] values()
		{
			return (RpcValueType[]) RpcValueType.__values.Clone();
		}

		/// <summary>
		/// The name match is exact and case-sensitive: "Struct" succeeds, while "struct" makes
		/// java.lang.Enum.valueOf throw.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RpcValueType valueOf(string name)
		{
			return (RpcValueType) global::java.lang.Enum.valueOf(ClassLiteral<RpcValueType>.Value, name);
		}

		/// <summary>
		/// The order must track the static constants, because RpcValueAttribute.rpcType casts an
		/// ordinal straight to this enum.
		/// </summary>
		[HideFromJava]
		[global::System.Serializable]
		public enum __Enum
		{
			Automatic,
			Integer,
			Boolean,
			String,
			Double,
			DateTime,
			Base64,
			Struct,
			Array
		}

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType Automatic;

		[global::IKVM.Attributes.Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType Integer;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType Boolean;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType String;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType Double;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType DateTime;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType Base64;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType Struct;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public | Modifiers.Enum)]
		public static RpcValueType Array;

		/// <summary>
		/// The private master list behind values(); callers only ever receive copies of it.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static | Modifiers.Synthetic)]
		private static RpcValueType[] __values;
	}
}
