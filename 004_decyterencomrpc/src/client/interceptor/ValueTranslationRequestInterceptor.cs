/*
 * Wraps an outgoing RPC call so that parameters go out as RPC values and the result comes back as
 * the Java type the called method declares. The factory builds a ValueTranslator on top of an
 * automatic file transfer helper bound to the given download and upload listeners. The resulting
 * translator serves both directions for this interceptor's lifetime.
 */
namespace de.cyteren.com.rpc.client.interceptor
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

	using RpcException = de.cyteren.com.rpc.RpcException;
	using de.cyteren.com.rpc.common;
	using de.cyteren.com.rpc.common.interceptor;
	using de.cyteren.com.rpc.common.valuetranslation;

	using Object = java.lang.Object;
	using Signature = IKVM.Attributes.SignatureAttribute;
	using Type = java.lang.reflect.Type;
	using ValueTranslator = de.cyteren.com.rpc.common.valuetranslation.ValueTranslator;

	[Implements(new string[]{"de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor"})]
	public class ValueTranslationRequestInterceptor : Object, OutgoingRequestInterceptor
	{
		private readonly ValueTranslator valueTranslator;

		[ThrowsAttribute(new string[]{"de.cyteren.com.rpc.RpcException"})]
		public static OutgoingRequestInterceptor createInterceptorForRequest(OutgoingRequest request, de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener downloadListener, de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener uploadListener)
		{
			AutomaticFileTransfer automaticFileTransfer = AutomaticFileTransfer.createAutomaticFileTransferForRequest(request, downloadListener, uploadListener);
			ValueTranslator valueTranslator = ValueTranslator.createValueTranslatorForRequest(request, automaticFileTransfer);

			// With no translator, the request gets the shared no-operation interceptor instead of
			// a new instance.
			if (valueTranslator == null)
			{
				return NoOperationRequestInterceptor.INSTANCE;
			}
			return new ValueTranslationRequestInterceptor(valueTranslator);
		}

		private ValueTranslationRequestInterceptor(ValueTranslator valueTranslator)
		{
			this.valueTranslator = valueTranslator;
		}

		[ThrowsAttribute(new string[]{"de.cyteren.com.rpc.RpcException"})]
		private void translateParameters(RpcRequest request, ValueTranslator valueTranslator)
		{
			try
			{
				// Values are overwritten in place in the request's own parameter array, each
				// translated against the declared generic type at the same index; a null array is
				// skipped.
				object[] javaValues = request.getParameters();
				Type[] expectedTypes = request.getRpcMethod().getGenericParameterTypes();
				if (javaValues != null)
				{
					for (int i = 0; i < javaValues.Length; ++i)
					{
						javaValues[i] = valueTranslator.javaValueToRpcValue(javaValues[i], expectedTypes[i]);
					}
				}
			}
			catch (Exception e)
			{
				// Any failure, including one thrown by the translator, is rethrown as an
				// RpcException carrying the cause.
				throw new RpcException(-15, "Could not translate given parameter values from Java objects to XML-RPC format.", e);
			}
		}

		[ThrowsAttribute(new string[]{"de.cyteren.com.rpc.RpcException"})]
		private void translateReturnValue(RpcRequest request, ValueTranslator valueTranslator)
		{
			try
			{
				object rpcReturnValue = request.getReturnValue();
				Type expectedReturnType = request.getRpcMethod().getGenericReturnType();
				object javaValue = valueTranslator.rpcValueToJavaValue(rpcReturnValue, expectedReturnType);
				// Replaces the raw result on the request, so code reading the request after this
				// call sees the Java value.
				request.setReturnValue(javaValue);
			}
			catch (Exception e)
			{
				throw new RpcException(-15, "Could not translate return value from XML-RPC format to Java objects.", e);
			}
		}

		[ThrowsAttribute(new string[]{"de.cyteren.com.rpc.RpcException"})]
		public virtual void interceptRequest(OutgoingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			// Order matters: parameters must be in RPC form before the chain continues, and the
			// result exists only after processRequest returns; if the chain throws, no return
			// translation runs.
			translateParameters(request, valueTranslator);
			interceptorChain.processRequest();
			translateReturnValue(request, valueTranslator);
		}

		[ThrowsAttribute(new string[]{"de.cyteren.com.rpc.RpcException"})]
		public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
		{
			// Forwards to the outgoing overload; the cast throws if the request is not an
			// OutgoingRequest.
			interceptRequest((OutgoingRequest) request, interceptorChain);
		}
	}
}
