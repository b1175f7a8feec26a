/*
 * Gives the RpcTimeout annotation an attribute form whose one member is a long stored under the
 * key "value". The long constructor writes it, and value() reads it back through the base class's
 * typed getLongValue. No unit or range is checked here, so any long, including zero or a negative
 * number, is stored as given.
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
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Delegate)]
	[global::IKVM.Attributes.Modifiers(Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcTimeout", Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcTimeout"
	})]
	public sealed class RpcTimeoutAttribute : AnnotationAttributeBase, RpcTimeout
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcTimeoutAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcTimeoutAttribute() : base(ClassLiteral<RpcTimeout>.Value)
		{
		}

		// Stores the number unchanged under "value"; whatever reads value() decides what the
		// number means.
		[HideFromJava]
		public RpcTimeoutAttribute(long value) : this()
		{
			base.setValue("value", value);
		}

		long RpcTimeout.value()
		{
			return base.getLongValue("value");
		}
	}
}
