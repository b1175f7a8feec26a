namespace de.cyteren.com.rpc.client
{
    /// <summary>
    /// The last step of a client's interceptor chain: sends an OutgoingRequest over the client's
    /// transport and sets its return value.
    /// </summary>
    [IKVM.Attributes.SignatureAttribute("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/RequestProcessor<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
    public interface OutgoingRequestProcessor : de.cyteren.com.rpc.common.RequestProcessor
    {
    }
}
