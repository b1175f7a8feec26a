namespace de.cyteren.com.rpc.client
{
    /// <summary>
    /// A call made on an RPC proxy: the method, its arguments, the server it goes to and the client
    /// that sends it. Its RPC name is the one the server registers for the same interface method
    /// (RpcObjectRegistry.computeRpcMethodName).
    /// </summary>
    [IKVM.Attributes.SignatureAttribute("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Lde/cyteren/com/rpc/common/RpcRequest;")]
    public class OutgoingRequest : de.cyteren.com.rpc.common.RpcRequest
    {
        private de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken;

        private RpcClientBase rpcClient;

        protected internal OutgoingRequest(string rpcMethodName, global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod, object[] @params, de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken, RpcClientBase rpcClient)
            : base(rpcMethodName, rpcInterface, rpcMethod, @params)
        {
            org.apache.commons.lang.Validate.notNull(targetTransportToken, "targetTransportToken=null");
            org.apache.commons.lang.Validate.notNull(rpcClient, "rpcClient=null");
            this.targetTransportToken = targetTransportToken;
            this.rpcClient = rpcClient;
        }

        public static OutgoingRequest createRequestWithPrefix(string rpcNamePrefix, global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod, object[] @params, de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken, RpcClientBase rpcClient)
        {
            string rpcMethodName = de.cyteren.com.rpc.server.RpcObjectRegistry.computeRpcMethodName(rpcNamePrefix, rpcInterface, rpcMethod);
            return new OutgoingRequest(rpcMethodName, rpcInterface, rpcMethod, @params, targetTransportToken, rpcClient);
        }

        public virtual de.cyteren.com.rpc.common.RpcTransportToken getTargetTransportToken()
        {
            return this.targetTransportToken;
        }

        public virtual RpcClientBase getRpcClient()
        {
            return this.rpcClient;
        }
    }
}
