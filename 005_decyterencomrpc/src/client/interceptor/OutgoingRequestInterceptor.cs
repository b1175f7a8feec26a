namespace de.cyteren.com.rpc.client.interceptor
{
    /// <summary>
    /// An interceptor in a client's chain; it receives OutgoingRequests.
    /// </summary>
    [IKVM.Attributes.SignatureAttribute("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/interceptor/RpcRequestInterceptor<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
    public interface OutgoingRequestInterceptor : de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
    {
    }
}
