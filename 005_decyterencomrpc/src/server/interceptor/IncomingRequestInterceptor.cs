namespace de.cyteren.com.rpc.server.interceptor
{
    /// <summary>
    /// An interceptor in a server's chain; it receives IncomingRequests.
    /// </summary>
    [IKVM.Attributes.SignatureAttribute("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/interceptor/RpcRequestInterceptor<Lde/cyteren/com/rpc/server/IncomingRequest<TTransportToken;>;>;")]
    public interface IncomingRequestInterceptor : de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
    {
    }
}
