namespace de.cyteren.com.rpc.client
{
    /// <summary>
    /// The anonymous OutgoingRequestProcessorFactory of RpcClientBase.getRequestProcessorFactory:
    /// each request gets a new processor from the client's transport.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { "de.cyteren.com.rpc.client.OutgoingRequestProcessorFactory" })]
    [IKVM.Attributes.EnclosingMethodAttribute("de.cyteren.com.rpc.client.RpcClientBase", "getRequestProcessorFactory", "()Lde.cyteren.com.rpc.client.OutgoingRequestProcessorFactory;")]
    internal sealed class RpcClientBaseProcessorFactory : global::java.lang.Object, OutgoingRequestProcessorFactory
    {
        private RpcClientBase client;

        internal RpcClientBaseProcessorFactory(RpcClientBase client)
        {
            this.client = client;
        }

        public OutgoingRequestProcessor createOutgoingRequestProcessor()
        {
            return this.client.createOutgoingRequestProcessor();
        }
    }

    /// <summary>
    /// The anonymous OutgoingRequestEventListener of RpcClientBase: a request counts as pending
    /// from its sending until it returns, which waitForPendingRequests waits for.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { "de.cyteren.com.rpc.client.RpcRequestCaller$OutgoingRequestEventListener" })]
    internal sealed class RpcClientBasePendingRequestsListener : global::java.lang.Object, RpcRequestCaller.OutgoingRequestEventListener
    {
        private RpcClientBase client;

        internal RpcClientBasePendingRequestsListener(RpcClientBase client)
        {
            this.client = client;
        }

        public void requestCreated(OutgoingRequest request)
        {
        }

        public void requestFinished(OutgoingRequest request)
        {
        }

        public void requestError(OutgoingRequest request)
        {
        }

        public void requestSending(OutgoingRequest request)
        {
            RpcClientBase.accessAddRequest(this.client, request);
        }

        public void requestReturned(OutgoingRequest request)
        {
            RpcClientBase.accessRemoveRequest(this.client, request);
        }
    }
}
