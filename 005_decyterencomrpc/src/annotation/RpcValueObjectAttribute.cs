using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.bean;
using de.cyteren.com.rpc.call;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.client.converter;
using de.cyteren.com.rpc.client.proxy;
using de.cyteren.com.rpc.client.server;
using de.cyteren.com.rpc.logging;
using de.cyteren.com.rpc.message;
using de.cyteren.com.rpc.platform;
using de.cyteren.com.rpc.platform.dotnet;
using de.cyteren.com.rpc.platform.dotnet.smack;
using de.cyteren.com.rpc.platform.ikvmc;
using de.cyteren.com.rpc.platform.java;
using de.cyteren.com.rpc.platform.java.smack;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.server.converter;
using de.cyteren.com.rpc.server.invoker;
using de.cyteren.com.rpc.transport;
using de.cyteren.com.rpc.transport.xmpp;
using de.cyteren.com.rpc.types;
using de.cyteren.com.rpc.types.list;
using de.cyteren.com.rpc.types.map;
using de.cyteren.com.rpc.util;
using de.cyteren.com.rpc.util.i18n;
using ikvm.@internal;
using java.lang;
using java.lang.annotation;
using java.lang.reflect;
using java.util;

namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// .NET attribute form of the RpcValueObject marker for types. It carries no values, so only
	/// its presence counts.
	/// </summary>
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
