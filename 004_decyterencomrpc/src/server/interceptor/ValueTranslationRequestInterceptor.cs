/*
 * Wraps request handling in value translation. Before the rest of the chain runs, each incoming
 * parameter is converted from its RPC form into an object of the method's declared generic
 * parameter type. After the chain returns, the return value is converted back to RPC form and
 * stored on the request. createInterceptorForRequest is the entry point: it asks ValueTranslator
 * for a translator suited to the request and file translator, and falls back to the shared
 * no-operation interceptor when it gets none. Failures in either direction are wrapped in an
 * RpcException with code 15.
 */
using System;

namespace de.cyteren.com.rpc.server.interceptor
{
	[global::IKVM.Attributes.SourceFile("ValueTranslationRequestInterceptor.java")]
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor" })]
	public class ValueTranslationRequestInterceptor : global::java.lang.Object, IncomingRequestInterceptor, de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<+Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/valuetranslation/FileTranslator;)Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 170, 136, 131, 166 })]
		public static global::de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor createInterceptorForRequest(global::de.cyteren.com.rpc.server.IncomingRequest request, global::de.cyteren.com.rpc.common.valuetranslation.FileTranslator fileTranslator)
		{
			// The translator is chosen per request from the request and the file translator. Each
			// call therefore builds its own interceptor around the translator it gets, and a null
			// result means there is nothing to translate.
			global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator valueTranslator = global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator.createValueTranslatorForRequest(request, fileTranslator);
			if (valueTranslator == null)
			{
				// With no translator, the shared forwarding-only instance is returned and no new
				// object is allocated. Parameters and return value then pass through untouched.
				return global::de.cyteren.com.rpc.server.interceptor.NoOperationRequestInterceptor.instance;
			}
			else
			{
				return new global::de.cyteren.com.rpc.server.interceptor.ValueTranslationRequestInterceptor(valueTranslator);
			}
		}

		// Set once in the constructor and used for both directions: parameters on the way in, the
		// return value on the way out.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator valueTranslator;
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 181, 104, 103 })]
		private ValueTranslationRequestInterceptor(global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator valueTranslator)
		{
			this.valueTranslator = valueTranslator;
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;Lde/cyteren/com/rpc/common/valuetranslation/ValueTranslator;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 29, 103, 140, 138, 15, 251, 73, 226, 60, 130, 180 })]
		private void translateParameters(global::de.cyteren.com.rpc.common.RpcRequest request, global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator translator)
		{
			try
			{
				// Values are converted in place inside the array returned by getParameters, and no
				// setter is called. The request sees the converted values only if this array is
				// the request's own.
				object[] parameters = request.getParameters();
				global::java.lang.reflect.Type[] genericParameterTypes = request.getRpcMethod().getGenericParameterTypes();
				// A null parameter array is skipped entirely; an empty array simply runs the loop
				// zero times.
				if (parameters != null)
				{
					for (int i = 0; i < parameters.Length; i++)
					{
						// Position i pairs the i-th value with the i-th declared generic type. If
						// there are more values than declared types, the index goes out of range
						// inside the try block.
						parameters[i] = translator.rpcValueToJavaValue(parameters[i], genericParameterTypes[i]);
					}
				}
			}
			catch (global::System.Exception obj)
			{
				// Only failures that map to a java.lang.Exception are wrapped. For anything else
				// the mapping yields null, and the original is rethrown as it is.
				global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(obj, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				// Code 15 is shared with the return-value direction; only the message tells the
				// two apart. The mapped exception is kept as the cause.
				throw new global::de.cyteren.com.rpc.RpcException(15, "Could not translate given parameter values from XML-RPC format to Java objects.", exception);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;Lde/cyteren/com/rpc/common/valuetranslation/ValueTranslator;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 11, 103, 140, 137, 254, 70, 226, 60, 129, 179 })]
		private void translateReturnValue(global::de.cyteren.com.rpc.common.RpcRequest request, global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator translator)
		{
			try
			{
				// Read after processRequest has run, converted according to the method's declared
				// generic return type, then written back with setReturnValue so later code sees
				// the RPC form.
				object returnValue = request.getReturnValue();
				global::java.lang.reflect.Type genericReturnType = request.getRpcMethod().getGenericReturnType();
				returnValue = translator.javaValueToRpcValue(returnValue, genericReturnType);
				request.setReturnValue(returnValue);
			}
			catch (global::System.Exception obj)
			{
				global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(obj, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				throw new global::de.cyteren.com.rpc.RpcException(15, "Could not translate return value from Java objects to XML-RPC format.", exception);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 0, 141, 134, 111 })]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.server.IncomingRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// Order matters here. Parameters must be converted before processRequest invokes the
			// method, and a return value exists only after it returns. If processRequest throws,
			// translateReturnValue is never reached.
			this.translateParameters(request, this.valueTranslator);
			interceptorChain.processRequest();
			this.translateReturnValue(request, this.valueTranslator);
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(20)]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest x0, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink x1)
		{
			// Overload for the general RpcRequest type. It casts to IncomingRequest and forwards,
			// so a request of another runtime type fails at the cast.
			this.interceptRequest((global::de.cyteren.com.rpc.server.IncomingRequest)(object)x0, x1);
		}
	}
}
