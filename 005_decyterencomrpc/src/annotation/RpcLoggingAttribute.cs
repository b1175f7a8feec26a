/*
 * Gives the RpcLogging annotation an attribute form that stores the chosen level under the key
 * "value" in AnnotationAttributeBase. The level comes either from a definition array or from the
 * __Enum constructor. value() reads it back cast to RpcLoggingLevel.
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
	[global::IKVM.Attributes.InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcLogging", Modifiers.Final)]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Delegate)]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcLogging"
	})]
	public sealed class RpcLoggingAttribute : AnnotationAttributeBase, RpcLogging
	{
		RpcLoggingLevel RpcLogging.value()
		{
			return (RpcLoggingLevel) base.getValue("value");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcLoggingAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcLoggingAttribute() : base(ClassLiteral<RpcLogging>.Value)
		{
		}

		// Takes the plain __Enum, whose members match the RpcLoggingLevel constants by position
		// (NONE is 0 through FATAL at 6), while value() casts the stored object to
		// RpcLoggingLevel.
		[HideFromJava]
		public RpcLoggingAttribute(RpcLoggingLevel.__Enum value) : this()
		{
			base.setValue("value", value);
		}
	}
}
