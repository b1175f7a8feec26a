/*
 * Gives the RpcInterface annotation an attribute form that carries one string under the key
 * "value". Its AttributeUsage lists type targets but no method target, so it can be placed on
 * types only. The parameterless constructor is private, so a usage must supply either the string
 * or a full definition array.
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
		"de.cyteren.com.rpc.annotation.RpcInterface"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Delegate)]
	[global::IKVM.Attributes.Modifiers(Modifiers.Final)]
	[global::IKVM.Attributes.InnerClassAttribute("de.cyteren.com.rpc.annotation.$ProxyRpcInterface", Modifiers.Final)]
	public sealed class RpcInterfaceAttribute : AnnotationAttributeBase, RpcInterface
	{
		string RpcInterface.value()
		{
			return (string) base.getValue("value");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcInterfaceAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		// Private: it binds the instance to the RpcInterface annotation type but leaves value
		// unset, so outside code cannot create an instance without a value.
		private RpcInterfaceAttribute() : base(ClassLiteral<RpcInterface>.Value)
		{
		}

		[HideFromJava]
		public RpcInterfaceAttribute(string value) : this()
		{
			base.setValue("value", value);
		}
	}
}
