/*
 * Gates each incoming RPC request on authentication before passing it down the interceptor chain.
 * When a required auth token type was given, the converter is first checked against that type and
 * against the runtime class of the request's source transport token. It is then asked to convert
 * that token, and the result is set through RpcAuth while the rest of the chain runs and removed
 * afterwards. Each failure becomes an RpcException with its own numeric code. When no type was
 * given, the chain runs with no conversion at all.
 */
namespace de.cyteren.com.rpc.server.interceptor
{
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[global::IKVM.Attributes.ImplementsAttribute(new[] {
		"de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor"
	})]
	public class AuthenticationRequestInterceptor : global::java.lang.Object, global::de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor, global::de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		// Null turns authentication off for this interceptor; see isAuthenticationRequired.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
		private global::java.lang.Class requiredAuthTokenType;

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter;

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 171, 104, 103, 103 })]
		public AuthenticationRequestInterceptor(global::java.lang.Class requiredAuthTokenType, global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter) : base()
		{
			this.requiredAuthTokenType = requiredAuthTokenType;
			this.authTokenConverter = authTokenConverter;
		}

		private bool isAuthenticationRequired()
		{
			return requiredAuthTokenType != null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 15, 135 })]
		private global::de.cyteren.com.rpc.common.authentication.RpcAuthToken prepareAuthentication(global::de.cyteren.com.rpc.server.IncomingRequest request)
		{
			// Validation must come first. The conversion step calls the converter without a null
			// check, so skipping validation would turn a missing converter into a plain null
			// reference failure instead of code 3.
			validateAuthTokenConverter(request);
			return convertTransportTokenToAuthToken(request);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 23, 103, 135, 191, 20, 255, 38, 69 })]
		private void validateAuthTokenConverter(global::de.cyteren.com.rpc.server.IncomingRequest request)
		{
			global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken = request.getSourceTransportToken();
			// This is the runtime class of the token, not a declared type, and it is compared
			// exactly below.
			global::java.lang.Class transportType = global::java.lang.Object.instancehelper_getClass(sourceTransportToken);
			// All three must hold: the converter is present, its auth type equals
			// requiredAuthTokenType, and its transport type equals that runtime class. Class
			// equality is exact, so a converter declared for a superclass of the token's class
			// fails here. Short-circuit evaluation keeps the getters from being called on a null
			// converter.
			if (authTokenConverter == null || !authTokenConverter.getAuthType().equals(requiredAuthTokenType) || !authTokenConverter.getTransportType().equals(transportType))
			{
				// requiredAuthTokenType is non-null here because this path is reached only when
				// authentication is required.
				string message = new global::java.lang.StringBuilder().append("Auth token converter not registered for the client auth token type ").append(requiredAuthTokenType.getName()).append(" and transport type ").append(transportType.getName()).toString();
				throw new global::de.cyteren.com.rpc.RpcException(3, message);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)TAuthToken;")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 39, 130, 167, 167, 255, 0, 71, 226, 59, 130, 113, 211, 131, 223, 7 })]
		private global::de.cyteren.com.rpc.common.authentication.RpcAuthToken convertTransportTokenToAuthToken(global::de.cyteren.com.rpc.server.IncomingRequest request)
		{
			global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken = request.getSourceTransportToken();
			global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter rpcAuthTokenConverter = authTokenConverter;
			global::de.cyteren.com.rpc.common.authentication.RpcAuthToken result;
			try
			{
				// Any exception thrown by the converter is caught here, runtime exceptions
				// included.
				result = rpcAuthTokenConverter.convert(sourceTransportToken);
			}
			catch (global::System.Exception ex)
			{
				// The caught exception is mapped to a Java exception. When the mapping gives null,
				// the throwable is not a java.lang.Exception and is rethrown unchanged instead of
				// being wrapped.
				global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				// Logged here together with its cause, then wrapped as code 4 with the original
				// exception as the cause, so callers further up still see it.
				log.warn((object)"The registered auth token converter threw an exception during execution.", exception);
				string message = "The registered auth token converter threw an exception during execution.";
				throw new global::de.cyteren.com.rpc.RpcException(4, message, exception);
			}
			// A converter that returns null instead of throwing counts as a failed conversion with
			// code 5. The token's string form goes into the message.
			if (result == null)
			{
				string message2 = new global::java.lang.StringBuilder().append("The registered auth token converter did not convert the client transport token ").append((object)sourceTransportToken).toString();
				throw new global::de.cyteren.com.rpc.RpcException(5, message2);
			}
			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 184, 136, 136, 198, 202, 72, 98, 98 })]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.server.IncomingRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// When this is false no token is set, but the chain still runs and the removal in
			// finally still happens.
			if (isAuthenticationRequired())
			{
				// An RpcException here leaves before the try block, so the chain never runs and
				// there is nothing to remove.
				global::de.cyteren.com.rpc.common.authentication.RpcAuthToken rpcAuthToken = prepareAuthentication(request);
				// Set just before the chain runs and paired with the removal in finally below.
				global::de.cyteren.com.rpc.common.authentication.RpcAuth.setCurrentAuthToken(rpcAuthToken);
			}
			try
			{
				interceptorChain.processRequest();
			}
			finally
			{
				// Runs whether the chain returns or throws, so the token set above does not
				// outlive this request.
				global::de.cyteren.com.rpc.common.authentication.RpcAuth.removeCurrentAuthToken();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTableAttribute(19)]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest x0, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink x1)
		{
			// Entry point for the general RpcRequest type. It casts and delegates, so a request
			// that is not an IncomingRequest fails with an invalid cast before any check runs.
			interceptRequest((global::de.cyteren.com.rpc.server.IncomingRequest)x0, x1);
		}

		[global::IKVM.Attributes.LineNumberTableAttribute(21)]
		static AuthenticationRequestInterceptor()
		{
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.server.interceptor.AuthenticationRequestInterceptor>.Value);
		}
	}
}
