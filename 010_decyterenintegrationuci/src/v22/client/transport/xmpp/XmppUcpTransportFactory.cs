/*
 * Builds transports bound to a host, a port, an SSL flag and an application name. The Configurator
 * reads four string entries from a map and requires each to be non-empty. It parses the port to an
 * int and the flag to a bool, then passes them to the constructor. The constructor validates name,
 * host and port before storing them. createUcpTransport checks the credentials and passes the
 * stored settings plus credentials to a new XmppUcpTransport. Interface calls go through explicit
 * implementations and forwarders to public virtual methods that return concrete types.
 */
using System;
using de.cyteren.integration.uci.v22.client.transport;

using global::de.cyteren.integration.uci.v22.client;
using global::de.cyteren.integration.uci.v22.client.transport;

using global::java.lang;
using global::java.util;

using global::org.apache.commons.lang;

namespace de.cyteren.integration.uci.v22.client.transport.xmpp
{
	[global::IKVM.Attributes.SourceFileAttribute("XmppUcpTransportFactory.java")]
	public partial class XmppUcpTransportFactory : UcpTransportFactory
	{
		
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.SourceFile("XmppUcpTransportFactory.java")]
		[global::IKVM.Attributes.Implements(new string[] {"de.cyteren.integration.uci.v22.client.transport.UcpTransportFactory$Configurator"})]
		public partial class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			
			// The explicit implementation forwards, so interface callers reach the virtual
			// configureFromMap that returns XmppUcpTransportFactory.
			[global::IKVM.Attributes.HideFromJava]
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(global::java.util.Map configuration)
			{
				return __n10c1354d894446160ac46c71(configuration);
			}
			
			// The Configurator has no fields, so it can be reused for any number of
			// configurations.
			[global::IKVM.Attributes.LineNumberTable(109)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public Configurator()
			{
				{
				}
			}
			
			[global::IKVM.Attributes.LineNumberTable(109)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			public virtual UcpTransportFactory __n10c1354d894446160ac46c71(global::java.util.Map configuration)
			{
				return configureFromMap(configuration);
			}
			
			[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/xmpp/XmppUcpTransportFactory;")]
			[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			[global::IKVM.Attributes.LineNumberTable(new byte[] {81, 113, 113, 113, 209,
																				136, 176, 136,
																				176, 136, 176,
																				136, 240, 70,
																				243, 70, 226,
																				60, 129, 176,
																				136})]
			public virtual XmppUcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				// All four values are read before any check, and a missing key yields null.
				string serverHost = (string) configuration.@get((object) SERVER_HOST_PROPERTY);
				string serverPort = (string) configuration.@get((object) SERVER_PORT_PROPERTY);
				string useSsl = (string) configuration.@get((object) USE_SSL_PROPERTY);
				string applicationName = (string) configuration.@get((object) APPLICATION_NAME_PROPERTY);
				// Checks run in the order host, port, SSL flag, application name. Only the first
				// unset entry is reported, even when several are missing.
				if (StringUtils.isEmpty(serverHost))
				{
					string s = "configuration property xmppUcpTransportFactory.serverHost is not set";
					global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
					throw new UciProxyConfigurationFailedException(s);
				}
				if (StringUtils.isEmpty(serverPort))
				{
					string s = "configuration property xmppUcpTransportFactory.serverPort is not set";
					global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
					throw new UciProxyConfigurationFailedException(s);
				}
				if (StringUtils.isEmpty(useSsl))
				{
					string s = "configuration property xmppUcpTransportFactory.useSsl is not set";
					global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
					throw new UciProxyConfigurationFailedException(s);
				}
				if (StringUtils.isEmpty(applicationName))
				{
					string s = "configuration property xmppUcpTransportFactory.applicationName is not set";
					global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
					throw new UciProxyConfigurationFailedException(s);
				}
				// The catch always throws, so portNumber is assigned whenever execution gets past
				// the try.
				int portNumber;
				try
				{
					// Integer.parseInt takes an optional sign and decimal digits only. "5222"
					// gives 5222, while "52x2", " 5222" or "99999999999" (beyond int range) throw
					// NumberFormatException.
					portNumber = global::java.lang.Integer.parseInt(serverPort);
				}
				catch (global::java.lang.NumberFormatException)
				{
					// A parse failure is reported as a configuration error, and the
					// NumberFormatException is not attached to it.
					string s = "configuration property xmppUcpTransportFactory.serverPort is not set to a port number";
					global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
					throw new UciProxyConfigurationFailedException(s);
				}
				// Boolean.parseBoolean gives true only for "true" in any letter case. "yes", "1"
				// or "on" all give false without raising an error.
				bool ssl = global::java.lang.Boolean.parseBoolean(useSsl);
				// A port that parses but is zero or negative, e.g. "-1", gets past the checks
				// above. It then fails in the constructor with IllegalArgumentException instead of
				// the configuration exception.
				XmppUcpTransportFactory xmppUcpTransportFactory
					= new XmppUcpTransportFactory(applicationName, serverHost, portNumber, ssl);
				return xmppUcpTransportFactory;
			}
		}

		/// <summary>
		/// The explicit implementation keeps the interface's UcpTransport return type, while the
		/// public method returns XmppUcpTransport.
		/// </summary>
		UcpTransport UcpTransportFactory.createUcpTransport(string loginId, string password)
		{
			return __n2cc4aea8ae79c9663628ca40(loginId, password);
		}
		
		/// <summary>
		/// This forwarder lets interface callers reach the virtual createUcpTransport and any
		/// override of it.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(23)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual UcpTransport __n2cc4aea8ae79c9663628ca40(string loginId, string password)
		{
			return createUcpTransport(loginId, password);
		}
		
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;Ljava/lang/String;)Lde/cyteren/integration/uci/v22/client/transport/xmpp/XmppUcpTransport;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {36, 107, 139})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual XmppUcpTransport createUcpTransport(string loginId, string password)
		{
			// A null or empty loginId, or a null password, throws IllegalArgumentException; an
			// empty password is allowed.
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			global::org.apache.commons.lang.Validate.notNull(password, "password=null");
			// The host, port, SSL flag and name come from the fields the constructor set, and each
			// call builds a new transport.
			XmppUcpTransport xmppUcpTransport = new XmppUcpTransport(applicationName, host, port, useSsl, loginId, password);
			return xmppUcpTransport;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
			{159, 129, 67, 104, 107, 141, 176, 107, 132, 176, 103, 103, 103, 103})]
		public XmppUcpTransportFactory(string applicationName, string serverHost, int serverPort, bool useSsl)
		{
			// The flag is held as 0 or 1 while the checks run, then turned back into the same bool
			// for the field.
			int num = useSsl ? 1 : 0;
			// A null or empty name throws IllegalArgumentException before the pattern check.
			Validate.notEmpty(applicationName, "applicationName=empty");
			// The name must be one or more word characters, hyphens or dots in full.
			// "chat-bridge.2" passes, while "chat bridge" fails on the space.
			if (!global::java.lang.String.instancehelper_matches(applicationName, "\\A[\\-\\w\\.]+\\z"))
			{
				string s = "applicationName must not contain any characters other than word charactrs, the hyphen and the dot";
				global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
				throw new global::java.lang.IllegalArgumentException(s);
			}
			// The host only has to be non-empty; its form is not checked.
			Validate.notEmpty(serverHost, "host=empty");
			// Zero and negative ports are rejected. There is no upper bound, so 70000 is accepted.
			if (serverPort <= 0)
			{
				string s = "port must not be less or equal to zero";
				global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
				throw new global::java.lang.IllegalArgumentException(s);
			}
			// The fields are written only after every check has passed.
			this.applicationName = applicationName;
			host = serverHost;
			port = serverPort;
			this.useSsl = num != 0;
		}
	}
}
