/*
 * Gives the RpcAsynchronous annotation a .NET attribute form, built on AnnotationAttributeBase,
 * which stores member values by name. The parameterless constructor binds the instance to the
 * RpcAsynchronous annotation type, and the other constructors chain to it first. They then load
 * either a whole definition array or the single boolean flag, which value() reads back.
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
	[global::IKVM.Attributes.Modifiers(Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcAsynchronous"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Delegate)]
	[global::IKVM.Attributes.InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcAsynchronous", Modifiers.Final)]
	public sealed class RpcAsynchronousAttribute : AnnotationAttributeBase, RpcAsynchronous
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcAsynchronousAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcAsynchronousAttribute() : base(ClassLiteral<RpcAsynchronous>.Value)
		{
		}

		// Stores the flag under the key "value", the same key that value() reads with
		// getBooleanValue.
		[HideFromJava]
		public RpcAsynchronousAttribute(bool value) : this()
		{
			base.setValue("value", value);
		}

		bool RpcAsynchronous.value()
		{
			return base.getBooleanValue("value");
		}
	}
}
