/*
 * Makes a server findable by name through the shared registry that
 * DirectRpcRequestExecutorFactoryRegistry.getInstance returns. The server is built only through
 * createWithServerName. Its constructor creates one nested executor factory that holds a reference
 * back to the server. startupImpl registers that factory under the server name, and shutdownImpl
 * unregisters the same factory and name pair. Every executor the factory creates is wired to the
 * server's object registry and auth token converter, read at the moment the executor is created.
 */
using IKVM.Attributes;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using java.lang;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.direct {
    public class DirectRpcServer : de.cyteren.com.rpc.server.RpcServerBase {

        /// <summary>
        /// Created once in the constructor and kept, so that unregistering passes the very object
        /// that was registered.
        /// </summary>
        private RequestExecutorFactory requestExecutorFactory;

        /// <summary>
        /// Serves as the registry key and as the value wrapped by getServerAddress. It is not
        /// checked for null here.
        /// </summary>
        private string serverName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
        159, 189, 232, 54, 237, 75, 103
        })]
        private DirectRpcServer(string serverName) {
            // The second argument only selects the internal constructor overload, whose marker
            // parameter is ignored. That is why null is passed.
            this.requestExecutorFactory = new DirectRpcRequestExecutorFactory(this, null);
            this.serverName = serverName;
        }

        /// <summary>
        /// A failure here surfaces as RpcException and propagates out of startupImpl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
        12, 134, 114
        })]
        [ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"})]
        private void registerRequestExecutorFactory() {
            DirectRpcRequestExecutorFactoryRegistry directRpcRequestExecutorFactoryRegistry = DirectRpcRequestExecutorFactoryRegistry.getInstance();
            directRpcRequestExecutorFactoryRegistry.registerExecutorFactoryWithName(this.requestExecutorFactory, this.serverName);
        }

        /// <summary>
        /// Must pass the same factory and name as registerRequestExecutorFactory so that the
        /// registry entry added at startup is the one removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
        28, 134, 114
        })]
        [ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"})]
        private void unregisterRequestExecutorFactory() {
            DirectRpcRequestExecutorFactoryRegistry directRpcRequestExecutorFactoryRegistry = DirectRpcRequestExecutorFactoryRegistry.getInstance();
            directRpcRequestExecutorFactoryRegistry.unregisterExecutorFactoryWithName(this.requestExecutorFactory, this.serverName);
        }

        [LineNumberTable((ushort)88)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RpcTransportToken getServerAddress() {
            return new DirectTransportToken(this.serverName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort)43)]
        public static DirectRpcServer createWithServerName(string serverName) {
            return new DirectRpcServer(serverName);
        }

        [LineNumberTable(new byte[] {
        7, 102
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"})]
        protected internal override void startupImpl() {
            // Until this runs, the registry holds no entry for this server's name.
            this.registerRequestExecutorFactory();
        }

        [LineNumberTable(new byte[] {
        23, 102
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
        "de.cyteren.com.rpc.RpcException"})]
        protected internal override void shutdownImpl() {
            // Removes the entry that startupImpl added, using the same factory and name.
            this.unregisterRequestExecutorFactory();
        }

        [LineNumberTable(17)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [NameSig("getServerAddress", "()Lde.cyteren.com.rpc.common.RpcTransportToken;")]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public virtual RpcTransportToken getServerAddressAsTransportToken() {
            // Forwards to getServerAddress, so both methods return the same kind of token for the
            // same name.
            return this.getServerAddress();
        }

        [LineNumberTable(17)]
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static RpcObjectRegistry getProcessorRegistryOf(DirectRpcServer server) {
            // Static accessor that lets the nested factory read the processorRegistry field of the
            // server it belongs to.
            return server.processorRegistry;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(17)]
        internal static RpcAuthTokenConverter getAuthTokenConverterOf(DirectRpcServer server) {
            // Static accessor that lets the nested factory read the server's authTokenConverter
            // field.
            return server.authTokenConverter;
        }

        [HideFromJava]
        static DirectRpcServer() {
            RpcServerBase.du();
        }

        [InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
        [EnclosingMethod("de.cyteren.com.rpc.direct.DirectRpcServer", null, null)]
        [SourceFile("DirectRpcServer.java")]
        [Modifiers(Modifiers.Super | Modifiers.Synthetic)]
        internal sealed class AccessMarker : Object
        {
            internal AccessMarker()
            {
                throw null;
            }
        }

		[ImplementsAttribute(new string[]
		{
			"de.cyteren.com.rpc.server.RequestExecutorFactory"
		})]
		[SourceFile("DirectRpcServer.java")]
		[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[InnerClass(null, Modifiers.Private)]
		internal sealed class DirectRpcRequestExecutorFactory : Object, RequestExecutorFactory
		{
			private DirectRpcServer server;

			[LineNumberTable(26)]
			[Modifiers(Modifiers.Synthetic)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal DirectRpcRequestExecutorFactory(DirectRpcServer directRpcServer, DirectRpcServer.AccessMarker marker) : this(directRpcServer)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(26)]
			private DirectRpcRequestExecutorFactory(DirectRpcServer directRpcServer)
			{
				// A back reference to the owning server. The factory reads that server's registry
				// and converter through it on every call.
				this.server = directRpcServer;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
			159,
			172,
			102,
			113,
			113
			})]
			[Signature("()Lde/cyteren/com/rpc/server/RequestExecutor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
			public RequestExecutor createRpcRequestExecutor()
			{
				// A fresh executor is created per call. Executors therefore share only the
				// registry and converter objects handed to them.
				RequestExecutorImpl requestExecutorImpl = new RequestExecutorImpl();
				// The registry and converter are read at call time. An executor created after the
				// server's registry or converter changes is given the new objects.
				requestExecutorImpl.setServerObjectRegistry(DirectRpcServer.getProcessorRegistryOf(this.server));
				requestExecutorImpl.setAuthTokenConverter(DirectRpcServer.getAuthTokenConverterOf(this.server));
				return requestExecutorImpl;
			}
		}
	}
}
