/*
 * Acts as the invocation handler behind RPC proxies, turning each call on a proxied interface
 * method into an OutgoingRequest and returning the result from it. The request is run through an
 * interceptor chain whose last step is a processor from the processor factory, then its return
 * value is checked against the method's declared return type. The chain is rebuilt on every call
 * from the client's interceptors, this caller's own interceptors, per-request asynchronous and
 * value-translation interceptors, the events interceptor and the shared logging interceptor.
 * Listeners hear when a request is created, sent, returned, finished or failed. On failure the
 * exception is unwrapped, offered to an optional converter and, if the proxy method cannot throw
 * it, replaced by one it can.
 */
using ikvm.@internal;
using ikvm.runtime;
using java.lang;
using java.lang.reflect;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using Exception = System.Exception;

namespace de.cyteren.com.rpc.client
{
	/// <summary>
	/// One instance serves one proxy and keeps that proxy's target token, interface, name prefix,
	/// interceptors, listeners and exception converter for every call made through it.
	/// </summary>
	[Implements(new string[] {
		"java.lang.reflect.InvocationHandler"
	})]
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Ljava/lang/reflect/InvocationHandler;")]
	public class RpcRequestCaller : global::java.lang.Object, global::java.lang.reflect.InvocationHandler
	{
		// Shared by every caller and created once in the static constructor; it is always the last
		// interceptor in each chain.
		[Signature("Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static global::de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor loggingRequestInterceptor;
		
		// Distributes OutgoingRequestEventListener callbacks: invoke raises created, finished and
		// error, while the events interceptor raises sending and returned.
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportToken;>;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private com.rpc.common.events.EventsProviderSupport eventsSupport;
		
		// Passed into every OutgoingRequest this caller creates, so all calls through one proxy go
		// to the same target.
		[Signature("TTransportToken;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken;
		
		// Unlike the other constructor arguments this is not checked for null before being handed
		// to createRequestWithPrefix.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string rpcNamePrefix;
		
		// Asked for a new processor on every call; that processor sits at the end of the chain,
		// after all interceptors.
		[Signature("Lde/cyteren/com/rpc/client/OutgoingRequestProcessorFactory<TTransportToken;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private OutgoingRequestProcessorFactory processorFactory;
		
		[Signature("Ljava/lang/Class<*>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Class rpcInterface;
		
		// Supplies the interceptors that run first in every chain and the fallback exception
		// converter.
		[Signature("Lde/cyteren/com/rpc/client/RpcClientBase<TTransportToken;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private RpcClientBase rpcClient;
		
		// Per-caller interceptors, newest first, placed after the client's interceptors in each
		// chain.
		[Signature("Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::java.util.List requestInterceptors;
		
		// One instance reused for every call; it reads the listeners through the owner each time
		// it runs.
		[Signature("Lde/cyteren/com/rpc/client/RpcRequestCaller<TTransportToken;>.EventsRequestInterceptor;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private EventsRequestInterceptor eventsRequestInterceptor;
		
		// Its distributor is handed to the value-translation interceptor of each request as the
		// download listener.
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private com.rpc.common.events.EventsProviderSupport downloadEventsSupport;
		
		// Its distributor is handed to the value-translation interceptor of each request as the
		// upload listener.
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private com.rpc.common.events.EventsProviderSupport uploadEventsSupport;
		
		// Not final and may be null; when null, findExceptionConverter falls back to the client's
		// converter.
		[Signature("Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
		private global::de.cyteren.com.rpc.client.RpcExceptionConverter exceptionConverter;
		
		[SpecialName]
		private static CallerID callerId;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void cg()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChain<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
		[LineNumberTable(134)]
		[Throws(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		private com.rpc.common.interceptor.RequestInterceptorChain prepareRequestInterceptorChain(OutgoingRequest request)
		{
			com.rpc.common.interceptor.RequestInterceptorChain.cq();
			// The list order from prepareRequestInterceptors is the order in which interceptors
			// run around the new processor.
			return new com.rpc.common.interceptor.RequestInterceptorChain(request, processorFactory.createOutgoingRequestProcessor(), prepareRequestInterceptors(request));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;)V")]
		[LineNumberTable(new byte[] {
			160, 123, 145, 136, 150, 255, 13, 71, 140, 169,
			223, 13
		})]
		[Throws(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		private static void validateReturnValueType(com.rpc.common.RpcRequest rpcRequestBase)
		{
			// The generic return type is reduced to a plain Class so it can be compared with the
			// runtime class of the value.
			Class clazz = com.rpc.common.ReflectionUtils.getClassOfType(rpcRequestBase.getRpcMethod().getGenericReturnType());
			if (rpcRequestBase.getReturnValue() == null)
			{
				// A null result is accepted for reference types and void; for a primitive return
				// such as int it fails with code -10, since null cannot be unboxed to it.
				if (clazz.isPrimitive() && clazz != global::java.lang.Void.TYPE)
				{
					int retCode = -10;
					string message = new StringBuilder().append("RPC server returned null instead of a primitive of type: ").append(clazz.getName()).toString();
					throw new com.rpc.RpcException(retCode, message);
				}
			}
			else
			{
				// The runtime class of the returned value, not its declared type, is what gets
				// checked against the expected class.
				Class clazz2 = global::java.lang.Object.instancehelper_getClass(rpcRequestBase.getReturnValue());
				if (!com.rpc.common.ReflectionUtils.isActualClassCompatibleToExpectedClass(clazz, clazz2))
				{
					int retCode2 = -10;
					string message2 = new StringBuilder().append("RPC server returned wrong result type: ").append(clazz2.getName()).toString();
					throw new com.rpc.RpcException(retCode2, message2);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 85, 136, 167, 221, 103, 131, 194
		})]
		[Throws(new string[] {
			"java.lang.Throwable"
		})]
		private static Exception unpackApplicationException(Exception exception, Method method)
		{
			if (exception is com.rpc.RpcException)
			{
				com.rpc.RpcException original = (com.rpc.RpcException)exception;
				// Only these three codes are unwrapped, and only when a cause is present; any
				// other exception, or one of these codes without a cause, is returned unchanged.
				if (original.getCode() == 1 || original.getCode() == 16 || original.getCode() == -16)
				{
					Exception cause = Throwable.instancehelper_getCause(original);
					if (cause != null)
						return cause;
				}
			}
			return exception;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)Ljava/lang/Throwable;")]
		[LineNumberTable(new byte[] {
			90, 103, 130, 198, 137, 131, 176, 142, 255, 4,
			73, 226, 60, 129, 206
		})]
		private Exception invokeExceptionConverter(Exception exception, OutgoingRequest request)
		{
			// A converter set on this caller wins over the client's; with neither, the exception
			// passes through untouched.
			RpcExceptionConverter converter = findExceptionConverter();
			Exception ret = exception;
			if (converter != null)
			{
				try
				{
					// The converter may return any Throwable, so the result is checked for null
					// and for whether the proxy method may throw it.
					ret = converter.convertExceptionToBeThrownOnProxy(exception, request);
					if (ret == null)
					{
						ret = new com.rpc.RpcException(-17, "RpcExceptionConverter returned null instead of a valid Throwable.", exception);
					}
					else if (!canBeThrown(ret, request.getRpcMethod()))
					{
						// Here the converter's result is kept as the cause, whereas the null case
						// keeps the original exception as the cause.
						ret = new com.rpc.RpcException(-17, "Throwable returned by RpcExceptionConverter cannot be thrown from proxy method.", ret);
					}
				}
				catch (Exception ex)
				{
					// A failure that does not map to a java.lang.Exception is rethrown as it is
					// instead of being turned into an RpcException.
					if (IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
					// The converter's own failure is dropped; the exception that was being
					// converted becomes the cause.
					ret = new com.rpc.RpcException(-17, "RpcExceptionConverter did throw an exception.", exception);
				}
			}
			return ret;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 106, 136, 130, 103, 149, 138, 226, 60, 230,
			71
		})]
		private static bool canBeThrown(Exception exception, Method method)
		{
			// Unchecked exceptions need no declaration, so they may always leave the proxy method.
			if (exception is RuntimeException)
				return true;
			Class clazz = global::java.lang.Object.instancehelper_getClass(exception);
			// A checked exception passes if any declared type is the same class or a supertype:
			// with throws IOException, a FileNotFoundException passes but an SQLException does
			// not. A checked exception that fails this test would otherwise leave a
			// java.lang.reflect.Proxy wrapped as UndeclaredThrowableException.
			Class[] exceptionTypes = method.getExceptionTypes();
			int num = exceptionTypes.Length;
			int index = 0;
			while (index < num)
			{
				Class exceptionType = exceptionTypes[index];
				if (exceptionType.isAssignableFrom(clazz))
				{
					return true;
				}
				index++;
			}
			return false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			122, 136, 141, 136, 141
		})]
		private Exception createRpcRuntimeException(Exception rootCauseException, Exception secondCauseException)
		{
			// The second exception is returned as it is unless it is an RpcException, in which
			// case it is wrapped in RpcRuntimeException.
			Exception throwableEx = secondCauseException;
			if (throwableEx is com.rpc.RpcException)
			{
				throwableEx = new RpcRuntimeException((com.rpc.RpcException)throwableEx);
			}
			// An RpcException root cause wins over the second exception: with root RpcException A
			// and second RpcException B, the result wraps A, not B.
			if (rootCauseException is com.rpc.RpcException)
			{
				throwableEx = new RpcRuntimeException((com.rpc.RpcException)rootCauseException);
			}
			return throwableEx;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 72, 102, 114, 109, 109, 159, 14, 109, 108
		})]
		[Throws(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;>;")]
		private global::java.util.List prepareRequestInterceptors(OutgoingRequest request)
		{
			// Built fresh for each request so the per-request interceptors created below belong to
			// one call only.
			global::java.util.LinkedList linkedList = new global::java.util.LinkedList();
			// The client's interceptors come first, then this caller's list, so client-wide
			// interceptors wrap the caller's ones.
			linkedList.addAll(rpcClient.getRequestInterceptors());
			linkedList.addAll(requestInterceptors);
			// Created for this request alone, after all configured interceptors.
			linkedList.add(com.rpc.client.interceptor.AsynchronousRequestInterceptor.createInterceptorForRequest(request));
			linkedList.add(com.rpc.client.interceptor.ValueTranslationRequestInterceptor.createInterceptorForRequest(request, (com.rpc.services.filetransfer.FileTransferEventListener)downloadEventsSupport.getEventsDistributor(), (com.rpc.services.filetransfer.FileTransferEventListener)uploadEventsSupport.getEventsDistributor()));
			// Sitting near the end means the sending and returned events bracket only the logging
			// interceptor and the processor.
			linkedList.add(eventsRequestInterceptor);
			linkedList.add(loggingRequestInterceptor);
			return linkedList;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 210, 136, 135
		})]
		[Signature("()Lde/cyteren/com/rpc/client/RpcExceptionConverter<TTransportToken;>;")]
		private global::de.cyteren.com.rpc.client.RpcExceptionConverter findExceptionConverter()
		{
			// Only the caller's own converter is checked here; the client's converter is the
			// fallback.
			if (exceptionConverter != null)
				return exceptionConverter;
			return rpcClient.getExceptionConverter();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/client/RpcClientBase<TTransportToken;>;Ljava/lang/String;TTransportToken;Lde/cyteren/com/rpc/client/OutgoingRequestProcessorFactory<TTransportToken;>;Ljava/lang/Class<*>;)V")]
		[LineNumberTable(new byte[] {
			18, 232, 42, 240, 73, 107, 141, 144, 240, 73,
			107, 107, 108, 108, 103, 103, 104, 104, 103
		})]
		public RpcRequestCaller(RpcClientBase rpcClient, string rpcNamePrefix, de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken, global::de.cyteren.com.rpc.client.OutgoingRequestProcessorFactory processorFactory, Class rpcInterface)
		{
			// Fields are initialised before the arguments are checked; commons-lang
			// Validate.notNull throws IllegalArgumentException with the given message for a null
			// argument.
			eventsSupport = new com.rpc.common.events.EventsProviderSupport(ClassLiteral<RpcRequestCaller.OutgoingRequestEventListener>.Value);
			requestInterceptors = new global::java.util.ArrayList();
			eventsRequestInterceptor = new EventsRequestInterceptor(this, null);
			downloadEventsSupport = new com.rpc.common.events.EventsProviderSupport(ClassLiteral<com.rpc.services.filetransfer.FileTransferEventListener>.Value);
			uploadEventsSupport = new com.rpc.common.events.EventsProviderSupport(ClassLiteral<com.rpc.services.filetransfer.FileTransferEventListener>.Value);
			global::org.apache.commons.lang.Validate.notNull(rpcClient, "rpcClient=null");
			global::org.apache.commons.lang.Validate.notNull(targetTransportToken, "targetTransportToken=null");
			global::org.apache.commons.lang.Validate.notNull(processorFactory, "processorFactory=null");
			global::org.apache.commons.lang.Validate.notNull(rpcInterface, "rpcInterface=null");
			this.targetTransportToken = targetTransportToken;
			this.rpcNamePrefix = rpcNamePrefix;
			this.processorFactory = processorFactory;
			this.rpcInterface = rpcInterface;
			this.rpcClient = rpcClient;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.lang.Throwable"
		})]
		[LineNumberTable(new byte[] {
			38, 226, 69, 146, 191, 16, 159, 1, 150, 136,
			102, 102, 118, 159, 7, 130, 118, 106, 139, 138,
			138, 198, 172
		})]
		public virtual object invoke(object proxy, Method rpcMethod, object[] prarameters)
		{
			OutgoingRequest outgoingRequest = null;
			global::java.lang.Exception rootCauseException;
			try
			{
				// Methods declared by Object, such as equals, hashCode and toString, run on this
				// handler itself and are never sent to the server.
				if (rpcMethod.getDeclaringClass() == ClassLiteral<global::java.lang.Object>.Value)
				{
					return rpcMethod.invoke(this, prarameters, getCallerId());
				}
				// If creation throws, outgoingRequest stays null and the error listeners receive
				// null.
				outgoingRequest = OutgoingRequest.createRequestWithPrefix(rpcNamePrefix, rpcInterface, rpcMethod, prarameters, targetTransportToken, rpcClient);
				((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestCreated(outgoingRequest);
				// The chain runs synchronously here; on success the request holds the return value
				// it sets.
				com.rpc.common.interceptor.RequestInterceptorChain requestInterceptorChain = prepareRequestInterceptorChain(outgoingRequest);
				requestInterceptorChain.processRequest();
				// Validation happens after the chain, so a wrongly typed result reaches the error
				// path and requestFinished is not raised for it.
				validateReturnValueType(outgoingRequest);
				((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestFinished(outgoingRequest);
				return outgoingRequest.getReturnValue();
			}
			catch (Exception ex)
			{
				// Failures that do not map to a java.lang.Exception are rethrown at once, without
				// the requestError event or any conversion.
				rootCauseException = IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (rootCauseException == null)
				{
					throw;
				}
			}
			((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestError(outgoingRequest);
			// The error event is raised before unwrapping and conversion, so listeners see the
			// request, not the final exception.
			Exception unpackedThrowable = unpackApplicationException(rootCauseException, rpcMethod);
			unpackedThrowable = invokeExceptionConverter(unpackedThrowable, outgoingRequest);
			// If the converted exception cannot be thrown, the original is tried next; if neither
			// fits, a runtime wrapper is built. For example, an undeclared checked exception from
			// a converter with an RpcException root ends up as an RpcRuntimeException around the
			// root.
			if (!canBeThrown(unpackedThrowable, rpcMethod))
			{
				if (canBeThrown(rootCauseException, rpcMethod))
				{
					unpackedThrowable = rootCauseException;
				}
				else
				{
					unpackedThrowable = createRpcRuntimeException(rootCauseException, unpackedThrowable);
				}
			}
			throw unpackedThrowable;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 156, 107, 142, 141
		})]
		[Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
		public virtual void addRpcRequestInterceptor(global::de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor)
		{
			// A null interceptor fails with IllegalArgumentException before the list is touched.
			global::org.apache.commons.lang.Validate.notNull(interceptor, "interceptor=null");
			// Adding the same interceptor again is ignored, so an interceptor runs at most once
			// per chain from this list.
			if (!requestInterceptors.contains(interceptor))
			{
				// Inserting at index 0 makes the most recently added interceptor run first among
				// this caller's interceptors.
				requestInterceptors.add(0, interceptor);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 172, 107, 109
		})]
		[Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
		public virtual void removeRpcRequestInterceptor(global::de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor)
		{
			global::org.apache.commons.lang.Validate.notNull(interceptor, "interceptor=null");
			// Removing an interceptor that is not in the list leaves the list unchanged.
			requestInterceptors.remove(interceptor);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Object;)Lde/cyteren/com/rpc/client/RpcRequestCaller<*>;")]
		[Throws(new string[] {
			"java.lang.IllegalArgumentException"
		})]
		[LineNumberTable(new byte[] {
			160, 188, 107, 103, 136, 144
		})]
		public static RpcRequestCaller getRequestCallerFromProxy(object rpcProxy)
		{
			global::org.apache.commons.lang.Validate.notNull(rpcProxy, "rpcProxy=null");
			// Proxy.getInvocationHandler itself throws IllegalArgumentException when the object is
			// not a proxy instance at all.
			InvocationHandler invocationHandler = java.lang.reflect.Proxy.getInvocationHandler(rpcProxy);
			// A proxy whose handler is of another type is rejected with the same exception type.
			if (!(invocationHandler is RpcRequestCaller))
			{
				string message = "The given object is not an RPC proxy.";
				throw new global::java.lang.IllegalArgumentException(message);
			}
			return (RpcRequestCaller)invocationHandler;
		}
		
		[Signature("()Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
		public virtual RpcExceptionConverter getExceptionConverter()
		{
			// Returns only the converter set on this caller, never the client's fallback, so it
			// may be null while a converter is in effect.
			return exceptionConverter;
		}
		
		[Signature("(Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;)V")]
		public virtual void setExceptionConverter(RpcExceptionConverter exceptionConverter)
		{
			// Setting null makes later failures use the client's converter again.
			this.exceptionConverter = exceptionConverter;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			161, 21, 108
		})]
		public virtual void subscribeEvents(RpcRequestCaller.OutgoingRequestEventListener listener)
		{
			// Listeners receive events for every call made through this caller's proxy.
			eventsSupport.subscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 32, 108
		})]
		[Signature("(Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportToken;>;)V")]
		public virtual void unsubscribeEvents(RpcRequestCaller.OutgoingRequestEventListener listener)
		{
			eventsSupport.unsubscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 43, 108
		})]
		public virtual void subscribeAutomaticFileUploadEvents(com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			// The upload distributor reaches requests only through the value-translation
			// interceptor built per call.
			uploadEventsSupport.subscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 54, 108
		})]
		public virtual void unsubscribeAutomaticFileUploadEvents(com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			uploadEventsSupport.unsubscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 65, 108
		})]
		public virtual void subscribeAutomaticFileDownloadEvents(com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			// The download distributor reaches requests only through the value-translation
			// interceptor built per call.
			downloadEventsSupport.subscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 76, 108
		})]
		public virtual void unsubscribeAutomaticFileDownloadEvents(com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			downloadEventsSupport.unsubscribeEvents(listener);
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(42)]
		internal static global::de.cyteren.com.rpc.common.events.EventsProviderSupport getEventsSupport(RpcRequestCaller requestCaller)
		{
			// Lets the nested events interceptor reach its owner's private listener support.
			return requestCaller.eventsSupport;
		}
		
		[LineNumberTable(44)]
		static RpcRequestCaller()
		{
			// Runs once for the type, so every caller shares this one logging interceptor.
			loggingRequestInterceptor = new com.rpc.client.interceptor.LoggingRequestInterceptor();
		}
		
		[SpecialName]
		private static CallerID getCallerId()
		{
			// Created on first use and then reused for every call to an Object method.
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}
		
		// For a successful call the events come in the order created, sending, returned, finished;
		// a failure raises error in place of finished, and sending and returned are raised only if
		// the chain reaches the events interceptor.
		[InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Interface | Modifiers.Abstract)]
		[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
		public interface OutgoingRequestEventListener
		{
			[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
			void requestCreated(OutgoingRequest or);
			
			[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
			void requestFinished(OutgoingRequest or);
			
			[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
			void requestError(OutgoingRequest or);
			
			[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
			void requestSending(OutgoingRequest or);
			
			[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
			void requestReturned(OutgoingRequest or);
		}
		
		// Raises the sending and returned events around the rest of the chain for its owner's
		// listeners.
		[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<TTransportToken;>;")]
		[Implements(new string[] {
			"de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor"
		})]
		[InnerClass(null, Modifiers.Private)]
		internal sealed class EventsRequestInterceptor : global::java.lang.Object, global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor, global::de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor
		{
			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal RpcRequestCaller owner;
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Modifiers(Modifiers.Synthetic)]
			[LineNumberTable(449)]
			internal EventsRequestInterceptor(RpcRequestCaller owner, SyntheticAccessMarker marker) : this(owner)
			{
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(449)]
			private EventsRequestInterceptor(RpcRequestCaller owner)
			{
				// The owner's listener support is looked up on every call, so listeners subscribed
				// later are still notified.
				this.owner = owner;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
			[LineNumberTable(new byte[] {
				161, 84, 187, 202, 94, 98, 98
			})]
			[Throws(new string[] {
				"de.cyteren.com.rpc.RpcException"
			})]
			public void interceptRequest(OutgoingRequest request, com.rpc.common.interceptor.RequestInterceptorChainLink chain)
			{
				((OutgoingRequestEventListener)RpcRequestCaller.getEventsSupport(owner).getEventsDistributor()).requestSending(request);
				try
				{
					// Continues the chain, which here means the logging interceptor and then the
					// processor.
					chain.processRequest();
				}
				finally
				{
					((OutgoingRequestEventListener)RpcRequestCaller.getEventsSupport(owner).getEventsDistributor()).requestReturned(request);
				}
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Throws(new string[] {
				"de.cyteren.com.rpc.RpcException"
			})]
			[LineNumberTable(449)]
			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			public void interceptRequest(com.rpc.common.RpcRequest request, com.rpc.common.interceptor.RequestInterceptorChainLink chain)
			{
				// Requests of any other type fail the cast with a ClassCastException.
				interceptRequest((OutgoingRequest)request, chain);
			}
		}
		
		// Serves only as the extra parameter type of the internal EventsRequestInterceptor
		// constructor, to which the owner passes null.
		[Modifiers(Modifiers.Super | Modifiers.Synthetic)]
		[InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
		[EnclosingMethod("de.cyteren.com.rpc.client.RpcRequestCaller", null, null)]
		internal sealed class SyntheticAccessMarker : global::java.lang.Object
		{
			internal SyntheticAccessMarker()
			{
				throw null;
			}
		}
		
		// Supplies the single instance that getCallerId hands out.
		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
