namespace de.cyteren.com.rpc.common.authentication
{
    /// <summary>
    /// Credentials of a caller, independent of the transport; an RpcAuthTokenConverter turns it
    /// into the transport token that carries it.
    /// </summary>
    public interface RpcAuthToken
    {
    }
}
