/*
 * Turns an XML-RPC payload read from an HTTP stream into an XmlRpcObject; only the error code
 * differs between the server and client entry points. Both public methods call parse, which reads
 * the stream as UTF-8 and feeds a namespace-aware XML pull parser to XmlRpcObjectParser. It then
 * returns what HttpXmlRpcObjectBuilder collected. The stream is closed on success and on failure,
 * so callers cannot read it afterward.
 */
namespace de.cyteren.com.rpc.xmlrpc.http
{
    public class HttpXmlRpcObjectParser : java.lang.Object
    {
        private de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject parse(java.io.InputStream stream, bool asServer)
        {
            try
            {
                global::org.xmlpull.mxp1.MXParser mXParser = new global::org.xmlpull.mxp1.MXParser();
                global::java.io.BufferedReader reader = new global::java.io.BufferedReader(new global::java.io.InputStreamReader(stream, "UTF-8"));
                mXParser.setFeature("http://xmlpull.org/v1/doc/features.html#process-namespaces", true);
                mXParser.setInput(reader);
                global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectBuilder httpXmlRpcObjectBuilder = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectBuilder();
                // The parser pushes what it reads into the builder, and the builder holds the
                // result that getBuildResult returns afterward.
                global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser xmlRpcObjectParser = new global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser(httpXmlRpcObjectBuilder, "query");
                xmlRpcObjectParser.parse(mXParser);
                return httpXmlRpcObjectBuilder.getBuildResult();
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                // A failed parse gets code 11 for the server and -11 for the client, so the sign
                // tells which side failed. For example, parseStreamAsClient on a malformed body
                // throws RpcException with -11.
                int code = asServer ? 11 : -11;
                throw new global::de.cyteren.com.rpc.RpcException(code, "Could not parse a valid XML-RPC methodCall or methodResponse from the transport payload", mapped);
            }
            finally
            {
                // Errors while closing are swallowed so they cannot replace the parse result or
                // the RpcException thrown above.
                try
                {
                    stream.close();
                }
                catch (global::java.io.IOException)
                {
                }
            }
        }
        public HttpXmlRpcObjectParser()
        {
        }
        public virtual de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject parseStreamAsServer(java.io.InputStream stream)
        {
            return this.parse(stream, true);
        }
        public virtual de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject parseStreamAsClient(java.io.InputStream stream)
        {
            return this.parse(stream, false);
        }
    }
}
