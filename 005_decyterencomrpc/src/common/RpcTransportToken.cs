namespace de.cyteren.com.rpc.common
{
    /// <summary>
    /// Address of an RPC endpoint on one transport (a direct server name, an XMPP JID, ...). Clients
    /// send requests to it, servers see the caller's token on each incoming request.
    /// </summary>
    public interface RpcTransportToken
    {
    }
}
