/*
 * Runs one incoming request against the RpcMethod fixed at construction and turns every failure
 * into an RpcException. processRequest calls tryProcessRequest, which passes the request's
 * parameters to the method's invoke and stores the result back on the request with setReturnValue.
 * Failures are split by where they came from. An InvocationTargetException with a cause is
 * reported as an error of the procedure itself. Other mapped exceptions, and an
 * InvocationTargetException without a cause, are reported as a server failure. Each failure is
 * logged as a warning before it is thrown.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// Executes an <see cref="de.cyteren.com.rpc.server.IncomingRequest">incoming RPC request</see> on the server
	/// <para>
	/// This is done by locating the method that is targeted by the request and executing it
	/// with the parameters provided in the request
	/// </para>
	/// </summary>
	[Implements(new string[] { "de.cyteren.com.rpc.common.RequestProcessor" }), Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/common/RequestProcessor<Lde/cyteren/com/rpc/server/IncomingRequest<*>;>;")]
	public class IncomingRequestProcessor : global::java.lang.Object, global::de.cyteren.com.rpc.common.RequestProcessor
	{
		[Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException" })]
		private void tryProcessRequest(global::de.cyteren.com.rpc.common.RpcRequest request)
		{
			object[] @params = request.getParameters();
			// ObjectBoundRpcMethod (through Method.invoke) and DynamicRpcMethod both wrap
			// exceptions from the target code in InvocationTargetException, and processRequest
			// relies on that to tell procedure errors from server errors.
			object returnValue = this.serverMethod.invoke(@params);
			request.setReturnValue(returnValue);
		}

		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)V"), Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		public virtual void processRequest(global::de.cyteren.com.rpc.server.IncomingRequest request)
		{
            global::java.lang.reflect.InvocationTargetException realException;
            try {
                try {
                    this.tryProcessRequest((global::de.cyteren.com.rpc.common.RpcRequest) request);
                    return;
                }
                catch (global::java.lang.reflect.InvocationTargetException ex) {
                    // realException is assigned only on this path, because the success path has
                    // already returned and the outer catch always throws, so the code after the
                    // try can read it.
                    realException = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.reflect.InvocationTargetException>((global::System.Exception) ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.NoRemapping);
                }
            }
            catch (global::System.Exception ex) {
                // Reached for anything other than an InvocationTargetException, e.g. an
                // IllegalArgumentException from Method.invoke when the parameters do not match the
                // method. Exceptions that do not map to a Java exception are rethrown unchanged;
                // the rest become code 6.
                global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (exception == null)
                    throw;
                global::de.cyteren.com.rpc.server.IncomingRequestProcessor.log.warn((object) "The RPC server could not execute the procedure", (global::System.Exception) exception);
                throw new global::de.cyteren.com.rpc.RpcException(6, "The RPC server could not execute the procedure", (global::System.Exception) exception);
            }
            global::System.Exception cause = realException.getCause();
            // Example: a procedure that throws IllegalStateException arrives here wrapped, so the
            // caller gets code 1 with the IllegalStateException itself as cause, not the wrapper.
            if (cause != null) {
                global::de.cyteren.com.rpc.server.IncomingRequestProcessor.log.warn((object) "The remote procedure threw an exception during execution", (global::System.Exception) realException);
                throw new global::de.cyteren.com.rpc.RpcException(1, "The remote procedure threw an exception during execution.", cause);
            }
            global::de.cyteren.com.rpc.server.IncomingRequestProcessor.log.warn((object) "The RPC server could not execute the procedure", (global::System.Exception) realException);
            throw new global::de.cyteren.com.rpc.RpcException(6, "The RPC server could not execute the procedure.", (global::System.Exception) realException);
		}

        // Untyped overload from the RequestProcessor interface; because it casts, a request that
        // is not an IncomingRequest fails before anything runs.
        public virtual void processRequest(global::de.cyteren.com.rpc.common.RpcRequest x0)
		{
            this.processRequest((global::de.cyteren.com.rpc.server.IncomingRequest) x0);
		}

		internal IncomingRequestProcessor(global::de.cyteren.com.rpc.server.RpcMethod serverMethod)
		{
            this.serverMethod = serverMethod;
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		private global::de.cyteren.com.rpc.server.RpcMethod serverMethod;

		[LineNumberTable(20)]
        static IncomingRequestProcessor()
		{
            global::de.cyteren.com.rpc.server.IncomingRequestProcessor.log = global::org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.server.IncomingRequestProcessor>.Value);
		}
	}
}
