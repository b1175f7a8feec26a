/*
 * Supplies three interceptors for outgoing RPC requests, each of which receives a request and the
 * chain link that continues processing it. The logging interceptor logs the request and then its
 * return value around the rest of the chain, at a level looked up per interface and method. The
 * asynchronous interceptor hands the rest of the chain to the client's executor as a task and
 * returns without waiting for it. The no-operation interceptor passes straight through and is
 * returned by the asynchronous factory for methods that are not marked asynchronous.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;
using ikvm.@internal;
using java.lang;
using java.lang.reflect;

namespace de.cyteren.com.rpc.client.interceptor
{
	/// <summary>
	/// Runnable that carries the remaining interceptor chain onto the executor's thread, so the
	/// request is processed after the calling thread has already returned from interceptRequest.
	/// </summary>
	[InnerClass(null, 0)]
	[Implements(new string[]
	{
		"java.lang.Runnable"
	})]
	[EnclosingMethod("de.cyteren.com.rpc.client.interceptor.AsynchronousRequestInterceptor", "interceptRequest", "(Lde.cyteren.com.rpc.client.OutgoingRequest;Lde.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink;)V")]
	[SourceFile("AsynchronousRequestInterceptor.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class AsynchronousRequestTask : Object, Runnable
	{
		// Takes the creating interceptor and the chain link to continue later; nothing is run
		// here.
		[LineNumberTable(55)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AsynchronousRequestTask(AsynchronousRequestInterceptor outer, RequestInterceptorChainLink requestInterceptorChainLink)
		{
			this.interceptor = outer;
			this.requestInterceptorChainLink = requestInterceptorChainLink;
		}

		// Runs the rest of the chain once; the executor decides on which thread and when.
		[LineNumberTable(new byte[]
		{
			10,
			253,
			69,
			226,
			61,
			129,
			144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
			// No exception leaves run: any failure in the chain is converted to its Java form and
			// logged at info level through the outer class's log, so the original caller never
			// sees it.
			try
			{
				this.requestInterceptorChainLink.processRequest();
			}
			catch (global::System.Exception ex)
			{
				global::System.Exception exception = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				AsynchronousRequestInterceptor.getLog().info("processChainAsynchronously: Error during asynchronous RPC request.", exception);
			}
		}

		// Chain link captured at interception time; processRequest is called on it exactly once
		// per run.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal RequestInterceptorChainLink requestInterceptorChainLink;

		// Creating interceptor, kept so the task belongs to it; run reaches the log only through
		// the static getLog.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal AsynchronousRequestInterceptor interceptor;
	}

	/// <summary>
	/// Logs each outgoing request before passing it on and logs the returned value afterwards, both
	/// at the level chosen for the call's interface and method.
	/// </summary>
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor"
	})]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	public class LoggingRequestInterceptor : Object, OutgoingRequestInterceptor, global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			160,
			232,
			124
		})]
		public LoggingRequestInterceptor()
			: base()
		{
		}

		// Writes the request's text form at the given level, building the string only if the
		// logger has that level enabled.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			183,
			191,
			23,
			143,
			213,
			143,
			213,
			140,
			210,
			140,
			210,
			140,
			210,
			140,
			210
		})]
		private static void logOutgoingRequest(RpcLoggingLevel level, OutgoingRequest request)
		{
			// A null level means logging is off for this call, and nothing is written.
			if (level != null)
			{
				// The enum ordinal is mapped through levelIndexes rather than used directly; a
				// level with no entry maps to 0, which matches no case, so nothing is logged.
				switch (LoggingRequestInterceptor.LoggingLevelSwitchMap.levelIndexes[level.ordinal()])
				{
				case 1:
					// Checking first avoids building the request string when the level is
					// disabled; the same pattern repeats for each level below.
					if (!LoggingRequestInterceptor.log.isTraceEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.trace(global::de.cyteren.com.rpc.common.LoggingUtils.outgoingRequestToString(request));
					break;
				case 2:
					if (!LoggingRequestInterceptor.log.isDebugEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.debug(global::de.cyteren.com.rpc.common.LoggingUtils.outgoingRequestToString(request));
					break;
				case 3:
					if (!LoggingRequestInterceptor.log.isInfoEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.info(global::de.cyteren.com.rpc.common.LoggingUtils.outgoingRequestToString(request));
					break;
				case 4:
					if (!LoggingRequestInterceptor.log.isWarnEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.warn(global::de.cyteren.com.rpc.common.LoggingUtils.outgoingRequestToString(request));
					break;
				case 5:
					if (!LoggingRequestInterceptor.log.isErrorEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.error(global::de.cyteren.com.rpc.common.LoggingUtils.outgoingRequestToString(request));
					break;
				case 6:
					if (!LoggingRequestInterceptor.log.isFatalEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.fatal(global::de.cyteren.com.rpc.common.LoggingUtils.outgoingRequestToString(request));
					break;
				}
			}
		}

		// Same dispatch as logOutgoingRequest, but writes the return value's text form after the
		// chain has run.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			34,
			191,
			23,
			143,
			213,
			143,
			213,
			140,
			210,
			140,
			210,
			140,
			210,
			140,
			210
		})]
		private static void logIncomingReturnValue(RpcLoggingLevel level, OutgoingRequest request)
		{
			if (level != null)
			{
				switch (LoggingRequestInterceptor.LoggingLevelSwitchMap.levelIndexes[level.ordinal()])
				{
				case 1:
					if (!LoggingRequestInterceptor.log.isTraceEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.trace((global::System.Object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingReturnValueToString(request));
					break;
				case 2:
					if (!LoggingRequestInterceptor.log.isDebugEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.debug((global::System.Object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingReturnValueToString(request));
					break;
				case 3:
					if (!LoggingRequestInterceptor.log.isInfoEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.info((global::System.Object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingReturnValueToString(request));
					break;
				case 4:
					if (!LoggingRequestInterceptor.log.isWarnEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.warn((global::System.Object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingReturnValueToString(request));
					break;
				case 5:
					if (!LoggingRequestInterceptor.log.isErrorEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.error((global::System.Object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingReturnValueToString(request));
					break;
				case 6:
					if (!LoggingRequestInterceptor.log.isFatalEnabled())
					{
						break;
					}
					LoggingRequestInterceptor.log.fatal((global::System.Object)global::de.cyteren.com.rpc.common.LoggingUtils.incomingReturnValueToString(request));
					break;
				}
			}
		}

		// Looks up the level once and uses it for both log lines, so the request and its result
		// are always logged at the same level.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			171,
			178,
			135,
			134,
			105
		})]
		[Throws("de.cyteren.com.rpc.RpcException")]
		public virtual void interceptRequest(OutgoingRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// The level comes from the server-side logging interceptor's lookup on the request's
			// interface and method, so client and server share one rule for choosing it.
			RpcLoggingLevel logLevelForCall = global::de.cyteren.com.rpc.server.interceptor.LoggingRequestInterceptor.getLogLevelForCall(request.getRpcInterface(), request.getRpcMethod());
			LoggingRequestInterceptor.logOutgoingRequest(logLevelForCall, request);
			// If the chain throws, the exception propagates and the return value is not logged.
			interceptorChain.processRequest();
			// Runs only after the chain has finished, so the return value has been set by whatever
			// processed the request.
			LoggingRequestInterceptor.logIncomingReturnValue(logLevelForCall, request);
		}

		// Overload for the general RpcRequest type; it casts to OutgoingRequest, so passing any
		// other request type fails with a cast exception.
		[LineNumberTable(18)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws("de.cyteren.com.rpc.RpcException")]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			this.interceptRequest((OutgoingRequest)request, interceptorChain);
		}

		// Creates the class's logger once, keyed by this class.
		[LineNumberTable(20)]
		static LoggingRequestInterceptor()
		{
			LoggingRequestInterceptor.log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<LoggingRequestInterceptor>.Value);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		// Holds the table that turns RpcLoggingLevel ordinals into the case numbers 1 to 6 used in
		// the switches above.
		[InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
		[EnclosingMethod("de.cyteren.com.rpc.client.interceptor.LoggingRequestInterceptor", null, null)]
		[SourceFile("LoggingRequestInterceptor.java")]
		[Modifiers(Modifiers.Synthetic | Modifiers.Super)]
		internal sealed class LoggingLevelSwitchMap : Object
		{
			[LineNumberTable(41)]
			static LoggingLevelSwitchMap()
			{
				// Sized by the current number of enum constants, so ordinals of constants not
				// listed below stay 0 and are ignored by the switches.
				int[] array = new int[RpcLoggingLevel.values().Length];
				// Each assignment is guarded on its own: if one constant no longer exists,
				// NoSuchFieldError is swallowed and the remaining levels are still filled in,
				// while any other error is rethrown.
				try
				{
					array[RpcLoggingLevel.TRACE.ordinal()] = 1;
				}
				catch (global::System.Exception ex)
				{
					if (ByteCodeHelper.MapException<global::java.lang.NoSuchFieldError>(ex, ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
				}
				try
				{
					array[RpcLoggingLevel.DEBUG.ordinal()] = 2;
				}
				catch (global::System.Exception ex2)
				{
					if (ByteCodeHelper.MapException<global::java.lang.NoSuchFieldError>(ex2, ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
				}
				try
				{
					array[RpcLoggingLevel.INFO.ordinal()] = 3;
				}
				catch (global::System.Exception ex3)
				{
					if (ByteCodeHelper.MapException<global::java.lang.NoSuchFieldError>(ex3, ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
				}
				try
				{
					array[RpcLoggingLevel.WARN.ordinal()] = 4;
				}
				catch (global::System.Exception ex4)
				{
					if (ByteCodeHelper.MapException<global::java.lang.NoSuchFieldError>(ex4, ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
				}
				try
				{
					array[RpcLoggingLevel.ERROR.ordinal()] = 5;
				}
				catch (global::System.Exception ex5)
				{
					if (ByteCodeHelper.MapException<global::java.lang.NoSuchFieldError>(ex5, ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
				}
				try
				{
					array[RpcLoggingLevel.FATAL.ordinal()] = 6;
				}
				catch (global::System.Exception ex6)
				{
					if (ByteCodeHelper.MapException<global::java.lang.NoSuchFieldError>(ex6, ByteCodeHelper.MapFlags.Unused) == null)
					{
						throw;
					}
				}
				// Published only after all entries are written, so readers never see a half-filled
				// table.
				LoggingRequestInterceptor.LoggingLevelSwitchMap.levelIndexes = array;
			}

			internal LoggingLevelSwitchMap()
			{
			}

			/// <summary>
			/// Index is an RpcLoggingLevel ordinal; value is 1 for TRACE through 6 for FATAL, or 0
			/// for no mapping.
			/// </summary>
			[Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
			internal static int[] levelIndexes;
		}
	}

	/// <summary>
	/// Pass-through interceptor with a single shared instance, used where a request needs no
	/// special handling.
	/// </summary>
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor"
	})]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	public class NoOperationRequestInterceptor : Object, OutgoingRequestInterceptor, global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			171,
			104
		})]
		[Throws("de.cyteren.com.rpc.RpcException")]
		public virtual void interceptRequest(OutgoingRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// Continues the chain on the calling thread and adds nothing else.
			interceptorChain.processRequest();
		}

		// The single instance is created when the class is initialized; it holds no state, so
		// sharing it across requests is harmless.
		[LineNumberTable(15)]
		static NoOperationRequestInterceptor()
		{
			NoOperationRequestInterceptor.instance = new NoOperationRequestInterceptor();
		}

		// Private so that INSTANCE is the only way to obtain one.
		[LineNumberTable(new byte[]
		{
			159,
			160,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private NoOperationRequestInterceptor()
			: base()
		{
		}

		// Overload for the general RpcRequest type; casts to OutgoingRequest before delegating.
		[LineNumberTable(13)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws("de.cyteren.com.rpc.RpcException")]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			this.interceptRequest((OutgoingRequest)request, interceptorChain);
		}

		internal static NoOperationRequestInterceptor instance;

		// Read-only access to the shared instance.
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static NoOperationRequestInterceptor INSTANCE
		{
			[HideFromJava]
			get
			{
				return NoOperationRequestInterceptor.instance;
			}
		}
	}

	/// <summary>
	/// Hands the remaining chain to the client's asynchronous executor, so a call to a void method
	/// returns to the caller before the request is processed.
	/// </summary>
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor"
	})]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	public class AsynchronousRequestInterceptor : Object, OutgoingRequestInterceptor, global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		// Factory chosen per request: the shared pass-through interceptor unless the method is
		// marked asynchronous, otherwise a new instance bound to the request's client executor.
		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<+Lde/cyteren/com/rpc/common/RpcTransportToken;>;)Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			177,
			146,
			131,
			166
		})]
		public static OutgoingRequestInterceptor createInterceptorForRequest(OutgoingRequest request)
		{
			// Example: with no RpcAsynchronous annotation found, or one whose value is false, the
			// request runs synchronously through NoOperationRequestInterceptor.
			if (!AsynchronousRequestInterceptor.getAsynchronousForMethod(request.getRpcInterface(), request.getRpcMethod()))
			{
				return NoOperationRequestInterceptor.instance;
			}
			// A new instance per request, because the executor belongs to the request's client.
			return new AsynchronousRequestInterceptor(request.getRpcClient().getAsynchronousExecutor());
		}

		// Reads RpcAsynchronous from the method or its interface, as resolved by
		// ReflectionUtils.findRpcAnnotation, and treats a missing annotation as false.
		[Signature("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)Z")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			33,
			146,
			131,
			201
		})]
		private static bool getAsynchronousForMethod(Class clazz, Method method)
		{
			RpcAsynchronous val = (RpcAsynchronous)ReflectionUtils.findRpcAnnotation(ClassLiteral<RpcAsynchronous>.Value, clazz, method);
			return val != null && val.value();
		}

		// Rejects non-void methods first, then queues the rest of the chain; no result can be
		// returned, because the caller is not waiting.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[LineNumberTable(new byte[]
		{
			2,
			134,
			232,
			78,
			116
		})]
		[Throws("de.cyteren.com.rpc.RpcException")]
		public virtual void interceptRequest(OutgoingRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// Runs before queuing, so a non-void method fails at once on the caller's thread with
			// an RpcException instead of inside the task.
			AsynchronousRequestInterceptor.assertReturnTypeIsVoid(request);
			AsynchronousRequestTask task = new AsynchronousRequestTask(this, interceptorChain);
			// The request's target transport token is passed along with the task, so the executor
			// can take the destination into account when scheduling it.
			this.executor.execute(task, request.getTargetTransportToken());
		}

		// Private; instances come only from createInterceptorForRequest.
		[LineNumberTable(new byte[]
		{
			159,
			171,
			104,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private AsynchronousRequestInterceptor(AsynchronousExecutor asynchronousExecutor)
			: base()
		{
			this.executor = asynchronousExecutor;
		}

		// Throws RpcException with code -13 and a message naming the method and interface unless
		// the method's declared return type is void.
		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;)V")]
		[LineNumberTable(new byte[]
		{
			23,
			151,
			223,
			54
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws("de.cyteren.com.rpc.RpcException")]
		private static void assertReturnTypeIsVoid(RpcRequest rpcRequest)
		{
			// Compares against the primitive void type, so a method returning the boxed Void type
			// is rejected too.
			if (!global::java.lang.Object.instancehelper_equals((object)global::java.lang.Void.TYPE, (object)rpcRequest.getRpcMethod().getGenericReturnType()))
			{
				throw new RpcException(-13, new StringBuilder().append("The asynchronous procedure ").append(rpcRequest.getRpcMethod().getName()).append(" of interface ").append(rpcRequest.getRpcInterface().getName()).append(" must have a return type of void.").toString());
			}
		}

		// Overload for the general RpcRequest type; casts to OutgoingRequest before delegating.
		[LineNumberTable(22)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws("de.cyteren.com.rpc.RpcException")]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			this.interceptRequest((OutgoingRequest)request, interceptorChain);
		}

		// Creates the logger shared by this class and its tasks.
		[LineNumberTable(24)]
		static AsynchronousRequestInterceptor()
		{
			AsynchronousRequestInterceptor.log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<AsynchronousRequestInterceptor>.Value);
		}

		// Lets AsynchronousRequestTask reach the private log from its own class.
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::org.apache.commons.logging.Log getLog()
		{
			return AsynchronousRequestInterceptor.log;
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		// Executor that receives every task from this instance; set once in the constructor.
		private AsynchronousExecutor executor;
	}
}
