/*
 * Reflection helpers for the RPC layer: looking up an annotation on a procedure with fallback to
 * its interface, reducing a generic Type to its Class, and checking whether a runtime class fits a
 * declared one with primitive and wrapper types treated as interchangeable. Other helpers read the
 * auth token type named by RpcAuthRequired. The lookups share one precedence rule: the more
 * specific element, a method or the instance's own class, wins over the interface. A missing
 * annotation yields null rather than an exception.
 */
namespace de.cyteren.com.rpc.common
{
	using System;

	using de.cyteren.com.rpc.annotation;
	using de.cyteren.com.rpc.common.authentication;

	using Method = java.lang.reflect.Method;
	using ParameterizedType = java.lang.reflect.ParameterizedType;
	using Signature = IKVM.Attributes.SignatureAttribute;
	using Type = java.lang.reflect.Type;

	public class ReflectionUtils : java.lang.Object
	{

		/// <summary>
		/// The method-level annotation comes first; the interface's is consulted only if it is
		/// absent, so a method can override the interface setting.
		/// </summary>
		public static java.lang.annotation.Annotation findRpcAnnotation(java.lang.Class annotationClass, java.lang.Class rpcInterface, Method rpcProcedure)
		{
			java.lang.annotation.Annotation methodAnnotation = findRpcAnnotationFromMethod(annotationClass, rpcProcedure);
			if (methodAnnotation != null)
			{
				return methodAnnotation;
			}
			return findRpcAnnotationFromInterface(annotationClass, rpcInterface);
		}

		public static java.lang.Class getClassOfType(Type type)
		{
			// A plain Class is returned as is, and a parameterized type gives its raw class, e.g.
			// List<String> gives List. Type variables, wildcards, generic arrays and null all end
			// in IllegalArgumentException.
			if (type is java.lang.Class)
			{
				return (java.lang.Class) type;
			}
			if (type is ParameterizedType)
			{
				Type rawType = ((ParameterizedType) type).getRawType();
				if (rawType is java.lang.Class)
				{
					return (java.lang.Class) rawType;
				}
			}
			throw new java.lang.IllegalArgumentException("The raw type of given parameterized type " + type + " is not a class.");
		}

		public static bool isActualClassCompatibleToExpectedClass(java.lang.Class expected, java.lang.Class actual)
		{
			// An expected void type accepts any actual class.
			if (expected.Equals(java.lang.Void.TYPE))
			{
				return true;
			}
			if (expected.Equals(actual))
			{
				return true;
			}
			// isAssignableFrom covers subclasses and interfaces but is false between a primitive
			// and its wrapper, which the pair checks below add in both directions for all eight
			// primitives. For example, expected int with actual Integer is true, but expected long
			// with actual Integer is false, since no widening is applied.
			if (expected.isAssignableFrom(actual))
			{
				return true;
			}
			if (expected.Equals(java.lang.Integer.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Integer>.Value))
			{
				return true;
			}
			if (expected.Equals(java.lang.Boolean.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Boolean>.Value))
			{
				return true;
			}
			if (expected.Equals(java.lang.Float.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Float>.Value))
			{
				return true;
			}
			if (expected.Equals(java.lang.Double.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Double>.Value))
			{
				return true;
			}
			if (expected.Equals(java.lang.Long.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Long>.Value))
			{
				return true;
			}
			if (expected.Equals(java.lang.Byte.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Byte>.Value))
			{
				return true;
			}
			if (expected.Equals(java.lang.Short.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Short>.Value))
			{
				return true;
			}
			if (expected.Equals(java.lang.Character.TYPE) && actual.Equals(ikvm.@internal.ClassLiteral<java.lang.Character>.Value))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Integer>.Value) && actual.Equals(java.lang.Integer.TYPE))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Boolean>.Value) && actual.Equals(java.lang.Boolean.TYPE))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Float>.Value) && actual.Equals(java.lang.Float.TYPE))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Double>.Value) && actual.Equals(java.lang.Double.TYPE))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Long>.Value) && actual.Equals(java.lang.Long.TYPE))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Byte>.Value) && actual.Equals(java.lang.Byte.TYPE))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Short>.Value) && actual.Equals(java.lang.Short.TYPE))
			{
				return true;
			}
			if (expected.Equals(ikvm.@internal.ClassLiteral<java.lang.Character>.Value) && actual.Equals(java.lang.Character.TYPE))
			{
				return true;
			}
			return false;
		}

		public static java.lang.annotation.Annotation findRpcAnnotationFromMethod(java.lang.Class annotationClass, Method rpcMethod)
		{
			// A null method or interface gives null, which lets findRpcAnnotation be called with
			// either side null.
			if (rpcMethod == null)
			{
				return null;
			}
			if (!rpcMethod.isAnnotationPresent(annotationClass))
			{
				return null;
			}
			return rpcMethod.getAnnotation(annotationClass);
		}

		public static java.lang.annotation.Annotation findRpcAnnotationFromInterface(java.lang.Class annotationClass, java.lang.Class rpcInterface)
		{
			if (rpcInterface == null)
			{
				return null;
			}
			if (!rpcInterface.isAnnotationPresent(annotationClass))
			{
				return null;
			}
			return rpcInterface.getAnnotation(annotationClass);
		}

		/// <summary>
		/// Returns the class held by the annotation's value, or null when the class carries no
		/// RpcAuthRequired annotation.
		/// </summary>
		private static java.lang.Class determineAuthTokenTypeOfClass(java.lang.Class clazz)
		{
			RpcAuthRequired authAnnotation = (RpcAuthRequired) clazz.getAnnotation(ikvm.@internal.ClassLiteral<RpcAuthRequired>.Value);
			if (authAnnotation != null)
			{
				return authAnnotation.value();
			}
			else
			{
				return null;
			}
		}

		private ReflectionUtils()
		{
		}

		public static java.lang.Class determineAuthTokenTypeOfRpcInstanceOrInterface(object rpcInstance, java.lang.Class rpcInterface)
		{
			// The runtime class of the instance is checked before the interface, so an
			// implementation's annotation takes precedence.
			java.lang.Class authTokenType = determineAuthTokenTypeOfClass(ikvm.runtime.Util.getClassFromObject(rpcInstance));
			if (authTokenType == null)
			{
				authTokenType = determineAuthTokenTypeOfClass(rpcInterface);
			}
			return authTokenType;
		}

		public static java.lang.Class determineAuthTokenTypeOfMethod(Method rpcMethod)
		{
			// Only the method itself is inspected; no fallback to the class or interface happens
			// here.
			RpcAuthRequired authAnnotation = (RpcAuthRequired) rpcMethod.getAnnotation(ikvm.@internal.ClassLiteral<RpcAuthRequired>.Value);
			if (authAnnotation != null)
			{
				return authAnnotation.value();
			}
			else
			{
				return null;
			}
		}
	}
}
