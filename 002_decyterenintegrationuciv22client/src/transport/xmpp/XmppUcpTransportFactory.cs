/*
 * Builds XMPP-based UCP transports from a server host, port, SSL flag and application name that
 * are checked once in the constructor and then handed, with per-call login credentials, to each
 * new transport. The nested Configurator reads the four settings as strings from a map, rejects
 * missing or unparsable ones with a configuration exception, and passes them to the constructor,
 * which applies its own argument checks.
 */
namespace de.cyteren.integration.uci.v22.client.transport.xmpp
{
	public partial class XmppUcpTransportFactory : UcpTransportFactory
	{
		/// <summary>
		/// Map keys read by Configurator.configureFromMap.
		/// </summary>
		public const string SERVER_HOST_PROPERTY = "xmppUcpTransportFactory.serverHost";
		public const string SERVER_PORT_PROPERTY = "xmppUcpTransportFactory.serverPort";
		public const string USE_SSL_PROPERTY = "xmppUcpTransportFactory.useSsl";
		public const string APPLICATION_NAME_PROPERTY = "xmppUcpTransportFactory.applicationName";

		private string applicationName;
		private string host;
		private int port;
		private bool useSsl;

		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			// The login must be non-empty, but the password only has to be non-null, so an empty
			// password is accepted.
			org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			org.apache.commons.lang.Validate.notNull((object)password, "password=null");
			return new XmppUcpTransport(applicationName, host, port, useSsl, loginId, password);
		}

		public XmppUcpTransportFactory(string applicationName, string serverHost, int serverPort, bool useSsl)
		{
			org.apache.commons.lang.Validate.notEmpty(applicationName, "applicationName=empty");
			// The pattern is anchored at both ends, so the whole name must consist of word
			// characters, hyphens or dots: "my-app.v2" passes, while "my app" fails on the space.
			if (!global::java.lang.String.instancehelper_matches(applicationName, "\\A[\\-\\w\\.]+\\z"))
			{
				throw new global::java.lang.IllegalArgumentException("applicationName must not contain any characters other than word charactrs, the hyphen and the dot");
			}
			org.apache.commons.lang.Validate.notEmpty(serverHost, "host=empty");
			// Only the lower bound is checked, so a value such as 70000 is accepted here.
			if (serverPort <= 0)
			{
				throw new global::java.lang.IllegalArgumentException("port must not be less or equal to zero");
			}
			this.applicationName = applicationName;
			host = serverHost;
			port = serverPort;
			this.useSsl = useSsl;
		}

		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			public virtual XmppUcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				string serverHost = (string)configuration.get((object)SERVER_HOST_PROPERTY);
				string serverPortText = (string)configuration.get((object)SERVER_PORT_PROPERTY);
				string useSslText = (string)configuration.get((object)USE_SSL_PROPERTY);
				string applicationName = (string)configuration.get((object)APPLICATION_NAME_PROPERTY);
				if (org.apache.commons.lang.StringUtils.isEmpty(serverHost))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverHost is not set");
				}
				if (org.apache.commons.lang.StringUtils.isEmpty(serverPortText))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverPort is not set");
				}
				if (org.apache.commons.lang.StringUtils.isEmpty(useSslText))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.useSsl is not set");
				}
				if (org.apache.commons.lang.StringUtils.isEmpty(applicationName))
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.applicationName is not set");
				}
				int serverPort;
				try
				{
					// A non-numeric value such as "abc" becomes a configuration exception. A value
					// like "-1" parses, but the constructor then rejects it with an
					// IllegalArgumentException instead.
					serverPort = global::java.lang.Integer.parseInt(serverPortText);
				}
				catch (global::java.lang.NumberFormatException)
				{
					throw new UciProxyConfigurationFailedException("configuration property xmppUcpTransportFactory.serverPort is not set to a port number");
				}
				// Any text other than "true", compared ignoring case, yields false, so "yes" turns
				// SSL off.
				bool useSsl = global::java.lang.Boolean.parseBoolean(useSslText);
				return new XmppUcpTransportFactory(applicationName, serverHost, serverPort, useSsl);
			}

			public Configurator()
			{
			}

			/// <summary>
			/// Callers that use the interface reach the typed overload above, and the result is
			/// returned as the base factory type.
			/// </summary>
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(global::java.util.Map configuration)
			{
				return configureFromMap(configuration);
			}
		}
	}
}
