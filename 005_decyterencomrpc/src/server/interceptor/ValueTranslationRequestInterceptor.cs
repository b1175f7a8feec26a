/*
 * Wraps request processing with value translation: before the chain continues, each parameter is
 * converted from RPC form into a Java value guided by the method's generic parameter types, and
 * afterwards the return value is converted back and stored on the request. The factory hands out
 * the shared no-op interceptor when no translator can be built for a request, so callers always
 * receive an interceptor. Translation failures that map to Java exceptions surface as RpcException
 * with code 15.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;
using java.lang.reflect;
using de.cyteren.com.rpc.common.valuetranslation;
namespace de.cyteren.com.rpc.server.interceptor
{
	public class ValueTranslationRequestInterceptor : global::System.Object, RpcRequestInterceptor, IncomingRequestInterceptor
	{
		private ValueTranslator valueTranslator;
		public static IncomingRequestInterceptor createInterceptorForRequest(IncomingRequest request, FileTranslator fileTranslator)
		{
			ValueTranslator valueTranslator = ValueTranslator.createValueTranslatorForRequest(request, fileTranslator);
			// A null translator means there is nothing to translate for this request, so the
			// shared no-op instance is returned instead of a new object.
			return (valueTranslator != null) ? (IncomingRequestInterceptor)new ValueTranslationRequestInterceptor(valueTranslator) : global::de.cyteren.com.rpc.server.interceptor.NoOperationRequestInterceptor.INSTANCE;
		}
		private ValueTranslationRequestInterceptor(ValueTranslator valueTranslator)
		{
			this.valueTranslator = valueTranslator;
		}
		private void translateParameters(RpcRequest request, ValueTranslator valueTranslator)
		{
			object[] parameters;
			Type[] genericParameterTypes;
			try
			{
				parameters = request.getParameters();
				genericParameterTypes = request.getRpcMethod().getGenericParameterTypes();
				if (parameters != null)
				{
					int num = 0;
					while (true)
					{
						if (num >= parameters.Length)
						{
							break;
						}
						// Each parameter is replaced in place in the request's array and paired
						// with the generic type at the same index; a null parameter array skips
						// translation entirely.
						parameters[num] = valueTranslator.rpcValueToJavaValue(parameters[num], genericParameterTypes[num]);
						num++;
					}
				}
			}
			catch (global::System.Exception ex)
			{
				// Only exceptions that map to a java.lang.Exception are wrapped in an
				// RpcException; anything else is rethrown unchanged.
				global::java.lang.Exception javaException = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
				if (javaException != null)
				{
					throw new global::de.cyteren.com.rpc.RpcException(15, "Could not translate given parameter values from XML-RPC format to Java object" +
"s.", javaException);
				}
				throw;
			}
		}
		private void translateReturnValue(RpcRequest request, ValueTranslator valueTranslator)
		{
			try
			{
				object obj = request.getReturnValue();
				Type genericReturnType = request.getRpcMethod().getGenericReturnType();
				obj = valueTranslator.javaValueToRpcValue(obj, genericReturnType);
				request.setReturnValue(obj);
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception javaException = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
				if (javaException != null)
				{
					throw new global::de.cyteren.com.rpc.RpcException(15, "Could not translate return value from Java objects to XML-RPC format.", javaException);
				}
				throw;
			}
		}
		public virtual void interceptRequest(IncomingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			// The order matters: parameters must be translated before the chain invokes the
			// method, and the return value can only be read after the chain has set it.
			this.translateParameters(request, this.valueTranslator);
			interceptorChain.processRequest();
			this.translateReturnValue(request, this.valueTranslator);
		}
		public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
		{
			this.interceptRequest((IncomingRequest)request, interceptorChain);
		}
	}
}
