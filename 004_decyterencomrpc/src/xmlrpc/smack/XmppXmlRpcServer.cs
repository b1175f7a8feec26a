/*
 * Exposes an XML-RPC server over an XMPP connection: incoming RPC requests arrive as IQ packets,
 * are run on a thread pool, and each reply goes back as a response packet on the same connection.
 * A server either wraps a connection supplied by the caller or builds and owns one through an
 * XmppConnector; only an owned connection is connected at startup and disconnected at shutdown.
 * Startup creates the executor and registers the packet listener, and shutdown removes the
 * listener before it stops the executor. The listener hands each request packet to a new
 * XmlRpcRequestHandler, which checks the addressee, runs the call through an XmlRpcRequestExecutor
 * and sends the result or a fault back.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;



namespace de.cyteren.com.rpc.xmlrpc.smack
{
	[Signature("Lde/cyteren/com/rpc/server/RpcServerBase<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
	public partial class XmppXmlRpcServer : de.cyteren.com.rpc.server.RpcServerBase
	{
		[LineNumberTable(new byte[] {
			159, 120, 69, 239, 160, 92, 123
		})]
		static XmppXmlRpcServer()
		{
			global::de.cyteren.com.rpc.server.RpcServerBase.du();
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<XmppXmlRpcServer>.Value);
			// Registers the parser for IQ payloads whose element is "query" in the "jabber:iq:rpc"
			// namespace. This lets incoming XML-RPC calls be parsed into request packets that the
			// listener's type filter can match. It runs once, before any server exists.
			global::org.jivesoftware.smack.provider.ProviderManager.getInstance().addIQProvider("query", "jabber:iq:rpc", new global::de.cyteren.com.xmpp.smack.XmlRpcPacketProvider());
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ho()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 87, 232, 50, 237, 70, 231, 73, 107, 103,
			103, 113
		})]
		private XmppXmlRpcServer(global::org.jivesoftware.smack.Connection connection)
		{
			_packetListener = new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.XmppXmlRpcPacketListener(this, null);
			myConnection = false;
			// A null connection throws here, so _connection is never null for this kind of server.
			// _connector stays null, which is why every use of it is guarded by myConnection.
			global::org.apache.commons.lang.Validate.notNull(connection, "connection=null");
			myConnection = false;
			_connection = connection;
			global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log.trace("constructor: Xml-rpc server created.");
		}

		[LineNumberTable(new byte[]
		{
			159, 90, 169, 232, 40, 237, 70, 231, 83, 103,
			149, 113, 113
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private XmppXmlRpcServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			int num = xmppUseSSL ? 1 : 0;
			int num2 = xmppAutoReconnect ? 1 : 0;
			int num3 = xmppSendPresence ? 1 : 0;
			_packetListener = new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.XmppXmlRpcPacketListener(this, null);
			myConnection = false;
			// Marks the connection as owned. Startup will then connect through _connector, and
			// shutdownImpl will disconnect it.
			myConnection = true;
			_connector = new global::de.cyteren.com.xmpp.smack.XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, num != 0, num2 != 0, num3 != 0);
			// Taken from the connector before any connect attempt. getConnection and
			// getServerAddress can therefore be called before startup.
			_connection = _connector.getConnection();
			global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log.trace("constructor: Xml-rpc server created.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 0, 115
		})]
		private void stopListening()
		{
			_connection.removePacketListener(_packetListener);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			159, 67, 98, 139, 98, 131, 209, 143, 136, 131,
			237, 70, 253, 69, 226, 61, 129, 226, 73, 223,
			16, 134, 103, 143, 131, 135, 162, 143
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.xmpp.smack.XmppConnectionException"
		})]
		private void startup(bool async)
		{
			int num = async ? 1 : 0;
			// A second call while running only logs. The executor and listener are never created
			// twice.
			if (!running)
			{
				global::de.cyteren.com.xmpp.smack.XmppConnectionException ex = null;
				if (num != 0)
				{
					global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log.debug("startup: Xml-rpc server starting in asynchronous mode...");
				}
				else
				{
					global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log.debug("startup: Xml-rpc server starting in regular mode...");
				}
				if (myConnection)
				{
					if (num != 0)
					{
						_connector.startAsyncConnects();
					}
					else
					{
						// A synchronous connect failure is held rather than thrown at once. The
						// executor and listener are still set up and running becomes true, so the
						// server stays running and listening even when this first connect fails.
						try
						{
							_connector.startConnects();
						}
						catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException ex2)
						{
							ex = ex2;
						}
					}
				}
				// The pool keeps 5 threads and adds threads, up to 15, only once the 150-slot
				// queue is full. Extra idle threads end after 90 seconds. With 15 calls busy and
				// 150 queued, the next request makes execute throw RejectedExecutionException,
				// which the listener catches.
				_executor = new global::java.util.concurrent.ThreadPoolExecutor(5, 15, 90L, global::java.util.concurrent.TimeUnit.SECONDS, new global::java.util.concurrent.ArrayBlockingQueue(150), new global::de.cyteren.com.rpc.common.RpcThreadFactory("XmppXmlRpcServer"));
				startListening();
				running = true;
				global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log.debug("startup: Xml-rpc server started.");
				if (ex != null)
				{
					// Thrown only after the server is fully started. A caller that catches it
					// still has a running server that must be shut down.
					throw ex;
				}
			}
			else
			{
				global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log.debug("startup: Xml-rpc server is allready running.");
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 247, 159, 25
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void startListening()
		{
			// Only request packets of IQ type SET, the type XmlRpcRequestPacket is sent with, reach
			// the listener. Other IQ types with the same payload are ignored.
			_connection.addPacketListener(_packetListener, new global::org.jivesoftware.smack.filter.AndFilter(new global::org.jivesoftware.smack.filter.PacketFilter[]
			{
				new global::org.jivesoftware.smack.filter.PacketTypeFilter(global::ikvm.@internal.ClassLiteral<XmlRpcRequestPacket>.Value),
				new global::org.jivesoftware.smack.filter.IQTypeFilter(global::org.jivesoftware.smack.packet.IQ.Type.SET)
			}));
		}

		[LineNumberTable(391)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddress()
		{
			// Reads the address from the connection, so the result depends on the connection's
			// current login state and not on anything stored here.
			return global::de.cyteren.com.rpc.xmlrpc.smack.JID.fetchFromConnection(_connection);
		}

		[LineNumberTable(221)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer createWithExistingConnection(global::org.jivesoftware.smack.Connection connection)
		{
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer(connection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(229)]
		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			int xmppUseSSL2 = xmppUseSSL ? 1 : 0;
			int xmppAutoReconnect2 = xmppAutoReconnect ? 1 : 0;
			int xmppSendPresence2 = xmppSendPresence ? 1 : 0;
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL2 != 0, xmppAutoReconnect2 != 0, xmppSendPresence2 != 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			160, 127, 103, 102, 107, 103, 136, 141
		})]
		protected internal override void shutdownImpl()
		{
			// Order matters here. The listener is removed first so that no new handlers are
			// submitted to the executor, which becomes null on the next lines. shutdown lets
			// queued and running handlers finish but does not wait for them.
			running = false;
			stopListening();
			_executor.shutdown();
			_executor = null;
			// A connection supplied by the caller is left open. Its lifetime belongs to the
			// caller.
			if (myConnection)
			{
				_connector.disconnect();
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 152, 249, 70, 226, 60, 129, 178
		})]
		[Throws(new string[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void startupImpl()
		{
			try
			{
				startup(false);
			}
			catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException cause)
			{
				// Wraps the connect failure as RpcException code 8. As in startup, the server is
				// already marked running when this is thrown.
				throw new RpcException(8, "Could not connect to XMPP server on first try", cause);
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 169, 249, 70, 226, 60, 161, 144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startupAsync()
		{
			try
			{
				// Async mode starts the connector's background connects instead of connecting
				// inline. Any XmppConnectionException that startup does raise is only logged, so
				// this method never reports a connect failure to the caller.
				startup(true);
			}
			catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException exception)
			{
				global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log.warn("startupAsync: Asynchronous startup caught exception.", exception);
			}
		}

		public virtual global::org.jivesoftware.smack.Connection getConnection()
		{
			return _connection;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[LineNumberTable(85)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddressToken()
		{
			return getServerAddress();
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::org.apache.commons.logging.Log accessLog()
		{
			return global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.log;
		}

		[LineNumberTable(85)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::java.util.concurrent.ExecutorService accessExecutor(global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer server)
		{
			return server._executor;
		}

		[LineNumberTable(85)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::org.jivesoftware.smack.Connection accessConnection(global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer server)
		{
			return server._connection;
		}

		[LineNumberTable(85)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::de.cyteren.com.rpc.server.RpcObjectRegistry accessProcessorRegistry(global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer server)
		{
			return server.processorRegistry;
		}

		[LineNumberTable(85)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter accessAuthTokenConverter(global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer server)
		{
			return server.authTokenConverter;
		}

		private static global::org.apache.commons.logging.Log log;

		private readonly XmppXmlRpcPacketListener _packetListener;

		/// <summary>
		/// True only for servers built by createWithNewConnection. It decides whether startup
		/// connects and whether shutdown disconnects.
		/// </summary>
		private bool myConnection;

		private global::org.jivesoftware.smack.Connection _connection;

		private global::de.cyteren.com.xmpp.smack.XmppConnector _connector;

		/// <summary>
		/// Null before the first startup and again after shutdownImpl.
		/// </summary>
		private global::java.util.concurrent.ExecutorService _executor;

		[InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
		[EnclosingMethod("de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer", null, null)]
		[SourceFile("XmppXmlRpcServer.java")]
		[Modifiers(Modifiers.Synchronized | Modifiers.Synthetic)]
		internal sealed class SyntheticAccess : global::java.lang.Object
		{
			internal SyntheticAccess()
			{
				throw null;
			}
		}

		[InnerClass(null, Modifiers.Private)]
		[ImplementsAttribute(new string[]
		{
			"java.lang.Runnable"
		})]
		[SourceFile("XmppXmlRpcServer.java")]
		[Modifiers(Modifiers.Synchronized)]
		internal sealed class XmlRpcRequestHandler : global::java.lang.Object, global::java.lang.Runnable
		{
			private readonly XmppXmlRpcServer server;

			private readonly XmlRpcRequestExecutor executor;

			private readonly XmlRpcRequestPacket packet;

			[LineNumberTable(new byte[]
			{
				76, 239, 61, 203, 103
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public XmlRpcRequestHandler(XmppXmlRpcServer xmppXmlRpcServer, XmlRpcRequestPacket packet)
			{
				server = xmppXmlRpcServer;
				executor = new XmlRpcRequestExecutor();
				this.packet = packet;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				82, 108, 108, 145, 216, 118, 214, 191, 9, 104,
				114, 104, 255, 2, 76, 226, 54, 130, 145, 111,
				149, 114, 104, 136, 140, 159, 11, 114, 162, 191,
				21
			})]
			public void run()
			{
				string to = packet.getTo();
				string from = packet.getFrom();
				string user = XmppXmlRpcServer.accessConnection(server).getUser();
				// Compares the packet's addressee with the logged-in user as plain strings, so
				// both must match exactly. A mismatch, or a null on either side, drops the call
				// with a warning, and the sender gets no reply.
				if (to != null && user != null && to.Equals(user))
				{
					// Registry and token converter are read from the server on every call, so each
					// call uses the server's values at the time it runs.
					executor.setServerObjectRegistry(XmppXmlRpcServer.accessProcessorRegistry(server));
					executor.setAuthTokenConverter(XmppXmlRpcServer.accessAuthTokenConverter(server));
					XmlRpcResponsePacket xmlRpcResponsePacket;
					try
					{
						object obj = executor.execute(packet.getMethodName(), packet.getParameters(), new JID(from));
						xmlRpcResponsePacket = XmlRpcResponsePacket.createOutgoingResponse(obj);
						// The reply reuses the request's packet ID so the caller can match it to
						// its request. From and to are swapped so the reply goes back to the
						// sender.
						xmlRpcResponsePacket.setPacketID(packet.getPacketID());
						xmlRpcResponsePacket.setFrom(to);
						xmlRpcResponsePacket.setTo(from);
					}
					catch (global::System.Exception e)
					{
						// Only Java-mapped exceptions become fault replies. Any other exception is
						// rethrown on the pool thread, and no reply is sent.
						global::java.lang.Exception ex = ByteCodeHelper.MapException<global::java.lang.Exception>(e, ByteCodeHelper.MapFlags.None);
						if (ex == null)
						{
							throw;
						}
						global::java.lang.Exception exception = ex;
						XmppXmlRpcServer.accessLog().warn("The RPC procedure call could not be completed.", exception);
						RpcException cause = executor.convertExceptionToRpcException(exception);
						// The fault carries the code and message of the converted RpcException, so
						// the caller sees a fault in place of a result.
						xmlRpcResponsePacket = XmlRpcResponsePacket.createOutgoingFaultResponse(cause.getCode(), global::java.lang.Throwable.instancehelper_getMessage(cause));
						xmlRpcResponsePacket.setPacketID(packet.getPacketID());
						xmlRpcResponsePacket.setFrom(to);
						xmlRpcResponsePacket.setTo(from);
					}
					// The check means toXML is only built when trace logging is on.
					if (XmppXmlRpcServer.accessLog().isTraceEnabled())
					{
						XmppXmlRpcServer.accessLog().trace("XmlRpcRequestHandler.run: Sending xml-rpc result: " + xmlRpcResponsePacket.toXML());
					}
					XmppXmlRpcServer.accessConnection(server).sendPacket(xmlRpcResponsePacket);
				}
				else
				{
					XmppXmlRpcServer.accessLog().warn("XmlRpcRequestHandler.run: Dropping xml-rpc call for wrong XMPP user. Expected for: " + user + " Received for: " + to);
				}
			}
		}

		[InnerClass(null, Modifiers.Private)]
		[ImplementsAttribute(new string[]
		{
			"org.jivesoftware.smack.PacketListener"
		})]
		[SourceFile("XmppXmlRpcServer.java")]
		[Modifiers(Modifiers.Synchronized)]
		internal sealed class XmppXmlRpcPacketListener : global::java.lang.Object, global::org.jivesoftware.smack.PacketListener
		{
			private readonly XmppXmlRpcServer server;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(96)]
			[Modifiers(Modifiers.Synthetic)]
			internal XmppXmlRpcPacketListener(XmppXmlRpcServer xmppXmlRpcServer, SyntheticAccess access)
				: this(xmppXmlRpcServer)
			{
			}

			[LineNumberTable(96)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			private XmppXmlRpcPacketListener(XmppXmlRpcServer xmppXmlRpcServer)
			{
				server = xmppXmlRpcServer;
			}

			[LineNumberTable(new byte[]
			{
				50, 139, 140, 223, 10, 255, 20, 69, 226, 61,
				129, 176
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void processPacket(global::org.jivesoftware.smack.packet.Packet packet)
			{
				// The filter already admits only XmlRpcRequestPacket, but this check keeps the
				// cast below from failing if the listener is given another packet.
				if (packet is XmlRpcRequestPacket)
				{
					if (XmppXmlRpcServer.accessLog().isTraceEnabled())
					{
						XmppXmlRpcServer.accessLog().trace("XmppXmlRpcPacketListener.processPacket: Recieved xml-rpc call: " + packet.toXML());
					}
					// Handing the call to the pool keeps the listener from running RPC work
					// itself. A rejected request is only logged, and its sender never gets a
					// reply.
					try
					{
						((global::java.util.concurrent.Executor)XmppXmlRpcServer.accessExecutor(server)).execute(new XmppXmlRpcServer.XmlRpcRequestHandler(server, (XmlRpcRequestPacket)packet));
					}
					catch (global::java.util.concurrent.RejectedExecutionException ex)
					{
						XmppXmlRpcServer.accessLog().error("XmppXmlRpcPacketListener.processPacket: XmlRpcRequestHandler rejected.", ex);
					}
				}
			}
		}
	}
}
