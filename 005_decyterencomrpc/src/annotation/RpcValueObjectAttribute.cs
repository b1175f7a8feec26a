/*
 * Gives the RpcValueObject annotation an attribute form. It is a marker with no members and may be
 * placed on types but not on methods or fields. The parameterless constructor binds it to the
 * RpcValueObject annotation type, and the array constructor also passes a definition to
 * setDefinition. There is no member value to read back.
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
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Delegate)]
	[global::IKVM.Attributes.Modifiers(Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcValueObject", Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcValueObject"
	})]
	public sealed class RpcValueObjectAttribute : AnnotationAttributeBase, RpcValueObject
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcValueObjectAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcValueObjectAttribute() : base(ClassLiteral<RpcValueObject>.Value)
		{
		}
	}
}
