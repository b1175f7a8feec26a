/*
 * Server-side interceptor that, when an auth token type is required, turns the request's transport
 * token into an auth token and publishes it through RpcAuth for the rest of the interceptor chain.
 * interceptRequest first checks that the configured converter matches both the required auth type
 * and the runtime class of the transport token, then converts, then calls the next chain link and
 * clears the current token afterwards. Each failure becomes an RpcException with its own type
 * code, which keeps a missing converter, a throwing converter and an empty conversion apart. With
 * no required type, the chain runs without any token being set.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.interceptor;
using ikvm.@internal;
using org.apache.commons.logging;
using java.lang;
using de.cyteren.com.rpc.server;

namespace de.cyteren.com.rpc.server.interceptor
{
	[Implements(new string[] { "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor" })]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	public class AuthenticationRequestInterceptor : global::java.lang.Object, RpcRequestInterceptor, IncomingRequestInterceptor
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		// Null means the interceptor performs no authentication at all.
		[Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Class requiredAuthTokenType;

		// May be null; a null converter is reported by validateAuthTokenConverter rather than
		// failing later during conversion.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private RpcAuthTokenConverter authTokenConverter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			171,
			104,
			103,
			103
		})]
		[Signature("(Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		public AuthenticationRequestInterceptor(Class requiredAuthTokenType, RpcAuthTokenConverter authTokenConverter) : base()
		{
			this.requiredAuthTokenType = requiredAuthTokenType;
			this.authTokenConverter = authTokenConverter;
		}

		private bool isAuthenticationRequired()
		{
			return this.requiredAuthTokenType != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			15,
			135
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;")]
		private RpcAuthToken prepareAuthentication(IncomingRequest request)
		{
			// Validation runs first, so conversion never sees a null or mismatched converter.
			this.validateAuthTokenConverter(request);
			global::de.cyteren.com.rpc.common.authentication.RpcAuthToken result = this.convertTransportTokenToAuthToken(request);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			23,
			103,
			135,
			191,
			20,
			255,
			38,
			69
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)V")]
		private void validateAuthTokenConverter(IncomingRequest request)
		{
			global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken = request.getSourceTransportToken();
			// The token's exact runtime class is what gets compared, not its declared type.
			Class @class = global::java.lang.Object.instancehelper_getClass(sourceTransportToken);
			// All three conditions must hold. For example, with required type A, a converter for
			// auth type A and transport type T, a request whose token is a subclass of T is still
			// rejected, because Class equality does not accept subclasses.
			if (this.authTokenConverter == null || !global::java.lang.Object.instancehelper_equals(this.authTokenConverter.getAuthType(), this.requiredAuthTokenType) || !global::java.lang.Object.instancehelper_equals(this.authTokenConverter.getTransportType(), @class))
			{
				int type = 3;
				// Dereferencing the required type here is fine because this path runs only when
				// authentication is required.
				string message = new StringBuilder().append("Auth token converter not registered for the client auth token type ").append(this.requiredAuthTokenType.getName()).append(" and transport type ").append(@class.getName()).toString();
				throw new global::de.cyteren.com.rpc.RpcException(type, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			39,
			130,
			167,
			167,
			255,
			0,
			71,
			226,
			59,
			130,
			113,
			211,
			131,
			223,
			7
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)TAuthToken;")]
		private RpcAuthToken convertTransportTokenToAuthToken(IncomingRequest request)
		{
			global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken = request.getSourceTransportToken();
			global::de.cyteren.com.rpc.common.authentication.RpcAuthToken result;
			try
			{
				result = this.authTokenConverter.convert(sourceTransportToken);
			}
			catch (System.Exception ex)
			{
				// Converter failures that are java.lang.Exception are logged and wrapped; anything
				// else is rethrown as is.
				global::java.lang.Exception t = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (t == null)
				{
					throw;
				}
				AuthenticationRequestInterceptor.log.warn("The registered auth token converter threw an exception during execution.", t);
				int type = 4;
				string message = "The registered auth token converter threw an exception during execution.";
				throw new global::de.cyteren.com.rpc.RpcException(type, message, t);
			}
			// A converter returning null counts as a failure of its own, so a null token is never
			// published.
			if (result == null)
			{
				int type2 = 5;
				string message2 = new StringBuilder().append("The registered auth token converter did not convert the client transport token ").append(sourceTransportToken).toString();
				throw new global::de.cyteren.com.rpc.RpcException(type2, message2);
			}
			return result;
		}

		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			184,
			136,
			136,
			198,
			202,
			72,
			98,
			98
		})]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		public virtual void interceptRequest(IncomingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			if (this.isAuthenticationRequired())
			{
				// If preparation throws, the try below is never entered and the chain does not
				// run, but no token has been set either.
				global::de.cyteren.com.rpc.common.authentication.RpcAuthToken authTokenForClient = this.prepareAuthentication(request);
				RpcAuth.setCurrentAuthToken(authTokenForClient);
			}
			try
			{
				interceptorChain.processRequest();
			}
			finally
			{
				// The removal runs whether the chain completes or throws, so no token is left
				// behind for later work on the same context. It also runs when authentication is
				// not required.
				RpcAuth.removeCurrentAuthToken();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)19)]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest x0, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink x1)
		{
			// Accepts the general request type and casts it to IncomingRequest before running the
			// same interception.
			this.interceptRequest((IncomingRequest)x0, x1);
		}

		[LineNumberTable((ushort)21)]
		static AuthenticationRequestInterceptor()
		{
			AuthenticationRequestInterceptor.log = LogFactory.getLog(ClassLiteral<AuthenticationRequestInterceptor>.Value);
		}
	}
}
