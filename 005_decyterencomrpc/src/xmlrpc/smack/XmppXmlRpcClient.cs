/*
 * Sends XML-RPC calls over an XMPP connection. The connection is either built from login settings
 * through an XmppConnector or supplied by the caller as an existing Connection. The static
 * constructor registers a packet provider so incoming RPC query IQs are parsed, and the outgoing
 * request processor wraps the same connection. A target server is turned into a JID from a user
 * name and resource, either on each call or as a default token. open, openAsync and close toggle
 * one opened flag, and only a client that owns a connector actually connects or disconnects.
 */
using System;
using System.ComponentModel;





using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.services;
using de.cyteren.com.xmpp.smack;
using de.cyteren.com.rpc;
using java.lang;
using java.security;
using org.apache.commons.lang;
using org.apache.commons.logging;
using org.jivesoftware.smack;
using org.jivesoftware.smack.provider;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	/// <summary>
	/// RPC client whose transport tokens are JIDs; all network traffic goes through the Connection
	/// held in _connection.
	/// </summary>
	[IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/client/RpcClientBase<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
	public class XmppXmlRpcClient : RpcClientBase
	{
		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)26)]
		private static readonly Log log;
		/// <summary>
		/// Set only by createConnection, so it stays null for clients wrapping an existing
		/// connection; open and close check it before touching the network.
		/// </summary>
		private XmppConnector _connector;
		private Connection _connection;
		/// <summary>
		/// Tracks open/close state; written only inside the synchronized open and close methods.
		/// </summary>
		private bool opened;
		/// <summary>
		/// Together with the resource below, the default server's address kept as text;
		/// createDefaultServerTransportToken resolves it into a JID when asked.
		/// </summary>
		private string defaultXmlRpcServerXmppUserName;
		private string defaultXmlRpcServerXmppResource;
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialNameAttribute]
		public static void gi() { }
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 97, 105, 149, 113 })]
		private void createConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			// Each flag is converted to an int and back before being passed on, so the connector
			// receives the caller's values unchanged.
			int num = xmppUseSSL ? 1 : 0;
			int num2 = xmppAutoReconnect ? 1 : 0;
			int num3 = xmppSendPresence ? 1 : 0;
			// The connector is created before any connect attempt; open later starts the connects
			// on it.
			_connector = new XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, num != 0, num2 != 0, num3 != 0);
			// Takes the connector's connection object right away, so getConnection and request
			// processing share it even before a connect succeeds.
			_connection = _connector.getConnection();
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 123, 107, 103 })]
		private void setConnection(Connection xmppConnection)
		{
			// Rejects null with the given message, so a client can never hold a null existing
			// connection.
			Validate.notNull(xmppConnection, "xmppConnection=null");
			_connection = xmppConnection;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 125, 105, 232, 55, 231, 74, 144, 111 })]
		private XmppXmlRpcClient(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			int num = xmppUseSSL ? 1 : 0;
			int num2 = xmppAutoReconnect ? 1 : 0;
			int num3 = xmppSendPresence ? 1 : 0;
			// A new client starts closed; open must be called before the connector tries to
			// connect.
			opened = false;
			createConnection(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, num != 0, num2 != 0, num3 != 0);
			log.trace("XmppXmlRpcClient created.");
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 102, 135, 131, 103, 135 })]
		public virtual void setDefaultServerTransportToken(JID defaultServerTransportToken)
		{
			// The base class stores the token first; the name and resource fields are then cleared
			// only when the token is null.
			base.setDefaultServerTransportToken(defaultServerTransportToken);
			if (defaultServerTransportToken == null)
			{
				// Clearing both fields makes createDefaultServerTransportToken return null, so an
				// old user name cannot bring back a default that was just removed.
				defaultXmlRpcServerXmppResource = null;
				defaultXmlRpcServerXmppUserName = null;
			}
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 26, 232, 48, 231, 81, 107, 103, 111 })]
		private XmppXmlRpcClient(Connection xmppConnection)
		{
			opened = false;
			// Checked here as well as in setConnection, so a null connection fails before any
			// field is set.
			Validate.notNull(xmppConnection, "xmppConnection=null");
			setConnection(xmppConnection);
			log.trace("XmppXmlRpcClient created.");
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 85, 110, 131, 178 })]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private JID determineJidFromConnection(Connection xmppConnection, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// Builds the JID from the connection held in _connection, combined with the given user
			// name and resource.
			JID jID = JID.createJidForTarget(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			if (jID == null)
			{
				// A null JID is reported as RpcException code -101 rather than being passed on to
				// proxy or agent creation.
				throw new RpcException(-101, "Unable to determine server JID: Connection has never been established for this XmppXmlRpcClient.");
			}
			return jID;
		}
		/// <summary>
		/// Synchronized with close, so the opened flag and the connector's connect calls cannot
		/// interleave between threads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 68, 99, 200, 136, 131, 205, 239, 70, 103, 50, 130, 196, 143 })]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.xmpp.smack.XmppConnectionException" })]
		private void open(bool useThreadedConnect)
		{
			int num = useThreadedConnect ? 1 : 0;
			if (!opened)
			{
				try
				{
					// With an existing connection there is no connector, so opening only marks the
					// client as open and never connects that connection.
					if (_connector != null)
					{
						if (num != 0)
						{
							// Starts connecting in the background and returns at once; the
							// blocking branch below waits for startConnects.
							_connector.startAsyncConnects();
						}
						else
						{
							_connector.startConnects();
						}
					}
				}
				finally
				{
					// Because this runs in the finally block, the client is marked open even when
					// a connect attempt throws. A later open call then only logs, and close must
					// run before connecting is tried again.
					opened = true;
					log.debug("XmppXmlRpcClient opened.");
				}
			}
			else
			{
				log.debug("XmppXmlRpcClient is allready open.");
			}
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 74, 141, 130 })]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal override RpcTransportToken createDefaultServerTransportToken()
		{
			// An empty or null user name means no default server, so null is returned and no JID
			// lookup happens. With user name "server" and a null resource, the lookup below runs
			// with those two values.
			if (StringUtils.isEmpty(defaultXmlRpcServerXmppUserName))
			{
				return null;
			}
			return determineJidFromConnection(_connection, defaultXmlRpcServerXmppUserName, defaultXmlRpcServerXmppResource);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute((ushort)87)]
		public static XmppXmlRpcClient createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			int num = xmppUseSSL ? 1 : 0;
			int num2 = xmppAutoReconnect ? 1 : 0;
			int num3 = xmppSendPresence ? 1 : 0;
			return new XmppXmlRpcClient(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, num != 0, num2 != 0, num3 != 0);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 117, 73, 108, 143, 104 })]
		public static XmppXmlRpcClient createWithNewConnectionAndDefaultServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence, JID defaultServerToken)
		{
			int num = xmppUseSSL ? 1 : 0;
			int num2 = xmppAutoReconnect ? 1 : 0;
			int num3 = xmppSendPresence ? 1 : 0;
			Validate.notNull(defaultServerToken, "defaultServerToken=null");
			XmppXmlRpcClient xmppXmlRpcClient = new XmppXmlRpcClient(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, num != 0, num2 != 0, num3 != 0);
			// Sets the default through this class's JID overload, after the null check above has
			// passed.
			xmppXmlRpcClient.setDefaultServerTransportToken(defaultServerToken);
			return xmppXmlRpcClient;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute((ushort)109)]
		public static XmppXmlRpcClient createWithExistingConnection(Connection xmppConnection)
		{
			return new XmppXmlRpcClient(xmppConnection);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 65, 107, 103, 103 })]
		public static XmppXmlRpcClient createWithExistingConnectionAndDefaultServer(XMPPConnection xmppConnection, JID defaultServerToken)
		{
			Validate.notNull(defaultServerToken, "defaultServerToken=null");
			// The cast selects the constructor taking a Connection, the same one
			// createWithExistingConnection uses.
			XmppXmlRpcClient xmppXmlRpcClient = new XmppXmlRpcClient((Connection)xmppConnection);
			xmppXmlRpcClient.setDefaultServerTransportToken(defaultServerToken);
			return xmppXmlRpcClient;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 113, 103, 199, 103 })]
		public virtual void setDefaultXmlRpcServerJid(string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// Stores the address as text and resolves it to a JID only when a default token is
			// created.
			defaultXmlRpcServerXmppResource = xmlRpcServerXmppResource;
			defaultXmlRpcServerXmppUserName = xmlRpcServerXmppUserName;
			// Calls the base method directly, not this class's override: the override would treat
			// the null token as "no default" and erase the two fields just stored.
			base.setDefaultServerTransportToken(null);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 100, 143 })]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[IKVM.Attributes.SignatureAttribute("<ProxyInterface:Ljava/lang/Object;>(Ljava/lang/Class<TProxyInterface;>;Ljava/lang/String;Ljava/lang/String;)TProxyInterface;")]
		public virtual object createRpcProxy(Class interfaceClass, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// Resolves the JID first, so a missing JID ends in RpcException -101 before the base
			// overload that takes a JID is called.
			JID jID = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			return createRpcProxy(interfaceClass, jID);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 139, 144 })]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[IKVM.Attributes.SignatureAttribute("<ProxyInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TProxyInterface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;Ljava/lang/String;Ljava/lang/String;)TX;")]
		public virtual RpcAgent createRpcAgent(string serviceName, Class agentClass, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// Same resolution as createRpcProxy, then the agent is created for the resolved JID.
			JID jID = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			return createRpcAgent(serviceName, agentClass, jID);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 154, 103 })]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.xmpp.smack.XmppConnectionException" })]
		public virtual void open()
		{
			open(useThreadedConnect: false);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 165, 249, 70, 226, 60, 161, 144 })]
		public virtual void openAsync()
		{
			try
			{
				// Threaded connect, so this returns while connecting goes on in the background.
				open(useThreadedConnect: true);
			}
			catch (XmppConnectionException e)
			{
				// The exception is logged as a warning and not rethrown, so a caller of openAsync
				// does not learn that opening failed.
				log.warn("Asynchronous open caught exception.", e);
			}
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 216, 136, 135, 136, 139, 209, 143 })]
		public virtual void close()
		{
			if (opened)
			{
				// The flag is cleared before disconnecting, so the client counts as closed even if
				// disconnect throws.
				opened = false;
				if (_connector != null)
				{
					// Only a connector created by this client is disconnected; a connection
					// supplied by the caller is left as it is.
					_connector.disconnect();
				}
				log.debug("XmppXmlRpcClient closed.");
			}
			else
			{
				log.debug("XmppXmlRpcClient is not open.");
			}
		}
		public virtual Connection getConnection()
		{
			return _connection;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute((ushort)362)]
		public virtual JID getJid()
		{
			// Returns this client's own address as read from the connection, not the server's
			// address.
			return JID.fetchFromConnection(_connection);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute((ushort)368)]
		[IKVM.Attributes.SignatureAttribute("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
		protected internal override OutgoingRequestProcessor createOutgoingRequestProcessor()
		{
			// The processor gets the same connection object, so it depends on that connection
			// being connected through open or by its owner.
			return new XmppXmlRpcOutgoingRequestProcessor(_connection);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute((ushort)47)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
		public override void setDefaultServerTransportToken(RpcTransportToken x0)
		{
			// Casts the general token to JID and sends it to the typed override; a token of
			// another type fails the cast.
			setDefaultServerTransportToken((JID)x0);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.NameSigAttribute("createDefaultServerTransportToken", "()Lde.cyteren.com.rpc.common.RpcTransportToken;")]
		[IKVM.Attributes.LineNumberTableAttribute((ushort)47)]
		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4164)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal virtual RpcTransportToken createDefaultServerTransportTokenBridge()
		{
			// Forwards to createDefaultServerTransportToken, so both names give the same result.
			return createDefaultServerTransportToken();
		}
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 191, 207, 121 })]
		static XmppXmlRpcClient()
		{
			// The logger is shared by all instances and created once per type.
			log = LogFactory.getLog(ikvm.@internal.ClassLiteral<XmppXmlRpcClient>.Value);
			// Registers the provider with the global Smack ProviderManager for the element "query"
			// in namespace "jabber:iq:rpc". It is registered once when the type is initialized, so
			// RPC IQ packets on any connection are parsed by XmlRpcPacketProvider.
			ProviderManager.getInstance().addIQProvider("query", "jabber:iq:rpc", new XmlRpcPacketProvider());
		}
	}
}
