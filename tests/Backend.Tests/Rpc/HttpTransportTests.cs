/*
 * Runs the XML-RPC client and server against each other over real HTTP on loopback ports. Each
 * test picks a port with FreePort, starts an HttpXmlRpcServer at path /rpc with service objects
 * registered under their annotated interfaces, and calls them through proxies made by
 * HttpXmlRpcClient. The server is shut down in a finally block, so the port is freed even when an
 * assertion fails. The tests check the RpcException codes for an unregistered interface, a refused
 * login, a server that cannot start and a call that cannot reach its server, plus a file round
 * trip compared byte for byte and by MD5.
 */
using System.Net;
using System.Net.Sockets;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.com.rpc.services.filetransfer.common;
using de.cyteren.com.rpc.services.filetransfer.service;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.com.rpc.xmlrpc.jetty;
using IKVM.Attributes;
using Xunit;

namespace Backend.Tests.Rpc
{
    /// <summary>
    /// Registered under the name values. The echo method's map, list, date and byte array cover the
    /// struct, array, dateTime and base64 types named by the first test.
    /// </summary>
    [RpcInterface("values")]
    public interface IValues
    {
        [Throws("de.cyteren.com.rpc.RpcException")]
        java.util.List echo(java.util.Map record, java.util.List items, java.util.Date when, byte[] data);
    }

    /// <summary>
    /// No test registers an object for this interface, so every call to it reaches a server that
    /// has no processor for it.
    /// </summary>
    [RpcInterface("nowhere")]
    public interface INowhere
    {
        [Throws("de.cyteren.com.rpc.RpcException")]
        int call();
    }

    /// <summary>
    /// Returns its four arguments in the order received, so the caller can compare the reply with
    /// what it sent.
    /// </summary>
    public class Values : java.lang.Object, IValues
    {
        public java.util.List echo(java.util.Map record, java.util.List items, java.util.Date when, byte[] data)
        {
            var all = new java.util.ArrayList();
            all.add(record);
            all.add(items);
            all.add(when);
            all.add(data);
            return all;
        }
    }

    public class UserToken : java.lang.Object, RpcAuthToken
    {
        /// <summary>
        /// Holds the URL whose user and auth the converter carries to the server and checks there.
        /// </summary>
        public readonly URL Url;
        public UserToken(URL url) { Url = url; }
    }

    [RpcInterface("secret")]
    [RpcAuthRequired(typeof(UserToken))]
    public interface ISecret
    {
        [Throws("de.cyteren.com.rpc.RpcException")]
        string whoAmI();
    }

    public class Secret : java.lang.Object, ISecret
    {
        /// <summary>
        /// Reads the token the server attached to the running call. The cast holds because the
        /// converter produces only a UserToken or null.
        /// </summary>
        public string whoAmI() => ((UserToken)RpcAuth.getCurrentAuthToken()).Url.getUser();
    }

    /// <summary>Accepts the caller whose URL carries user "alice" and auth "pw".</summary>
    public class UserTokenConverter : java.lang.Object, RpcAuthTokenConverter
    {
        public java.lang.Class getAuthType() => typeof(UserToken);
        public java.lang.Class getTransportType() => typeof(URL);
        /// <summary>
        /// On the client side the token becomes its URL, with the user and auth that Login set, and
        /// that URL travels with the call.
        /// </summary>
        public RpcTransportToken convert(RpcAuthToken token) => ((UserToken)token).Url;
        /// <summary>
        /// On the server side, any other user or auth yields null instead of a token.
        /// </summary>
        public RpcAuthToken convert(RpcTransportToken token) => ((URL)token).getUser() == "alice" && ((URL)token).getAuth() == "pw" ? new UserToken((URL)token) : null;
    }

    /// <summary>Calls and file transfer through HttpXmlRpcClient
    /// to an HttpXmlRpcServer on a loopback port.</summary>
    public class HttpTransportTests
    {
        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped so that the
            // server can bind that number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static HttpXmlRpcServer Start(int port, params object[] objectsAndInterfaces)
        {
            HttpXmlRpcServer server = HttpXmlRpcServer.createHttpServerWithHostName("127.0.0.1", port, "/rpc");
            server.setRegistry(new RpcObjectRegistry());
            // Arguments come in pairs, object then interface type: Start(port, new Values(),
            // typeof(IValues)) registers one object and Start(port) registers none. The server
            // starts only after all of them are registered.
            for (int i = 0; i < objectsAndInterfaces.Length; i += 2)
                server.getRegistry().registerRpcObject(objectsAndInterfaces[i], (System.Type)objectsAndInterfaces[i + 1]);
            server.startup();
            return server;
        }

        private static URL Url(int port, string path = "/rpc")
        {
            // The default path /rpc matches the context each server is created with; the last test
            // passes a different path.
            return new URL(URL.Protocol.http, "127.0.0.1", java.lang.Integer.valueOf(port), path);
        }

        private static RpcClient Client(int port)
        {
            return HttpXmlRpcClient.createWithDefaultServer(Url(port));
        }

        private static ISecret Login(int port, string user, string auth)
        {
            URL url = Url(port);
            // User and auth go into the token's URL, not the client's server URL, so they reach
            // the server only through the converter registered on the client.
            url.setUser(user);
            url.setAuth(auth);
            RpcClient client = Client(port);
            client.registerAuthTokenConverter(new UserTokenConverter());
            return (ISecret)client.createRpcProxy(typeof(ISecret), new UserToken(url));
        }

        [Fact]
        public void StructsArraysDatesAndBase64CrossHttpAndUnknownMethodsComeBackAsFaults()
        {
            int port = FreePort();
            HttpXmlRpcServer server = Start(port, new Values(), typeof(IValues));
            try
            {
                var record = new java.util.HashMap();
                // The & and < in the name must be escaped in the XML body and still come back
                // unchanged.
                record.put("name", "Ann & <Bob>");
                record.put("age", java.lang.Integer.valueOf(42));
                var items = new java.util.ArrayList();
                items.add("x");
                items.add(java.lang.Boolean.valueOf(true));
                var when = new java.util.Date(1700000000000L);
                // Includes 0 and the top values 254 and 255, so the whole byte range passes
                // through base64.
                byte[] data = { 0, 1, 2, 254, 255 };

                // The proxy is made without a token because IValues does not require
                // authentication.
                java.util.List back = ((IValues)Client(port).createRpcProxy(typeof(IValues))).echo(record, items, when, data);

                // The returned elements are compared in the order Values put them, against the
                // objects that were sent.
                Assert.Equal(new object[] { record, items, when, data }, back.toArray());
                // No object is published under the interface: the server's "no processor" (2) comes back as a fault.
                var nowhere = (INowhere)Client(port).createRpcProxy(typeof(INowhere));
                Assert.Equal(2, Assert.Throws<RpcException>(() => nowhere.call()).getCode());
            }
            finally
            {
                server.shutdown();
            }
        }

        [Fact]
        public void AuthenticationInterceptorRefusesAWrongLoginOverHttp()
        {
            int port = FreePort();
            HttpXmlRpcServer server = Start(port, new Secret(), typeof(ISecret));
            server.enableAuthentication(new UserTokenConverter());
            try
            {
                // With the right credentials the call reaches whoAmI, which returns the user taken
                // from the token.
                Assert.Equal("alice", Login(port, "alice", "pw").whoAmI());
                // Creating the proxy does not contact the server, so the wrong auth shows only
                // when the call is made.
                ISecret wrong = Login(port, "alice", "guess");
                // The converter finds no token: the interceptor refuses the call (5, a failed login).
                Assert.Equal(5, Assert.Throws<RpcException>(() => wrong.whoAmI()).getCode());
            }
            finally
            {
                server.shutdown();
            }
            // A configured factory that cannot be loaded fails the servlet's init instead of leaving it open.
            Assert.Throws<java.lang.ClassNotFoundException>(() => new XmlRpcServlet().init(new FactoryConfig()));
        }

        private class FactoryConfig : javax.servlet.ServletConfig
        {
            /// <summary>
            /// Only the factory parameter is set, to a class name that cannot be loaded; every
            /// other parameter reads as null.
            /// </summary>
            public string getInitParameter(string name) => name == "authConverterFactory" ? "no.such.Factory" : null;
        }

        [Fact]
        public void FileUploadedOverHttpDownloadsWithMatchingChecksums()
        {
            int port = FreePort();
            HttpXmlRpcServer server = HttpXmlRpcServer.createHttpServerWithHostName("127.0.0.1", port, "/rpc");
            FileTransferTests.PublishFileServices(server);
            try
            {
                byte[] content = new byte[70000];
                // The fixed seed 11 makes every run upload the same 70000 bytes.
                new System.Random(11).NextBytes(content);
                string path = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllBytes(path, content);
                RpcClient client = Client(port);

                var uploadAgent = (RpcFileUploadAgent)client.createRpcAgent("upload", typeof(RpcFileUploadAgent));
                // Uploads under the name fax with file name fax.pdf; the id of the returned file
                // is all the download needs, with MD5 as its hash method.
                RpcFile uploaded = uploadAgent.uploadFile("fax", "fax.pdf", new java.io.File(path));
                var downloadAgent = (RpcFileDownloadAgent)client.createRpcAgent("download", typeof(RpcFileDownloadAgent));
                RpcFile downloaded = downloadAgent.downloadFile(uploaded.getId(), FileTransfer.HashMethod.MD5);

                byte[] received = System.IO.File.ReadAllBytes(downloaded.getFile().getPath());
                // The bytes are compared directly and again by MD5, and the file name must survive
                // the trip through the server.
                Assert.Equal(content, received);
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    Assert.Equal(md5.ComputeHash(content), md5.ComputeHash(received));
                Assert.Equal("fax.pdf", downloaded.getFileInfo().getFileName());
            }
            finally
            {
                server.shutdown();
            }
        }

        [Fact]
        public void ServerDoesNotStartOnATakenPortNorForHttps()
        {
            int port = FreePort();
            // A server started with no objects is enough to hold the port.
            HttpXmlRpcServer first = Start(port);
            try
            {
                HttpXmlRpcServer second = HttpXmlRpcServer.createHttpServerWithHostName("127.0.0.1", port, "/rpc");
                second.setRegistry(new RpcObjectRegistry());
                // The second server on the same port must fail with code 8 and must then report
                // that it is not running.
                Assert.Equal(8, Assert.Throws<RpcException>(() => second.startup()).getCode());
                Assert.False(second.isRunning());
            }
            finally
            {
                first.shutdown();
            }
            // An HTTPS server with these keystore arguments must fail to start with the same code
            // 8.
            HttpXmlRpcServer secure = HttpXmlRpcServer.createHttpsServerWithHostName("127.0.0.1", FreePort(), "/rpc", "keystore", "pw", "keystore", "pw");
            secure.setRegistry(new RpcObjectRegistry());
            Assert.Equal(8, Assert.Throws<RpcException>(() => secure.startup()).getCode());
        }

        [Fact]
        public void UnreachableServerAndHttpErrorsFailTheCall()
        {
            // Nothing listens on the port: the connection cannot be opened (-8).
            var closed = (IValues)Client(FreePort()).createRpcProxy(typeof(IValues));
            Assert.Equal(-8, Assert.Throws<RpcException>(() => closed.echo(new java.util.HashMap(), new java.util.ArrayList(), new java.util.Date(0), new byte[0])).getCode());

            // A path outside the server's context is refused by the listener (Mono's: 400): an HTTP error (-8).
            int port = FreePort();
            HttpXmlRpcServer server = Start(port, new Values(), typeof(IValues));
            try
            {
                var elsewhere = (IValues)HttpXmlRpcClient.createWithDefaultServer(Url(port, "/elsewhere")).createRpcProxy(typeof(IValues));
                RpcException e = Assert.Throws<RpcException>(() => elsewhere.echo(new java.util.HashMap(), new java.util.ArrayList(), new java.util.Date(0), new byte[0]));
                Assert.Equal(-8, e.getCode());
                // The prefix matches any 4xx status, such as 400 or 404.
                Assert.StartsWith("HTTP Error: 4", e.getMessage());
            }
            finally
            {
                server.shutdown();
            }
        }
    }
}
