/*
 * An object that can render itself as an XML string.
 */
namespace de.cyteren.com.rpc.xmlrpc.http {
    public interface XmlRpcObject {
        string toXml();
    }
}
