/*
 * Serves one RPC call per execute. It resolves the method name to an RpcMethod and wraps the call
 * in an IncomingRequest. It then runs the request through an interceptor chain that ends in an
 * IncomingRequestProcessor and returns the value left on the request. The request, resolved method
 * and chain are kept in instance fields that each execute overwrites, and the private steps read
 * them, so they only work in the order execute calls them. The object registry and auth token
 * converter come from setters and are read on each call.
 */
using System;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.server.interceptor;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// A server request executor that preprocesses and executes requests on the server in a two step
	/// process: First, the procedure to be executed is located. Second, the details of the procedure
	/// invocation are determined from the RPC method object.
	/// An authentication process checks whether the provided token is valid and the value translation handles the conversion of data values to and from
	/// the underlying transport back to Java objects, providing a mechanism for transparent file transfer over the transport.
	/// </summary>
	[Implements(new string[] { "de.cyteren.com.rpc.server.RequestExecutor" }), Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/server/RequestExecutor<TTransportToken;>;")]
	public class RequestExecutorImpl : global::java.lang.Object, global::de.cyteren.com.rpc.server.RequestExecutor
	{
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void createRequest(string rpcMethodName, object[] parameters, global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken)
		{
			global::org.apache.commons.lang.Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			global::org.apache.commons.lang.Validate.notNull((object) sourceTransportToken, "sourceTransportToken=null");
            // Resolving before building anything means an unknown name fails with an RpcException
            // before any request or interceptor is created.
            this.determineServerMethod(rpcMethodName);
            // The request takes the resolved method's name, interface and reflected method, not
            // rpcMethodName. For a DynamicRpcMethod the interface and method are null, and only
            // its name and the parameters are carried.
            this.request = new global::de.cyteren.com.rpc.server.IncomingRequest(this.serverMethod.getName(), this.serverMethod.getRpcInterface(), this.serverMethod.getMethod(), parameters, sourceTransportToken);
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void prepareRequestInterceptorChain()
		{
            global::de.cyteren.com.rpc.server.IncomingRequest request = this.request;
            // The processor is bound to this.serverMethod, so the method resolved for this request
            // is the one invoked at the end of the chain.
            this.interceptorChain = new global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain(request, new global::de.cyteren.com.rpc.server.IncomingRequestProcessor(this.serverMethod), this.prepareRequestInterceptors());
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void determineServerMethod(string rpcMethodName)
		{
			// Cleared first so that a method resolved by an earlier execute is never reused when
			// both lookups below miss.
			this.serverMethod = null;
			
			// The instance registry is optional and tried first. A name it does not know falls
			// through to the shared defaultRegistry, so a name registered in both resolves to the
			// instance registry's entry.
			if (this.serverObjectRegistry != null) {
				this.serverMethod = this.serverObjectRegistry.lookupRpcMethod(rpcMethodName);
			}
			
			if (this.serverMethod == null) {
				this.serverMethod = global::de.cyteren.com.rpc.server.RpcObjectRegistry.defaultRegistry.lookupRpcMethod(rpcMethodName);
			}
			
			if (this.serverMethod == null) {
				throw new global::de.cyteren.com.rpc.RpcException(2, "No processor found for the identifier " + rpcMethodName);
			}
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" }), Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<*>;>;")]
		protected internal virtual global::java.util.List prepareRequestInterceptors()
		{
			// The list is handed to RequestInterceptorChain in this order: logging first, then
			// authentication against the method's required auth type using the configured
			// converter, then value translation with the method's file translator. Subclasses can
			// override this method to change the interceptors.
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			((global::java.util.List) arrayList).add((object) global::de.cyteren.com.rpc.server.RequestExecutorImpl.loggingRequestInterceptor);
			global::java.util.ArrayList arrayList2 = arrayList;
			((global::java.util.List) arrayList2).add((object) new global::de.cyteren.com.rpc.server.interceptor.AuthenticationRequestInterceptor(this.serverMethod.getRequiredAuthType(), this.authTokenConverter));
			((global::java.util.List) arrayList).add((object) global::de.cyteren.com.rpc.server.interceptor.ValueTranslationRequestInterceptor.createInterceptorForRequest(this.request, this.serverMethod.getFileTranslator()));
			return (global::java.util.List) arrayList;
		}

        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" }), Signature("(Ljava/lang/String;[Ljava/lang/Object;TTransportToken;)Ljava/lang/Object;")]
		public object execute(string rpcMethodName, object[] parameters, global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken)
		{
            this.createRequest(rpcMethodName, parameters, sourceTransportToken);
            this.prepareRequestInterceptorChain();
            this.interceptorChain.processRequest();
            // IncomingRequestProcessor stores the invoked method's result on the request through
            // setReturnValue; this line reads whatever the request holds once the chain has
            // finished.
            return this.request.getReturnValue();
		}

		public virtual void setServerObjectRegistry(global::de.cyteren.com.rpc.server.RpcObjectRegistry serverObjectRegistry)
		{
			this.serverObjectRegistry = serverObjectRegistry;
		}

		[Signature("(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		public virtual void setAuthTokenConverter(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter)
		{
			this.authTokenConverter = authTokenConverter;
		}

		public virtual global::de.cyteren.com.rpc.RpcException convertExceptionToRpcException(global::java.lang.Exception e)
		{
            // An RpcException is returned as is, such as code 2 from determineServerMethod or
            // codes 1 and 6 from IncomingRequestProcessor. Any other exception is wrapped with
            // code 7.
            if (e is global::de.cyteren.com.rpc.RpcException) {
                return (global::de.cyteren.com.rpc.RpcException) e;
            }
            return new global::de.cyteren.com.rpc.RpcException(7, "An unexpected error has occurred in the code of the RPC server.", (global::System.Exception) e);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final), Signature("Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
		private static global::de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor loggingRequestInterceptor;

		[Signature("Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter;

		private global::de.cyteren.com.rpc.server.RpcObjectRegistry serverObjectRegistry;

		protected internal global::de.cyteren.com.rpc.server.RpcMethod serverMethod;

		[Signature("Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChain<*>;")]
		private global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain interceptorChain;

		[Signature("Lde/cyteren/com/rpc/server/IncomingRequest<TTransportToken;>;")]
		private global::de.cyteren.com.rpc.server.IncomingRequest request;

		protected internal object returnValue;

		static RequestExecutorImpl()
		{
            // One logging interceptor is shared by all executors and calls, unlike the
            // authentication and value translation interceptors, which are created anew for each
            // request.
            global::de.cyteren.com.rpc.server.RequestExecutorImpl.loggingRequestInterceptor = new global::de.cyteren.com.rpc.server.interceptor.LoggingRequestInterceptor();
		}
	}
}
