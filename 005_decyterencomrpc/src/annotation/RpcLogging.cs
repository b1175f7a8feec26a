using System;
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
	/// Runtime-retained and inherited annotation for methods and types. Because it is inherited, a
	/// level set on a class also reaches its subclasses.
	/// </summary>
	[DocumentedAttribute(new object[]
	{
		(byte)64,
		"Ljava/lang/annotation/Documented;"
	})]
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcLoggingAttribute")]
	[InheritedAttribute(new object[]
	{
		(byte)64,
		"Ljava/lang/annotation/Inherited;"
	})]
	[RetentionAttribute(new object[]
	{
		(byte)64,
		"Ljava/lang/annotation/Retention;",
		"value",
		new object[]
		{
			(byte)101,
			"Ljava/lang/annotation/RetentionPolicy, IKVM/OpenJDK/Core, Version=7/0/4335/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;",
			"RUNTIME"
		}
	})]
	[ImplementsAttribute(new string[]
	{
		"java.lang.annotation.Annotation"
	})]
	[Modifiers(Modifiers.Public | Modifiers.Abstract | Modifiers.Interface | Modifiers.Annotation)]
	[TargetAttribute(new object[]
	{
		(byte)64,
		"Ljava/lang/annotation/Target;",
		"value",
		new object[]
		{
			(byte)91,
			new object[]
			{
				(byte)101,
				"Ljava/lang/annotation/ElementType, IKVM/OpenJDK/Core, Version=7/0/4335/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;",
				"METHOD"
			},
			new object[]
			{
				(byte)101,
				"Ljava/lang/annotation/ElementType, IKVM/OpenJDK/Core, Version=7/0/4335/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;",
				"TYPE"
			}
		}
	})]
	public interface RpcLogging : Annotation
	{
		// When no level is given, the level is DEBUG.
		[global::IKVM.Attributes.AnnotationDefault(new object[]
		{
			(byte)101,
			"Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;",
			"DEBUG"
		})]
		RpcLoggingLevel value();

		[InnerClass(null, Modifiers.Static | Modifiers.Public | Modifiers.Interface | Modifiers.Abstract)]
		[global::IKVM.Attributes.SourceFile("RpcLogging.java")]
		public interface DefaultValues
		{
			[global::IKVM.Attributes.HideFromJava]
			public static class __Fields
			{
				/// <summary>
				/// Copies the interface constant so .NET callers can read it as a plain static
				/// field.
				/// </summary>
				static __Fields()
				{
					DEFAULT_LOG_LEVEL = DefaultValues.DEFAULT_LOG_LEVEL;
				}

				public static readonly RpcLoggingLevel DEFAULT_LOG_LEVEL;
			}
			public static readonly RpcLoggingLevel DEFAULT_LOG_LEVEL;
		}
	}
}
