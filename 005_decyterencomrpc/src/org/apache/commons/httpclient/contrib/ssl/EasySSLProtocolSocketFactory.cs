/*
 * Supplies SSL sockets to the HTTP client's protocol layer from one lazily built SSL context whose
 * only trust manager is an EasyX509TrustManager. Each createSocket overload gets the context from
 * getSSLContext, which builds it on first use and caches it in sslcontext, then hands the work to
 * that context's socket factory. Any failure while building the context is logged and rethrown as
 * HttpClientError. All instances compare equal and share one hash code.
 */
namespace org.apache.commons.httpclient.contrib.ssl
{
    public class EasySSLProtocolSocketFactory : java.lang.Object, global::org.apache.commons.httpclient.protocol.ProtocolSocketFactory, global::org.apache.commons.httpclient.protocol.SecureProtocolSocketFactory
    {
        /// <summary>
        /// Used only to record the cause when building the SSL context fails.
        /// </summary>
        private static global::org.apache.commons.logging.Log LOG;
        /// <summary>
        /// Null until the first socket request; getSSLContext fills it once and reuses it for every
        /// later socket.
        /// </summary>
        private global::javax.net.ssl.SSLContext sslcontext;
        static EasySSLProtocolSocketFactory()
        {
            global::org.apache.commons.httpclient.contrib.ssl.EasySSLProtocolSocketFactory.LOG = global::org.apache.commons.logging.LogFactory.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::org.apache.commons.httpclient.contrib.ssl.EasySSLProtocolSocketFactory).TypeHandle));
        }
        public EasySSLProtocolSocketFactory()
        {
            this.sslcontext = null;
        }
        private static global::javax.net.ssl.SSLContext createEasySSLContext()
        {
            try
            {
                // Asks for the "SSL" protocol; if no provider offers it, the exception lands in
                // the catch below.
                global::javax.net.ssl.SSLContext sSLContext = global::javax.net.ssl.SSLContext.getInstance("SSL");
                // Null key managers and a null random source leave JSSE to choose its defaults;
                // the single trust manager decides which server certificates are accepted.
                sSLContext.init(null, new global::javax.net.ssl.TrustManager[]
                {
                    new global::org.apache.commons.httpclient.contrib.ssl.EasyX509TrustManager(null)
                }, null);
                return sSLContext;
            }
            catch (global::System.Exception ex)
            {
                // Exceptions that do not map to a java.lang.Exception come back as null and are
                // rethrown unchanged; mapped ones are logged with their message and wrapped in
                // HttpClientError.
                global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                global::org.apache.commons.httpclient.contrib.ssl.EasySSLProtocolSocketFactory.LOG.error(mapped.getMessage(), mapped);
                throw new global::org.apache.commons.httpclient.HttpClientError(mapped.toString());
            }
        }
        private global::javax.net.ssl.SSLContext getSSLContext()
        {
            // The context is built only on the first call; later calls return the cached one, so
            // the creation cost and any error happen at most once per successful build.
            if (this.sslcontext == null)
            {
                this.sslcontext = global::org.apache.commons.httpclient.contrib.ssl.EasySSLProtocolSocketFactory.createEasySSLContext();
            }
            return this.sslcontext;
        }
        public virtual global::java.net.Socket createSocket(string host, int port, global::java.net.InetAddress clientHost, int clientPort)
        {
            return this.getSSLContext().getSocketFactory().createSocket(host, port, clientHost, clientPort);
        }
        public virtual global::java.net.Socket createSocket(string host, int port, global::java.net.InetAddress localAddress, int localPort, global::org.apache.commons.httpclient.@params.HttpConnectionParams @params)
        {
            if (@params == null)
            {
                throw new global::java.lang.IllegalArgumentException("Parameters may not be null");
            }
            int connectionTimeout = @params.getConnectionTimeout();
            global::javax.net.ssl.SSLSocketFactory socketFactory = this.getSSLContext().getSocketFactory();
            // A timeout of 0 means no limit, so the factory's one-step connect is used. Otherwise
            // the socket is created unconnected, bound locally, then connected with the timeout in
            // milliseconds; for example, 5000 gives up after 5 seconds.
            if (connectionTimeout == 0)
            {
                return socketFactory.createSocket(host, port, localAddress, localPort);
            }
            global::java.net.Socket socket = socketFactory.createSocket();
            global::java.net.InetSocketAddress localaddr = new global::java.net.InetSocketAddress(localAddress, localPort);
            global::java.net.InetSocketAddress remoteaddr = new global::java.net.InetSocketAddress(host, port);
            // Binding has to come before connect, because the local address cannot be set on a
            // socket that is already connected.
            socket.bind(localaddr);
            socket.connect(remoteaddr, connectionTimeout);
            return socket;
        }
        public virtual global::java.net.Socket createSocket(string host, int port)
        {
            return this.getSSLContext().getSocketFactory().createSocket(host, port);
        }
        public virtual global::java.net.Socket createSocket(global::java.net.Socket socket, string host, int port, bool autoClose)
        {
            // Layers SSL over an already connected socket; autoClose decides whether closing the
            // SSL socket also closes the one underneath.
            return this.getSSLContext().getSocketFactory().createSocket(socket, host, port, autoClose);
        }
        public override bool equals(object obj)
        {
            // Any two instances are equal because the only state, the cached context, is not
            // compared.
            return obj != null && obj is global::org.apache.commons.httpclient.contrib.ssl.EasySSLProtocolSocketFactory;
        }
        public override int hashCode()
        {
            // Hashes the class object, so every instance returns the same value, as equals
            // requires.
            return global::java.lang.Object.instancehelper_hashCode(ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::org.apache.commons.httpclient.contrib.ssl.EasySSLProtocolSocketFactory).TypeHandle));
        }
    }
}
