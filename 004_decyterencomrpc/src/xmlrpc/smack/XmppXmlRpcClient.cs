using System;
using System.Runtime.CompilerServices;

using de.cyteren.com.rpc;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.services;
using de.cyteren.com.xmpp.smack;
using IKVM.Attributes;
using IKVM.Runtime;


using org.apache.commons.lang;
using org.apache.commons.logging;
using org.jivesoftware.smack;
using org.jivesoftware.smack.provider;

namespace de.cyteren.com.rpc.xmlrpc.smack
{




	/// <summary>
	/// XMPP-based XML-RPC client.
	/// </summary>
	/// <seealso cref= RpcContext </seealso>
	[Signature("Lde/cyteren/com/rpc/client/RpcClientBase<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
	public class XmppXmlRpcClient : RpcClientBase
	{

		/// <summary>
		/// Shared by all instances and set once in the static constructor.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		private XmppConnector _connector;
		private Connection _connection;

		private bool opened;
		private string defaultXmlRpcServerXmppUserName;
		private string defaultXmlRpcServerXmppResource;

		/// <summary>
		/// Runs once, before any instance exists. It registers the parser for &lt;query
		/// xmlns='jabber:iq:rpc'&gt; IQs so that incoming XML-RPC packets reach
		/// XmlRpcPacketProvider.
		/// </summary>
		static XmppXmlRpcClient()
		{
			log = LogFactory.getLog(ikvm.@internal.ClassLiteral<XmppXmlRpcClient>.Value);

			// put XML-RPC provider where it belongs; why is it that Smack does
			// not parse the xml:content of these packets by default, again?
			ProviderManager.getInstance().addIQProvider("query", "jabber:iq:rpc", new XmlRpcPacketProvider());
		}


		/// <summary>
		/// Opens the connection if it has not yet been opened.
		/// 
		/// If the initialConnect parameter is true, this method will wait until the connection
		/// has been (initially) established. That may take some time depending on
		/// the specified retry period/wait strategy.
		/// 
		/// If connecting has already been spawned, this method will just block until
		/// the connection has been established. So this method always guarantees that
		/// a connection has been established on successful return.
		/// </summary>
		/// <param name="initialConnect"> if true, this method will wait until the connection
		/// has been (initially) established. </param>
		/// <exception cref="XmppConnectionException"> until the (initial) connection has been
		/// successfully established.
		/// 
		/// Any thrown exceptions are passed out from XmppConnector. </exception>
		/// <exception cref="XmppConnectionException"> </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[ThrowsAttribute(new string[] { "de.cyteren.com.xmpp.smack.XmppConnectionException" })]
		private void open(bool initialConnect)
		{
			// The method is synchronized on the instance, so open() and close() cannot interleave
			// while this flag is checked and updated.
			if (!opened)
			{
				try
				{
					// _connector is null when the client wraps an existing connection. Opening
					// then only marks the client as open.
					if (_connector != null)
					{
						if (initialConnect)
						{
							// openAsync() passes true and gets the asynchronous connect; open()
							// passes false and gets startConnects().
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
					// Set in finally, so the client counts as open even when the connector throws.
					// A later open() only logs, and close() will still disconnect the connector.
					opened = true;
					log.debug("XmppXmlRpcClient opened.");
				}
			}
			else
			{
				log.debug("XmppXmlRpcClient is allready open.");
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void createConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			// delegate connection building to XmppConnector
			_connector = new XmppConnector(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
			// The connection is taken from the connector right away and may not be established
			// yet.
			_connection = _connector.getConnection();
		}

		private void setConnection(Connection xmppConnection)
		{
			Validate.notNull(xmppConnection, "xmppConnection=null");

			// explicitly use explicitly passed connection
			_connection = xmppConnection;
		}

		/// <summary>
		/// Creates a new instance of XmppXmlRpcClient using
		/// a new Smack XMPP connection internally.
		/// </summary>
		/// <exception cref="de.cyteren.com.xmpp.smack.XmppConnectionException"> on XMPP connection failure </exception>
		private XmppXmlRpcClient(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			// Construction never connects; open() or openAsync() must be called.
			this.opened = false;

			// delegate connection building to XmppConnector
			createConnection(xmppUserName,xmppResource,xmppPassword,xmppServerHostName,xmppServerPort,xmppUseSSL,xmppAutoReconnect,xmppSendPresence);

			log.trace("XmppXmlRpcClient created.");
		}

		public virtual void setDefaultServerTransportToken(JID defaultServerTransportToken)
		{
			base.setDefaultServerTransportToken(defaultServerTransportToken);
			// Clearing the token also clears the user name and resource, so
			// createDefaultServerTransportToken() returns null afterwards.
			if (defaultServerTransportToken == null)
			{
				// remove info on values for dynamic construction of transport token
				this.defaultXmlRpcServerXmppResource = null;
				this.defaultXmlRpcServerXmppUserName = null;
			}
		}

		/// <summary>
		/// Creates a new instance of XmppXmlRpcClient,
		/// using the explicitly given Smack XMPP connection internally.
		/// </summary>
		/// <exception cref="de.cyteren.com.xmpp.smack.XmppConnectionException"> on XMPP connection failure </exception>
		private XmppXmlRpcClient(Connection xmppConnection)
		{
			this.opened = false;

			Validate.notNull(xmppConnection, "xmppConnection=null");

			// note: connection not opened, although on creation, this is possible when connection itself is explicitly created
			setConnection(xmppConnection);

			log.trace("XmppXmlRpcClient created.");
		}

		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		protected internal virtual JID createDefaultServerTransportToken()
		{
			// Without a user name there is no dynamic default. The resource may still be null.
			if (StringUtils.isEmpty(defaultXmlRpcServerXmppUserName))
			{
				return null;
			}
			// The JID is built when it is needed, so it can only be resolved once the connection
			// has been established.
			return determineJidFromConnection(_connection, defaultXmlRpcServerXmppUserName, defaultXmlRpcServerXmppResource);
		}

		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private JID determineJidFromConnection(Connection xmppConnection, string xmppUserName, string xmppResource)
		{
			// use existing connection to determine transport token (JID)
			JID token = JID.createJidForTarget(_connection, xmppUserName, xmppResource);
			// A null token is reported as RpcException -101, with the message that the connection
			// was never established.
			if (token == null)
			{
				throw new RpcException(-101, "Unable to determine server JID: Connection has never been established for this XmppXmlRpcClient.");
			}
			return token;
		}

		/// <summary>
		/// Static factory method for explicitly creating a new connection.
		/// </summary>
		/// <param name="xmppUserName"> </param>
		/// <param name="xmppResource"> </param>
		/// <param name="xmppPassword"> </param>
		/// <param name="xmppServerHostName"> </param>
		/// <param name="xmppServerPort"> </param>
		/// <param name="xmppUseSSL"> </param>
		/// <param name="xmppAutoReconnect"> </param>
		/// <param name="xmppSendPresence">
		/// @return </param>
		/// <exception cref="de.cyteren.com.xmpp.smack.XmppConnectionException"> </exception>
		public static XmppXmlRpcClient createWithNewConnection(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			return new XmppXmlRpcClient(xmppUserName,xmppResource,xmppPassword,xmppServerHostName,xmppServerPort,xmppUseSSL,xmppAutoReconnect,xmppSendPresence);
		}

		/// <summary>
		/// Static factory method for explicitly creating a new connection
		/// along with an explicitly given default server.
		/// </summary>
		/// <param name="xmppUserName"> </param>
		/// <param name="xmppResource"> </param>
		/// <param name="xmppPassword"> </param>
		/// <param name="xmppServerHostName"> </param>
		/// <param name="xmppServerPort"> </param>
		/// <param name="xmppUseSSL"> </param>
		/// <param name="xmppAutoReconnect"> </param>
		/// <param name="xmppSendPresence"> </param>
		/// <param name="defaultServerToken">
		/// @return </param>
		/// <exception cref="de.cyteren.com.xmpp.smack.XmppConnectionException"> </exception>
		public static XmppXmlRpcClient createWithNewConnectionAndDefaultServer(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence, JID defaultServerToken)
		{
			// The token is checked before the constructor runs, so a null token never creates an
			// XmppConnector.
			Validate.notNull(defaultServerToken,"defaultServerToken=null");

			XmppXmlRpcClient client = new XmppXmlRpcClient(xmppUserName,xmppResource,xmppPassword,xmppServerHostName,xmppServerPort,xmppUseSSL,xmppAutoReconnect,xmppSendPresence);
			// A non-null token does not clear the dynamic user name and resource.
			client.setDefaultServerTransportToken(defaultServerToken);

			return client;
		}

		/// <summary>
		/// Static factory method for creating an XmppXmlRpcClient using
		/// an explicitly given connection.
		/// </summary>
		/// <param name="xmppConnection"> </param>
		/// <returns> </returns>
		public static XmppXmlRpcClient createWithExistingConnection(Connection xmppConnection)
		{
			return new XmppXmlRpcClient(xmppConnection);
		}

		/// <summary>
		/// Static factory method for creating an XmppXmlRpcClient using
		/// an explicitly given connection, and an explicitly given default server.
		/// </summary>
		/// <param name="xmppConnection"> </param>
		/// <param name="defaultServerToken">
		/// @return </param>
		public static XmppXmlRpcClient createWithExistingConnectionAndDefaultServer(XMPPConnection xmppConnection, JID defaultServerToken)
		{
			Validate.notNull(defaultServerToken,"defaultServerToken=null");

			XmppXmlRpcClient client = new XmppXmlRpcClient(xmppConnection);
			client.setDefaultServerTransportToken(defaultServerToken);

			return client;
		}

		/// <summary>
		/// Sets this client's default server to send calls to.
		/// 
		/// The transport token (JID) will be created dynamically when needed. (i.e.
		/// the actual XMPP connection needs to be established.
		/// 
		/// This call is an alternative to the 'setDefaultServerJid'-call. Don't mix
		/// the two!
		/// </summary>
		/// <param name="xmlRpcServerXmppUserName"> </param>
		/// <param name="xmlRpcServerXmppResource"> </param>
		/// <seealso cref= #setDefaultServerTransportToken(JID) </seealso>
		public virtual void setDefaultXmlRpcServerJid(string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			this.defaultXmlRpcServerXmppResource = xmlRpcServerXmppResource;
			this.defaultXmlRpcServerXmppUserName = xmlRpcServerXmppUserName;

			// ensure there is no misbehaviour
			base.setDefaultServerTransportToken(null);
		}

		/// <summary>
		/// Creates a new dynamic proxy for calling RPC functions on a remote object in a
		/// type-safe manner.
		/// 
		/// <b>NOTE:</b> The interface used here is not documented. This interface contains all methods on the remote object that can be
		/// invoked via the returned proxy, and never more than that. Do not use any other type of interface for creating the proxy than the
		/// one described in Javadoc of the createRpcProxy method. This interface is solely (and finally) used to dynamically construct the remote method name!
		/// 
		/// Here's a detailled descripion of the parameters you can pass to this call.
		/// 
		/// <i>The interface to build a proxy class for</i> - This can be any (public)
		/// interface, which may or may not have been annotated with
		/// <code>@RpcAgent</code> (see {@link RpcAgent}). However, in non-annotated
		/// cases, the name of the interface itself (or spoken as AnyInterface.class,
		/// the result of its <code>getName()</code> method) will be used as the
		/// service name part of every method name which is constructed when a call is
		/// made on a method of the interface.
		/// 
		/// Here's an example: If you have an RPC handler on a target AGENT,
		/// </code>
		/// </p>
		/// <pre>
		///     package a.b.c;
		///
		///     public interface SillyProcessingHandler {
		///          public int add(int x, int y);
		///     }
		/// </pre>
		/// <pre>
		///
		/// You would be using the proxy interface as follows:
		///
		///     package x.y.z;
		///
		///     public interface SillyProcessingAgent {
		///          public int add(int x, int y);
		///     }
		/// </pre>
		/// <p>
		/// The proxy class thus created will construct calls to the method name
		/// "a.b.c.SillyProcessingHandler.add", in as much "a.b.c" will be the
		/// package name of the former class specified in the example, and
		/// "SillyProcessingHandler" is exactly what <code>getName()</code> would
		/// return if you called it for that interface.
		/// </p>
		/// <p>
		/// It is advisable to use the <code>@RpcAgent</code> annotation instead.
		/// It allows for setting a defined service name, and thereby taking strong
		/// control over the actual outgoing RPC method name. This way, the name of the
		/// local interface will have nothing to do with the actual method call as the
		/// only relevant information is the service name being passed in the
		/// annotation. In the example above, with an annotation, one could define
		/// <code>@RpcAgent("a.b.c.SillyProcessingHandler")</code>, and the proxy
		/// interface could live in a completely different package
		/// (<code>x.y.z.SillyProcessingAgent</code> still).
		/// </p>
		/// 
		/// <i>The XMPP account of the XML-RPC service to send requests to</i>
		/// <p>
		/// When this method is called, a new XmlRpcClientConfiguration object will be
		/// created (whenever a proxy instance calls a method on the remote object).
		/// The configuration object is used to pass the actual call to the underlying
		/// XML-RPC transport layer. The parameter passed to <code>xmlRpcCallerXmppAccount()</code> seen in the example
		/// above is simply passed to the new config object. The user name passed here
		/// is the XMPP account name of a Cyteren bus connector, or an XMPP account
		/// any <code>XMPPRpcClient</code> object is connected to (including those on a
		/// Cyteren bus connector).
		/// </p>
		/// <p>
		/// If in doubt, ignore the value being passed, or try other values unless a
		/// method call doesn't work anymore. This parameter can be omitted at all by
		/// using another variant of this method (see JavaDoc for details).
		/// </p>
		/// <p>
		/// If no value is passed (either directly via this method call, or indirectly
		/// by using another convenience method) or a wrong string is passed (i.e. no
		/// bus connector is available with the supplied account name), calls on the
		/// created proxy instance will seem to take a long time, but not succeed
		/// finally.
		/// </p>
		/// <hr>
		/// </summary>
		/// <typeparam name="ProxyInterface"> </typeparam>
		/// <param name="interfaceClass"> </param>
		/// <param name="xmlRpcServerXmppUserName"> </param>
		/// <param name="xmlRpcServerXmppResource">
		/// @return </param>
		/// <exception cref="de.cyteren.com.xmpp.smack.XmppConnectionException">
		///          when the XMPP connection is severed for any technical reason
		/// @since 1.0
		///  </exception>
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("<ProxyInterface:Ljava/lang/Object;>(Ljava/lang/Class<TProxyInterface;>;Ljava/lang/String;Ljava/lang/String;)TProxyInterface;")]
		public virtual object createRpcProxy(java.lang.Class interfaceClass, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// The server JID is resolved when the proxy is created, not when it is called. Without
			// an established connection this throws RpcException -101.
			JID transportToken = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			return createRpcProxy(interfaceClass, transportToken);
		}

		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("<ProxyInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TProxyInterface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;Ljava/lang/String;Ljava/lang/String;)TX;")]
		public virtual RpcAgent createRpcAgent(string serviceName, java.lang.Class agentClass, string xmlRpcServerXmppUserName, string xmlRpcServerXmppResource)
		{
			// As in createRpcProxy(), the JID is resolved now and requires an established
			// connection.
			JID transportToken = determineJidFromConnection(_connection, xmlRpcServerXmppUserName, xmlRpcServerXmppResource);
			return createRpcAgent(serviceName, agentClass, transportToken);
		}


		/// <summary>
		/// Opens the underlying XMPP connection and logs in. <p/> In fact opens the
		/// underlying XMPP connection provider.
		/// 
		/// This method takes care of a recommended wait strategy for opening the
		/// underlying XMPP connection (. i.e. it does not concern
		/// parameter-complicated retrying strategies as they are supported by the
		/// asynchronous methods)
		/// </summary>
		/// <exception cref="de.cyteren.com.xmpp.smack.XmppConnectionException"> when a communication failure occurs </exception>
		/// <seealso cref= RpcClient#openAsync() </seealso>
		[ThrowsAttribute(new string[] { "de.cyteren.com.xmpp.smack.XmppConnectionException" })]
		public virtual void open()
		{
			open(false);
		}

		/// <summary>
		/// Asynchronously opens the underlying connection and starts a thread (borrowed
		/// from a <code>ThreadPoolExecutor</code>) which connects after waiting some
		/// time. <p/> Failed connection attempts will be done repetitively (even on
		/// lost connections) until <code>close</code> is called.
		/// </summary>
		/// <seealso cref= de.cyteren.com.rpc.client.RpcClient#openAsync()  </seealso>
		/// <seealso cref= Runnable#run() </seealso>
		/// <seealso cref= #close() </seealso>
		public virtual void openAsync()
		{
			try
			{
				// Uses the asynchronous connector start, so only an exception raised while
				// starting the connects is logged. Such an exception is not rethrown.
				open(true);
			}
			catch (de.cyteren.com.xmpp.smack.XmppConnectionException e)
			{
				// should not occur, since the open(..) method runs asynchronously
				log.warn("Asynchronous open caught exception.", e);
			}
		}

		/// <summary>
		/// Closes this XmppXmlRpcClient. If this client created its own connector,
		/// that connector is disconnected; a borrowed XMPP connection is left
		/// untouched. <p/> In any case this instance is marked as inactive.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void close()
		{
			if (opened)
			{
				// The flag is cleared first, so a later open() starts the connector again.
				opened = false;

				// prevent further connection attempts from connecting threads
				if (_connector != null)
				{
					// Only a connector this client created is disconnected; a connection passed in
					// from outside stays open.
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

		public virtual JID getJid()
		{
			// The JID is read from the connection on every call, never cached.
			return JID.fetchFromConnection(_connection);
		}

		[Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
		protected internal override OutgoingRequestProcessor createOutgoingRequestProcessor()
		{
			// The processor is bound to the connection held now. _connection is only assigned
			// during construction.
			return new XmppXmlRpcOutgoingRequestProcessor(_connection);
		}



		[HideFromJava]
		public override void setDefaultServerTransportToken(RpcTransportToken defaultServerTransportToken)
		{
			// Bridges the untyped base setter to the JID overload. A token of any other type fails
			// the cast.
			setDefaultServerTransportToken((JID) defaultServerTransportToken);
		}

	}

}
