using System;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// This is the representation of a remote procedure request that is received on the RPC server,
	/// which is specifically associated with the transport layer used and its
	/// <see cref="de.cyteren.com.rpc.common.RpcTransportToken">transport token type</see>.
	/// </summary>
	/// <seealso cref="de.cyteren.com.rpc.common.RpcRequest">de.cyteren.com.rpc.common.RpcRequest</seealso>
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Lde/cyteren/com/rpc/common/RpcRequest<TTransportToken;>;")]
	public class IncomingRequest : global::de.cyteren.com.rpc.common.RpcRequest
	{
        /// <summary>
        /// The token identifies the transport-level source of the request and is never null once
        /// constructed.
        /// </summary>
        public virtual global::de.cyteren.com.rpc.common.RpcTransportToken getSourceTransportToken()
		{
			return this.sourceTransportToken;
		}

		/// <summary>
		/// The base constructor runs first. A null transport token is then rejected with an
		/// IllegalArgumentException.
		/// </summary>
		[Throws(new string[] { "java.lang.IllegalArgumentException" }), Signature("(Ljava/lang/String;Ljava/lang/Class<*>;Ljava/lang/reflect/Method;[Ljava/lang/Object;TTransportToken;)V")]
		public IncomingRequest(string rpcMethodName, global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod, object[] @params, global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken)
		: base(rpcMethodName, rpcInterface, rpcMethod, @params)
		{
            global::org.apache.commons.lang.Validate.notNull((object) sourceTransportToken, "sourceTransportToken=null");
            this.sourceTransportToken = sourceTransportToken;
		}

		[Signature("TTransportToken;")]
		private global::de.cyteren.com.rpc.common.RpcTransportToken sourceTransportToken;
	}
}
