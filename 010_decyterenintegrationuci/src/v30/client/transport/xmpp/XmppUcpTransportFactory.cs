namespace de.cyteren.integration.uci.v30.client.transport.xmpp
{
	/// <summary>
	/// Makes XMPP transports to the UC server: each login connects as "UCI-" plus the login id to
	/// the XMPP server at host and port, with the application name as its resource (v30 twin of
	/// the v22 factory).
	/// </summary>
	public class XmppUcpTransportFactory : UcpTransportFactory
	{
		public const string SERVER_HOST_PROPERTY = "xmppUcpTransportFactory.serverHost";
		public const string SERVER_PORT_PROPERTY = "xmppUcpTransportFactory.serverPort";
		public const string USE_SSL_PROPERTY = "xmppUcpTransportFactory.useSsl";
		public const string APPLICATION_NAME_PROPERTY = "xmppUcpTransportFactory.applicationName";

		private readonly string applicationName;
		private readonly string host;
		private readonly int port;
		private readonly bool useSsl;

		/// <summary>
		/// The application name may hold word characters, hyphens and dots only; the host must
		/// not be empty and the port must be above zero.
		/// </summary>
		public XmppUcpTransportFactory(string applicationName, string serverHost, int serverPort, bool useSsl)
		{
			global::org.apache.commons.lang.Validate.notEmpty(applicationName, "applicationName=empty");
			global::org.apache.commons.lang.Validate.isTrue(global::java.lang.String.instancehelper_matches(applicationName, "\\A[\\-\\w\\.]+\\z"),
				"applicationName must not contain any characters other than word charactrs, the hyphen and the dot");
			global::org.apache.commons.lang.Validate.notEmpty(serverHost, "host=empty");
			global::org.apache.commons.lang.Validate.isTrue(serverPort > 0, "port must not be less or equal to zero");
			this.applicationName = applicationName;
			this.host = serverHost;
			this.port = serverPort;
			this.useSsl = useSsl;
		}

		/// <summary>
		/// loginId must be non-empty; an empty password is allowed, only null is rejected.
		/// </summary>
		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			global::org.apache.commons.lang.Validate.notNull(password, "password=null");
			return new XmppUcpTransport(applicationName, host, port, useSsl, loginId, password);
		}

		/// <summary>
		/// Builds the factory from the four xmppUcpTransportFactory properties, each of which must
		/// be set; the port must be a number, useSsl is true only for "true".
		/// </summary>
		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			public virtual UcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				string serverHost = Property(configuration, SERVER_HOST_PROPERTY);
				string serverPort = Property(configuration, SERVER_PORT_PROPERTY);
				string useSsl = Property(configuration, USE_SSL_PROPERTY);
				string applicationName = Property(configuration, APPLICATION_NAME_PROPERTY);
				int port;
				try
				{
					port = global::java.lang.Integer.parseInt(serverPort);
				}
				catch (global::java.lang.NumberFormatException)
				{
					throw new UciProxyConfigurationFailedException("configuration property " + SERVER_PORT_PROPERTY + " is not set to a port number");
				}
				return new XmppUcpTransportFactory(applicationName, serverHost, port, global::java.lang.Boolean.parseBoolean(useSsl));
			}

			private static string Property(global::java.util.Map configuration, string name)
			{
				string value = (string)configuration.get(name);
				if (global::org.apache.commons.lang.StringUtils.isEmpty(value))
				{
					throw new UciProxyConfigurationFailedException("configuration property " + name + " is not set");
				}
				return value;
			}
		}
	}
}
