/*
 * An XML-RPC type that reports the Java class matching it.
 */
namespace de.cyteren.com.rpc.xmlrpc.types {
    public interface XmlRpcType {
        java.lang.Class getJavaType();
    }
}
