/*
 * Gives the RpcProcedure annotation an attribute form, allowed only on methods, that holds one
 * string under the key "value". The parameterless constructor is private, so a usage supplies
 * either the string or a full definition array. value() reads the stored string back.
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
		"de.cyteren.com.rpc.annotation.RpcProcedure"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Method)]
	[global::IKVM.Attributes.Modifiers(Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcProcedure", Modifiers.Final)]
	public sealed class RpcProcedureAttribute : AnnotationAttributeBase, RpcProcedure
	{
		string RpcProcedure.value()
		{
			return (string) base.getValue("value");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcProcedureAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		// Private: it only binds the annotation type, and each public constructor chains here
		// before storing its own data.
		private RpcProcedureAttribute() : base(ClassLiteral<RpcProcedure>.Value)
		{
		}

		[HideFromJava]
		public RpcProcedureAttribute(string value) : this()
		{
			base.setValue("value", value);
		}
	}
}
