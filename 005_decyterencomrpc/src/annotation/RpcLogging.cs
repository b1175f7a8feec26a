/*
 * Declares the RpcLogging annotation type. Its one member, value(), selects an RpcLoggingLevel and
 * falls back to DEBUG when a usage leaves it out. The annotation is marked documented and
 * inherited, is kept at runtime, and may be placed on methods and types, so the level can be read
 * by reflection while the program runs. RpcLoggingAttribute is named as the .NET attribute that
 * stands for this annotation.
 */
using System;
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
		// When an annotation omits value, it gets DEBUG, the same level as
		// DefaultValues.__Fields.DEFAULT_LOG_LEVEL.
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
				/// The interface constant, held here as .NET interfaces cannot hold fields; the
				/// level of a call without RpcLogging, as value()'s default.
				/// </summary>
				static __Fields()
				{
					// Reading RpcLoggingLevel.DEBUG here runs RpcLoggingLevel's static constructor
					// first, so the constant is already non-null when it is copied.
					DEFAULT_LOG_LEVEL = RpcLoggingLevel.DEBUG;
				}

				public static readonly RpcLoggingLevel DEFAULT_LOG_LEVEL;
			}
		}
	}
}
