/*
 * Gives the RpcValueTranslation annotation an attribute form with three members: the boolean
 * value, an int version and the boolean automaticFileTransfer. Each is stored under its own name,
 * and the interface methods read them with the base class's typed getters. The version and
 * automaticFileTransfer properties let a .NET attribute usage set those members as named
 * arguments, and they read back through the same interface methods. Only value has its own
 * constructor.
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
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Delegate)]
	[global::IKVM.Attributes.InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcValueTranslation", Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcValueTranslation"
	})]
	public sealed class RpcValueTranslationAttribute : AnnotationAttributeBase, RpcValueTranslation
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcValueTranslationAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcValueTranslationAttribute() : base(ClassLiteral<RpcValueTranslation>.Value)
		{
		}

		[HideFromJava]
		public RpcValueTranslationAttribute(bool value) : this()
		{
			base.setValue("value", value);
		}

		bool RpcValueTranslation.value()
		{
			return base.getBooleanValue("value");
		}

		int RpcValueTranslation.version()
		{
			return base.getIntValue("version");
		}

		// The getter and setter share the "version" key, so a number set here is exactly what
		// version() returns.
		[HideFromJava]
		public int version
		{
			[HideFromJava]
			get
			{
				return ((RpcValueTranslation) this).version();
			}
			[HideFromJava]
			set
			{
				base.setValue("version", value);
			}
		}

		bool RpcValueTranslation.automaticFileTransfer()
		{
			return base.getBooleanValue("automaticFileTransfer");
		}

		// Stored under "automaticFileTransfer" and read back through getBooleanValue, so the
		// property and the interface method always agree.
		[HideFromJava]
		public bool automaticFileTransfer
		{
			[HideFromJava]
			get
			{
				return ((RpcValueTranslation) this).automaticFileTransfer();
			}
			[HideFromJava]
			set
			{
				base.setValue("automaticFileTransfer", value);
			}
		}
	}
}
