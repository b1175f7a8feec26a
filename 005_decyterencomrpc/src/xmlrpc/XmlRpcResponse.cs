/*
 * Reads an XML-RPC response as either a fault, with a code and message, or a result.
 */
namespace de.cyteren.com.rpc.xmlrpc {
    public interface XmlRpcResponse {
        bool isFault();
        string getFaultMessage();
        int getFaultCode();
        object getResult();
    }
}
