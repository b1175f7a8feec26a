/*
 * Handles one RPC request that is passed in, and returns nothing.
 */
namespace de.cyteren.com.rpc.common
{
    public interface RequestProcessor
    {
        void processRequest(RpcRequest rr);
    }
}
