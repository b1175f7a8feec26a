/*
 * Runs one incoming RPC request against a single bound server method and turns any failure into an
 * RpcException. processRequest hands the request to tryProcessRequest, which reads the parameters,
 * invokes the RpcMethod and writes the return value back onto the same request object. The catch
 * blocks sort failures into two kinds. One kind is an exception raised inside the target procedure
 * itself. The other is anything that kept the server from executing it. The overload taking a
 * plain RpcRequest casts it and reuses the same path.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.common;
using ikvm.@internal;
using org.apache.commons.logging;
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.server
{
	[Implements(new string[] { "de.cyteren.com.rpc.common.RequestProcessor" })]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/common/RequestProcessor<Lde/cyteren/com/rpc/server/IncomingRequest<*>;>;")]
	public class IncomingRequestProcessor : global::java.lang.Object, RequestProcessor
	{
		// Shared by all instances and assigned once in the static constructor at the end of the
		// class.
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		// Every request this processor handles is dispatched to this one method; it is set once by
		// the constructor and never checked for null.
		private global::de.cyteren.com.rpc.server.RpcMethod serverMethod;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			167,
			104,
			103
		})]
		internal IncomingRequestProcessor(global::de.cyteren.com.rpc.server.RpcMethod serverMethod) : base()
		{
			this.serverMethod = serverMethod;
		}

		// Accepts the general request type and casts it to IncomingRequest; a request of any other
		// runtime type fails the cast instead of being processed.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable((ushort)18)]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		public virtual void processRequest(global::de.cyteren.com.rpc.common.RpcRequest x0)
		{
			this.processRequest((IncomingRequest)x0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.IllegalArgumentException",
			"java.lang.IllegalAccessException",
			"java.lang.reflect.InvocationTargetException"
		})]
		[LineNumberTable(new byte[]
		{
			20,
			103,
			109,
			103
		})]
		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;)V")]
		private void tryProcessRequest(global::de.cyteren.com.rpc.common.RpcRequest rpcRequest)
		{
			object[] parameters = rpcRequest.getParameters();
			// The parameter array is passed on unchanged, so its length and element types must
			// already match the target method's signature.
			object value = this.serverMethod.invoke(parameters);
			// Reached only when the invocation returns normally; on any exception the request's
			// return value is left untouched.
			rpcRequest.setReturnValue(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			159,
			175,
			255,
			11,
			95,
			229,
			35,
			225,
			70,
			103,
			163,
			112,
			242,
			71,
			112,
			210,
			162,
			113,
			179
		})]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)V")]
		public virtual void processRequest(global::de.cyteren.com.rpc.server.IncomingRequest request)
		{
			try
			{
				this.tryProcessRequest(request);
			}
			catch (global::java.lang.reflect.InvocationTargetException cause)
			{
				// Reflection wraps whatever the invoked procedure threw, so the cause is the
				// procedure's own exception.
				System.Exception cause2 = cause.getCause();
				if (cause2 != null)
				{
					log.warn("The remote procedure threw an exception during execution", cause);
					// The log gets the wrapper, but the RpcException carries the unwrapped cause
					// so the procedure's real exception travels with the error.
					throw new global::de.cyteren.com.rpc.RpcException(1, "The remote procedure threw an exception during execution.", cause2);
				}
				// With no cause there is nothing from the procedure to report, so this is treated
				// like any other execution failure.
				log.warn("The RPC server could not execute the procedure", cause);
				throw new global::de.cyteren.com.rpc.RpcException(6, "The RPC server could not execute the procedure.", cause);
			}
			catch (System.Exception ex)
			{
				// The helper yields null for throwables that are not java.lang.Exception, and
				// those are rethrown unchanged rather than wrapped; argument and access failures
				// from invoke land in the wrapping branch.
				global::java.lang.Exception t = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (t == null)
				{
					throw;
				}
				log.warn("The RPC server could not execute the procedure", t);
				throw new global::de.cyteren.com.rpc.RpcException(6, "The RPC server could not execute the procedure", t);
			}
		}

		[LineNumberTable((ushort)20)]
		static IncomingRequestProcessor()
		{
			log = LogFactory.getLog(ClassLiteral<global::de.cyteren.com.rpc.server.IncomingRequestProcessor>.Value);
		}
	}
}
