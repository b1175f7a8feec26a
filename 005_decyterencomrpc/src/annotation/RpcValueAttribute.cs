/*
 * Gives the RpcValue annotation an attribute form, allowed only on fields, with four members: the
 * string value, minVersion, maxVersion and rpcType. Each member sits in the
 * AnnotationAttributeBase store under its own name. The interface methods read from that store.
 * The .NET properties send their getters through those methods and their setters straight into the
 * store, so both paths see the same data.
 */
using System;
using System.ComponentModel;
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
	[global::IKVM.Attributes.ImplementsAttribute(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcValue"
	})]
	[global::IKVM.Attributes.Modifiers(Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcValue", Modifiers.Final)]
	[global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public sealed class RpcValueAttribute : AnnotationAttributeBase, RpcValue
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcValueAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcValueAttribute() : base(ClassLiteral<RpcValue>.Value)
		{
		}

		[HideFromJava]
		public RpcValueAttribute(string value) : this()
		{
			base.setValue("value", value);
		}

		string RpcValue.value()
		{
			return (string) base.getValue("value");
		}

		int RpcValue.minVersion()
		{
			return base.getIntValue("minVersion");
		}

		// A .NET attribute usage sets this as a named argument. The getter goes through
		// minVersion(), so both read the same "minVersion" entry.
		[HideFromJava]
		public int minVersion
		{
			[HideFromJava]
			get
			{
				return ((RpcValue) this).minVersion();
			}
			[HideFromJava]
			set
			{
				base.setValue("minVersion", value);
			}
		}

		int RpcValue.maxVersion()
		{
			return base.getIntValue("maxVersion");
		}

		[HideFromJava]
		public int maxVersion
		{
			[HideFromJava]
			get
			{
				return ((RpcValue) this).maxVersion();
			}
			[HideFromJava]
			set
			{
				base.setValue("maxVersion", value);
			}
		}

		RpcValueType RpcValue.rpcType()
		{
			return (RpcValueType) base.getValue("rpcType");
		}

		// The getter converts the stored RpcValueType to __Enum through its ordinal; for example,
		// Struct, with ordinal 7, comes back as __Enum.Struct. This works only while both enums
		// keep the same order.
		[HideFromJava]
		public RpcValueType.__Enum rpcType
		{
			[HideFromJava]
			get
			{
				return (RpcValueType.__Enum) ((RpcValue) this).rpcType().ordinal();
			}
			[HideFromJava]
			set
			{
				base.setValue("rpcType", value);
			}
		}
	}
}
