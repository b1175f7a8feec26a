/*
 * Runs an XML-RPC server on System.Net.HttpListener: startupImpl starts the listener and one
 * background thread whose Serve loop accepts requests and hands each one to the thread pool. On a
 * pool thread, Handle gives the shared XmlRpcServlet the current registry and authentication, then
 * calls it through the private Request and Response adapters, which present the listener's request
 * and response as servlet objects. The response body is buffered in memory until the servlet
 * flushes or closes it. shutdownImpl closes the listener, which ends the Serve loop.
 */
namespace de.cyteren.com.rpc.xmlrpc.jetty
{
    /// <summary>
    /// The library's embedded HTTP server: it listens on one host and port under a context path
    /// (System.Net.HttpListener) and hands each request to an XmlRpcServlet, which runs the call
    /// against the server's registry with the server's authentication. HTTPS is refused at startup:
    /// Mono's HttpListener takes its certificate only from its own per-port files, never from the
    /// key store that the caller names.
    /// </summary>
    public class HttpXmlRpcServer : de.cyteren.com.rpc.server.RpcServerBase
    {
        private static readonly global::org.apache.commons.logging.Log log = global::org.apache.commons.logging.LogFactory.getLog(typeof(HttpXmlRpcServer));

        private readonly string hostName;

        private readonly int port;

        private readonly string contextPath;

        private readonly bool secure;

        private System.Net.HttpListener listener;

        private HttpXmlRpcServer(string hostName, int port, string contextPath, bool secure)
        {
            global::org.apache.commons.lang.Validate.notEmpty(hostName, "hostName=empty");
            this.hostName = hostName;
            this.port = port;
            // HttpListener prefixes must end with a slash, so "/RPC2" is stored as "/RPC2/";
            // getServerAddress reports the same normalized path.
            this.contextPath = contextPath.EndsWith("/") ? contextPath : contextPath + "/";
            this.secure = secure;
        }

        public static HttpXmlRpcServer createHttpServerWithHostName(string hostName, int port, string contextPath)
        {
            return new HttpXmlRpcServer(hostName, port, contextPath, false);
        }

        /// <summary>
        /// The key store and trust store arguments are not kept. The secure flag makes startupImpl
        /// refuse to start and makes getServerAddress report https.
        /// </summary>
        public static HttpXmlRpcServer createHttpsServerWithHostName(string hostName, int port, string contextPath, string keyStorePath, string keyStorePassword, string trustStorePath, string trustStorePassword)
        {
            return new HttpXmlRpcServer(hostName, port, contextPath, true);
        }

        public override de.cyteren.com.rpc.common.RpcTransportToken getServerAddress()
        {
            var protocol = this.secure ? de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.https : de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.http;
            return new de.cyteren.com.rpc.xmlrpc.http.URL(protocol, this.hostName, java.lang.Integer.valueOf(this.port), this.contextPath);
        }

        protected internal override void startupImpl()
        {
            if (this.secure)
            {
                throw new de.cyteren.com.rpc.RpcException(8, "HTTPS is not available: the HTTP listener cannot take the certificate of the key store");
            }
            // A new servlet is built on each startup and shared by every request on this listener.
            var servlet = new de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet();
            servlet.init(new Config());
            var httpListener = new System.Net.HttpListener();
            httpListener.Prefixes.Add("http://" + this.hostName + ":" + this.port + this.contextPath);
            try
            {
                httpListener.Start();
            }
            catch (System.Exception e) when (e is System.Net.HttpListenerException || e is System.Net.Sockets.SocketException)
            {
                // Closing the failed listener frees its prefix, so a later startup can register
                // the same prefix again.
                httpListener.Close();
                throw new de.cyteren.com.rpc.RpcException(8, "Could not start HTTP server on " + this.hostName + ":" + this.port + ": " + e.Message);
            }
            // The listener is stored only after Start succeeds, so a failed startup leaves the
            // field as it was.
            this.listener = httpListener;
            var thread = new System.Threading.Thread(() => this.Serve(httpListener, servlet));
            // As a background thread, the accept loop does not keep the process alive.
            thread.IsBackground = true;
            thread.Name = "XML-RPC HTTP server " + this.port;
            thread.Start();
        }

        protected internal override void shutdownImpl()
        {
            // Closing the listener makes the blocked GetContext in Serve throw, which ends the
            // accept loop.
            this.listener.Close();
            this.listener = null;
        }

        private void Serve(System.Net.HttpListener httpListener, de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet servlet)
        {
            while (true)
            {
                System.Net.HttpListenerContext context;
                try
                {
                    // Any exception here ends the loop, including the one raised when shutdownImpl
                    // closes the listener.
                    context = httpListener.GetContext();
                }
                catch (System.Exception)
                {
                    return;
                }
                // The context variable is declared inside the loop, so each queued lambda captures
                // its own request; declaring it outside the loop would let later iterations
                // overwrite it. Queuing lets the loop accept the next request while earlier calls
                // still run.
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Handle(context, servlet));
            }
        }

        /// <summary>
        /// The servlet runs each call with the server's registry and converter of the moment, so
        /// that later changes take effect.
        /// </summary>
        private void Handle(System.Net.HttpListenerContext context, de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet servlet)
        {
            try
            {
                // The lock serializes the three settings calls across pool threads; service runs
                // outside it, so calls themselves run in parallel.
                lock (servlet)
                {
                    servlet.setRegistry(this.processorRegistry);
                    if (this.authTokenConverter != null)
                    {
                        servlet.enableAuthentication(this.authTokenConverter);
                    }
                    else
                    {
                        servlet.disableAuthentication();
                    }
                }
                servlet.service(new Request(context.Request), new Response(context.Response));
            }
            catch (System.Exception e)
            {
                // Also reached when the server is shut down under a running call; nothing may
                // escape the pool thread.
                log.warn("Could not answer HTTP request", e);
                try
                {
                    // Setting the status can throw once the headers have been sent, for example
                    // after the servlet flushed a body, so that failure is ignored.
                    context.Response.StatusCode = 500;
                }
                catch (System.Exception)
                {
                }
            }
            try
            {
                // Runs after both success and failure, so every request's response is closed;
                // errors are ignored because shutdown may already have closed it.
                context.Response.Close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The servlet's configuration: no init parameters.
        /// </summary>
        private sealed class Config : java.lang.Object, global::javax.servlet.ServletConfig
        {
            public string getInitParameter(string name)
            {
                // Returns null for every name.
                return null;
            }
        }

        private sealed class Request : java.lang.Object, global::javax.servlet.http.HttpServletRequest
        {
            private readonly System.Net.HttpListenerRequest request;

            private readonly System.Collections.Specialized.NameValueCollection query = new System.Collections.Specialized.NameValueCollection();

            internal Request(System.Net.HttpListenerRequest request)
            {
                this.request = request;
                // The query is split at each '&' and at the first '=' only. For "?a=1&a=2&b&=x", a
                // gets the values 1 and 2, b gets "", and "=x" is skipped because its name is
                // empty.
                foreach (string parameter in request.Url.Query.TrimStart('?').Split('&'))
                {
                    string[] nameAndValue = parameter.Split(new[] { '=' }, 2);
                    if (nameAndValue[0].Length > 0)
                    {
                        this.query.Add(Decode(nameAndValue[0]), nameAndValue.Length > 1 ? Decode(nameAndValue[1]) : "");
                    }
                }
            }

            private static string Decode(string text)
            {
                // '+' becomes a space before unescaping, so an encoded plus survives: "a+b%2Bc"
                // decodes to "a b+c".
                return System.Uri.UnescapeDataString(text.Replace('+', ' '));
            }

            public string getMethod()
            {
                return this.request.HttpMethod;
            }

            public string getRequestURI()
            {
                return this.request.Url.AbsolutePath;
            }

            public string getQueryString()
            {
                return this.request.Url.Query.TrimStart('?');
            }

            public string getContentType()
            {
                return this.request.ContentType;
            }

            public int getContentLength()
            {
                return (int)this.request.ContentLength64;
            }

            public string getRemoteHost()
            {
                // Returns the numeric address with no name lookup, the same as getRemoteAddr.
                return this.request.RemoteEndPoint.Address.ToString();
            }

            public string getRemoteAddr()
            {
                return this.request.RemoteEndPoint.Address.ToString();
            }

            public bool isSecure()
            {
                return this.request.IsSecureConnection;
            }

            public string getParameter(string name)
            {
                // NameValueCollection joins repeated values with commas, so "a=1&a=2" gives "1,2".
                // An absent name gives null.
                return this.query[name];
            }

            public global::java.util.Map getParameterMap()
            {
                // Maps each name to a string[] of all its values, which is the shape that
                // URL.createCallbackUrlFromRequestParameters reads.
                var map = new global::java.util.HashMap();
                foreach (string name in this.query.AllKeys)
                {
                    if (name != null)
                    {
                        map.put(name, this.query.GetValues(name));
                    }
                }
                return map;
            }

            public global::javax.servlet.ServletInputStream getInputStream()
            {
                var body = new System.IO.MemoryStream();
                // Reads the whole request body into memory before the servlet parses it.
                this.request.InputStream.CopyTo(body);
                return new InputStream(body.ToArray());
            }
        }

        private sealed class InputStream : global::javax.servlet.ServletInputStream
        {
            private readonly global::java.io.ByteArrayInputStream body;

            internal InputStream(byte[] body)
            {
                this.body = new global::java.io.ByteArrayInputStream(body);
            }

            public override int read()
            {
                // ByteArrayInputStream returns -1 at the end of the body, which is the
                // end-of-stream signal that Java stream readers expect.
                return this.body.read();
            }

            public override int read(byte[] b, int off, int len)
            {
                return this.body.read(b, off, len);
            }
        }

        /// <summary>
        /// Keeps the body until the servlet flushes or closes the stream, so the content length
        /// may be set after the body is printed.
        /// </summary>
        private sealed class Response : java.lang.Object, global::javax.servlet.http.HttpServletResponse
        {
            private readonly System.Net.HttpListenerResponse response;

            private readonly OutputStream output;

            internal Response(System.Net.HttpListenerResponse response)
            {
                this.response = response;
                // One buffered stream is kept per response, so every getOutputStream call writes
                // into the same buffer.
                this.output = new OutputStream(response);
            }

            public void setStatus(int status)
            {
                this.response.StatusCode = status;
            }

            public void setContentType(string type)
            {
                this.response.ContentType = type;
            }

            public void setContentLength(int length)
            {
                // This header value holds only until a flush that has buffered bytes, because
                // flush overwrites it with the actual buffered length.
                this.response.ContentLength64 = length;
            }

            public global::javax.servlet.ServletOutputStream getOutputStream()
            {
                return this.output;
            }
        }

        private sealed class OutputStream : global::javax.servlet.ServletOutputStream
        {
            private readonly System.Net.HttpListenerResponse response;

            private readonly System.IO.MemoryStream body = new System.IO.MemoryStream();

            internal OutputStream(System.Net.HttpListenerResponse response)
            {
                this.response = response;
            }

            public override void write(int b)
            {
                // Only the low 8 bits are kept: 0x141 is written as 0x41.
                this.body.WriteByte((byte)b);
            }

            public override void write(byte[] b, int off, int len)
            {
                this.body.Write(b, off, len);
            }

            public override void flush()
            {
                // An empty buffer leaves the response untouched, so closing without a body writes
                // nothing and keeps any status that was already set.
                if (this.body.Length > 0)
                {
                    // The length must be set before the first write to the response stream,
                    // because that write sends the headers.
                    this.response.ContentLength64 = this.body.Length;
                    this.body.WriteTo(this.response.OutputStream);
                    // Emptying the buffer keeps the same bytes from being written again on a later
                    // flush or close.
                    this.body.SetLength(0);
                }
            }

            public override void close()
            {
                // Only the buffer is flushed here; Handle closes the HTTP response itself.
                this.flush();
            }
        }
    }
}
