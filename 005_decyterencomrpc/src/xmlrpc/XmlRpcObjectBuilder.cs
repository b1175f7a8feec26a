/*
 * Callbacks that build an incoming request from a string and arguments, a response from a result,
 * or a fault from an int code and message.
 */
namespace de.cyteren.com.rpc.xmlrpc {
    public interface XmlRpcObjectBuilder {
        void createIncomingRequest(string str, object[] objarr);
        void createIncomingResponse(object obj);
        void createIncomingFaultResponse(int i, string str);
    }
}
