/*
 * Gives the RpcAuthRequired annotation an attribute form; its single member refers to a class. The
 * value lives in the AnnotationAttributeBase store under the key "value". The Type constructor
 * writes it there, and value() reads it back cast to java.lang.Class.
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
	[global::IKVM.Attributes.ImplementsAttribute(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcAuthRequired"
	})]
	[global::IKVM.Attributes.InnerClassAttribute("de.cyteren.com.rpc.annotation.$ProxyRpcAuthRequired", Modifiers.Final)]
	[global::IKVM.Attributes.ModifiersAttribute(Modifiers.Final)]
	public sealed class RpcAuthRequiredAttribute : AnnotationAttributeBase, RpcAuthRequired
	{
		global::java.lang.Class RpcAuthRequired.value()
		{
			return (global::java.lang.Class) base.getValue("value");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcAuthRequiredAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcAuthRequiredAttribute() : base(ClassLiteral<RpcAuthRequired>.Value)
		{
		}

		// Accepts a .NET Type, whereas value() casts the stored object to java.lang.Class when it
		// reads it.
		[HideFromJava]
		public RpcAuthRequiredAttribute(global::System.Type value) : this()
		{
			base.setValue("value", value);
		}
	}
}
