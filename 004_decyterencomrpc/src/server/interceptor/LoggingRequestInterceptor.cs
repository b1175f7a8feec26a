/*
 * Logs each incoming RPC request and its outgoing return value at a level chosen per call. The
 * level comes from the RpcLogging annotation found for the request's interface and method. When
 * either of those is null or nothing is annotated, a default constant is used instead.
 * interceptRequest resolves the level once, logs the request, runs the rest of the chain, and then
 * logs the return value at that same level. Each message is built only when the logger reports
 * that level as enabled, so a disabled level costs only the check.
 */
namespace de.cyteren.com.rpc.server.interceptor
{
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[global::IKVM.Attributes.ImplementsAttribute(new[] {
		"de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor"
	})]
	public class LoggingRequestInterceptor : global::java.lang.Object, global::de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor, global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 80, 134, 114, 131, 169 })]
		public static global::de.cyteren.com.rpc.annotation.RpcLoggingLevel getLogLevelForCall(global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod)
		{
			// The lookup needs both arguments; a null in either goes straight to the default.
			if (rpcInterface != null && rpcMethod != null)
			{
				// ReflectionUtils does the search itself, including which of the interface and the
				// method it looks at.
				global::de.cyteren.com.rpc.annotation.RpcLogging rpcLogging = (global::de.cyteren.com.rpc.annotation.RpcLogging)global::de.cyteren.com.rpc.common.ReflectionUtils.findRpcAnnotation(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcLogging>.Value, rpcInterface, rpcMethod);
				if (rpcLogging != null)
				{
					// When an annotation is found, its level is used instead of the default.
					return rpcLogging.value();
				}
			}
			// Reached both when either argument is null and when no annotation is found.
			return global::de.cyteren.com.rpc.annotation.RpcLogging.DefaultValues.__Fields.DEFAULT_LOG_LEVEL;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 164, 232, 123 })]
		public LoggingRequestInterceptor() : base()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 186, 191, 23, 143, 213, 143, 213, 140, 210, 140, 210, 140, 210, 140, 210 })]
		private static void logIncomingRequest(global::de.cyteren.com.rpc.annotation.RpcLoggingLevel rpcLoggingLevel, global::de.cyteren.com.rpc.server.IncomingRequest request)
		{
			// A null level logs nothing, and so does a level that matches none of the six branches
			// below.
			if (rpcLoggingLevel != null)
			{
				// Levels are compared by reference against the enum constants, and each branch
				// calls the logger method of the same name.
				if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.TRACE)
				{
					// The enabled check comes before the message is built, so LoggingUtils is
					// called only when the message will be written. For example, with level DEBUG
					// and the logger's debug output off, the string is never built.
					if (log.isTraceEnabled())
					{
						log.trace((object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingRequestToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.DEBUG)
				{
					if (log.isDebugEnabled())
					{
						log.debug((object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingRequestToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.INFO)
				{
					if (log.isInfoEnabled())
					{
						log.info((object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingRequestToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.WARN)
				{
					if (log.isWarnEnabled())
					{
						log.warn((object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingRequestToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.ERROR)
				{
					if (log.isErrorEnabled())
					{
						log.error((object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingRequestToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.FATAL)
				{
					if (log.isFatalEnabled())
					{
						log.fatal((object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingRequestToString(request));
					}
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 37, 191, 23, 143, 213, 143, 213, 140, 210, 140, 210, 140, 210, 140, 210 })]
		private static void logOutgoingReturnValue(global::de.cyteren.com.rpc.annotation.RpcLoggingLevel rpcLoggingLevel, global::de.cyteren.com.rpc.server.IncomingRequest request)
		{
			// Same dispatch as logIncomingRequest, with the message taken from
			// outgoingReturnValueToString. Keep the two in step when adding or changing a level.
			if (rpcLoggingLevel != null)
			{
				if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.TRACE)
				{
					if (log.isTraceEnabled())
					{
						log.trace((object)global::de.cyteren.com.rpc.common.LoggingUtils.outgoingReturnValueToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.DEBUG)
				{
					if (log.isDebugEnabled())
					{
						log.debug((object)global::de.cyteren.com.rpc.common.LoggingUtils.outgoingReturnValueToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.INFO)
				{
					if (log.isInfoEnabled())
					{
						log.info((object)global::de.cyteren.com.rpc.common.LoggingUtils.outgoingReturnValueToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.WARN)
				{
					if (log.isWarnEnabled())
					{
						log.warn((object)global::de.cyteren.com.rpc.common.LoggingUtils.outgoingReturnValueToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.ERROR)
				{
					if (log.isErrorEnabled())
					{
						log.error((object)global::de.cyteren.com.rpc.common.LoggingUtils.outgoingReturnValueToString(request));
					}
				}
				else if (rpcLoggingLevel == global::de.cyteren.com.rpc.annotation.RpcLoggingLevel.FATAL)
				{
					if (log.isFatalEnabled())
					{
						log.fatal((object)global::de.cyteren.com.rpc.common.LoggingUtils.outgoingReturnValueToString(request));
					}
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 175, 146, 135, 134, 105 })]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.server.IncomingRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// Resolved once per request so that both log lines use the same level.
			global::de.cyteren.com.rpc.annotation.RpcLoggingLevel logLevelForCall = getLogLevelForCall(request.getRpcInterface(), request.getRpcMethod());
			logIncomingRequest(logLevelForCall, request);
			// If the chain throws, the exception propagates and the return value line below is not
			// logged; this interceptor logs nothing for the failure.
			interceptorChain.processRequest();
			// Runs after the chain, on the same request object, with the string produced by
			// LoggingUtils.
			logOutgoingReturnValue(logLevelForCall, request);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTableAttribute(22)]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest x0, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink x1)
		{
			// Bridge from the general RpcRequest type. It casts and delegates, so a request that
			// is not an IncomingRequest fails with an invalid cast before anything is logged.
			interceptRequest((global::de.cyteren.com.rpc.server.IncomingRequest)x0, x1);
		}

		[global::IKVM.Attributes.LineNumberTableAttribute(24)]
		static LoggingRequestInterceptor()
		{
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.server.interceptor.LoggingRequestInterceptor>.Value);
		}
	}
}
