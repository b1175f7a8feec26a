/*
 * Provides one shared interceptor that does nothing itself and passes each incoming request to the
 * next link of the interceptor chain. The static constructor builds the only instance. Code
 * reaches it through the INSTANCE property or the internal field, and the private constructor
 * stops other code from making more.
 */
using System;

namespace de.cyteren.com.rpc.server.interceptor
{
	[global::IKVM.Attributes.SourceFile("NoOperationRequestInterceptor.java")]
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor" })]
	public class NoOperationRequestInterceptor : global::java.lang.Object, IncomingRequestInterceptor, de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		// The shared instance, set once by the static constructor.
		// ValueTranslationRequestInterceptor returns this field directly when no value translator
		// is found for a request.
		internal static global::de.cyteren.com.rpc.server.interceptor.NoOperationRequestInterceptor instance;
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 171, 104 })]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.server.IncomingRequest request, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// Forwarding is the whole effect, so the request's parameters and return value stay
			// exactly as the rest of the chain leaves them. Any RpcException from later links
			// passes through unchanged.
			interceptorChain.processRequest();
		}

		// Private, so the static constructor is the only place an instance is made.
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 160, 136 })]
		private NoOperationRequestInterceptor()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(13)]
		public virtual void interceptRequest(global::de.cyteren.com.rpc.common.RpcRequest x0, global::de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink x1)
		{
			// Overload for the general RpcRequest type. It casts to IncomingRequest and forwards
			// to the typed overload, so a request of another runtime type fails at the cast.
			this.interceptRequest((global::de.cyteren.com.rpc.server.IncomingRequest)(object)x0, x1);
		}

		[global::IKVM.Attributes.LineNumberTable(15)]
		static NoOperationRequestInterceptor()
		{
			// Runs once before first use of the type, so INSTANCE and the internal field always
			// refer to this same object.
			instance = new global::de.cyteren.com.rpc.server.interceptor.NoOperationRequestInterceptor();
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		public static global::de.cyteren.com.rpc.server.interceptor.NoOperationRequestInterceptor INSTANCE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return instance;
			}
		}
	}
}
