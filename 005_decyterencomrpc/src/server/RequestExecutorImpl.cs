/*
 * Resolves an RPC method name to a registered RpcMethod and wraps the call in an IncomingRequest.
 * It then runs the request through an interceptor chain ending in an IncomingRequestProcessor and
 * returns the value held by the request. execute must keep its order: createRequest sets
 * serverMethod and request, and prepareRequestInterceptors reads both while the chain is built.
 * Each call overwrites these fields, so one instance holds the state of one call at a time. The
 * registry and token converter come from setters called beforehand, and a null registry falls back
 * to the default one.
 */
namespace de.cyteren.com.rpc.server
{
	public class RequestExecutorImpl : global::System.Object, global::de.cyteren.com.rpc.server.RequestExecutor
	{
		/// <summary>
		/// Shared by all instances and created once in the static constructor, so every chain gets
		/// the same logging interceptor object.
		/// </summary>
		private static global::de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor loggingRequestInterceptor;
		
		private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter;
		
		private global::de.cyteren.com.rpc.server.RpcObjectRegistry serverObjectRegistry;
		
		protected internal global::de.cyteren.com.rpc.server.RpcMethod serverMethod;
		
		private global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain interceptorChain;
		
		private global::de.cyteren.com.rpc.server.IncomingRequest request;
		
		protected internal object returnValue;
		
		public RequestExecutorImpl()
		{
		}
		
		private void createRequest(string rpcMethodName, object[] parameters, de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken)
		{
			// Rejects an empty or null name and a null token before any lookup; parameters are not
			// checked here and may be null.
			org.apache.commons.lang.Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			org.apache.commons.lang.Validate.notNull(sourceTransportToken, "sourceTransportToken=null");
			determineServerMethod(rpcMethodName);
			request = new global::de.cyteren.com.rpc.server.IncomingRequest(serverMethod.getName(), serverMethod.getRpcInterface(), serverMethod.getMethod(), parameters, sourceTransportToken);
		}
		
		private void prepareRequestInterceptorChain()
		{
			global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain requestInterceptorChain = new global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain(request, new global::de.cyteren.com.rpc.server.IncomingRequestProcessor(serverMethod), prepareRequestInterceptors());
			interceptorChain = requestInterceptorChain;
		}
		
		private void determineServerMethod(string rpcMethodName)
		{
			global::de.cyteren.com.rpc.server.RpcMethod rpcMethod = null;
			// The server's own registry is asked first, so a method registered there wins over one
			// of the same name in DEFAULT_REGISTRY.
			if (serverObjectRegistry != null)
			{
				rpcMethod = serverObjectRegistry.lookupRpcMethod(rpcMethodName);
			}
			if (rpcMethod == null)
			{
				rpcMethod = global::de.cyteren.com.rpc.server.RpcObjectRegistry.DEFAULT_REGISTRY.lookupRpcMethod(rpcMethodName);
			}
			// Neither registry knows the name, so the call fails with error code 2 and
			// serverMethod keeps its previous value.
			if (rpcMethod == null)
			{
				int errCode = 2;
				string errMessage = new global::java.lang.StringBuilder().append("No processor found for the identifier ").append(rpcMethodName).toString();
				throw new global::de.cyteren.com.rpc.RpcException(errCode, errMessage);
			}
			serverMethod = rpcMethod;
		}
		
		protected internal virtual global::java.util.List prepareRequestInterceptors()
		{
			global::java.util.ArrayList list = new global::java.util.ArrayList();
			// The interceptors are added in this order: logging, then authentication, then value
			// translation.
			list.add(global::de.cyteren.com.rpc.server.RequestExecutorImpl.loggingRequestInterceptor);
			// authTokenConverter is passed as it stands, including null when setAuthTokenConverter
			// was never called.
			list.add(new global::de.cyteren.com.rpc.server.interceptor.AuthenticationRequestInterceptor(serverMethod.getRequiredAuthType(), authTokenConverter));
			list.add(global::de.cyteren.com.rpc.server.interceptor.ValueTranslationRequestInterceptor.createInterceptorForRequest(request, serverMethod.getFileTranslator()));
			return list;
		}
		
		public object execute(string rpcMethodName, object[] parameters, de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken)
		{
			createRequest(rpcMethodName, parameters, sourceTransportToken);
			prepareRequestInterceptorChain();
			interceptorChain.processRequest();
			// The result is read from the request after the chain has run, not returned by
			// processRequest.
			return request.getReturnValue();
		}
		
		public virtual void setServerObjectRegistry(de.cyteren.com.rpc.server.RpcObjectRegistry serverObjectRegistry)
		{
			this.serverObjectRegistry = serverObjectRegistry;
		}
		
		public virtual void setAuthTokenConverter(de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter)
		{
			this.authTokenConverter = authTokenConverter;
		}
		
		public virtual global::de.cyteren.com.rpc.RpcException convertExceptionToRpcException(global::java.lang.Exception e)
		{
			// An RpcException passes through unchanged so its error code survives. Any other
			// exception becomes code 7, with the original kept as the cause.
			if (e is global::de.cyteren.com.rpc.RpcException)
			{
				return (global::de.cyteren.com.rpc.RpcException)e;
			}
			int errCode = 7;
			string errMessage = "An unexpected error has occurred in the code of the RPC server.";
			return new global::de.cyteren.com.rpc.RpcException(errCode, errMessage, e);
		}
		
		static RequestExecutorImpl()
		{
			global::de.cyteren.com.rpc.server.RequestExecutorImpl.loggingRequestInterceptor = new global::de.cyteren.com.rpc.server.interceptor.LoggingRequestInterceptor();
		}
	}
}
