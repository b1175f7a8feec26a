/*
 * Builds HTTP UCP transports, either client-only or paired with a local callback server. The
 * nested Configurator reads the httpUcpTransportFactory properties from a map, validates them and
 * picks a constructor. If an application host is set, the seven-argument constructor also creates
 * an HttpUcpTransportServer for that host and port; otherwise no server exists. Each factory owns
 * one LoginUrlAuthTokenConverter and at most one server. createUcpTransport passes both, with the
 * remote server settings and the login credentials, into every HttpUcpTransport it makes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using de.cyteren.integration.uci.v30.client;
using ikvm.lang;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v30.client.transport.http
{
	public class HttpUcpTransportFactory : UcpTransportFactory
	{
		/// <summary>
		/// Turns a string map into a factory. serverHost, serverPort and useSsl are always
		/// required. keyStorePath and keyStorePassword are also required when useSsl is true, and
		/// applicationPort is required when applicationHost is set.
		/// </summary>
		[SourceFile("HttpUcpTransportFactory.java")]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		[Implements(new string[]
		{
			"de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory$Configurator"
		})]
		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			private const string SERVER_HOST_PROPERTY = "httpUcpTransportFactory.serverHost";

			private const string SERVER_PORT_PROPERTY = "httpUcpTransportFactory.serverPort";

			private const string APPLICATION_HOST_PROPERTY = "httpUcpTransportFactory.applicationHost";

			private const string APPLICATION_PORT_PROPERTY = "httpUcpTransportFactory.applicationPort";

			private const string USE_SSL_PROPERTY = "httpUcpTransportFactory.useSsl";

			private const string KEYSTORE_PATH_PROPERTY = "httpUcpTransportFactory.keyStorePath";

			private const string KEYSTORE_PASSWORD_PROPERTY = "httpUcpTransportFactory.keyStorePassword";

			[LineNumberTable(new byte[] { 111, 113, 113, 113, 113, 114, 114, 242, 70, 136, 176, 136, 176, 137, 240, 69, 243, 70, 226, 60, 129, 176, 105, 132, 137, 176, 132, 240, 69, 139, 136, 240, 69, 243, 70, 226, 60, 129, 176, 242, 69 })]
			[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v30/client/transport/http/HttpUcpTransportFactory;")]
			[ThrowsAttribute(new string[]
			{
				"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual HttpUcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				// All values are read up front and cast to string. A non-string value under one of
				// these keys throws a cast exception before any validation runs.
				string text = (string)configuration.get("httpUcpTransportFactory.serverHost");
				string text2 = (string)configuration.get("httpUcpTransportFactory.serverPort");
				string text3 = (string)configuration.get("httpUcpTransportFactory.applicationHost");
				string text4 = (string)configuration.get("httpUcpTransportFactory.applicationPort");
				string text5 = (string)configuration.get("httpUcpTransportFactory.useSsl");
				string text6 = (string)configuration.get("httpUcpTransportFactory.keyStorePath");
				string text7 = (string)configuration.get("httpUcpTransportFactory.keyStorePassword");
				if (StringUtils.isEmpty(text))
				{
					string b = "configuration property httpUcpTransportFactory.serverHost is not set";
					throw new UciProxyConfigurationFailedException(b);
				}
				if (StringUtils.isEmpty(text2))
				{
					string b2 = "configuration property httpUcpTransportFactory.serverPort is not set";
					throw new UciProxyConfigurationFailedException(b2);
				}
				// useSsl must be present, even though every value other than true parses as false
				// below.
				if (StringUtils.isEmpty(text5))
				{
					string b3 = "configuration property httpUcpTransportFactory.useSsl is not set";
					throw new UciProxyConfigurationFailedException(b3);
				}
				int num;
				try
				{
					// Only the number format is checked here. For example, "8080" gives 8080,
					// while "80a" ends in the configuration exception below.
					num = global::java.lang.Integer.parseInt(text2);
				}
				catch (global::java.lang.NumberFormatException)
				{
					string b4 = "configuration property httpUcpTransportFactory.serverPort is not set to a port number";
					throw new UciProxyConfigurationFailedException(b4);
				}
				// parseBoolean yields true only for "true" in any letter case. Values such as
				// "yes" or "1" give false.
				int num2 = global::java.lang.Boolean.parseBoolean(text5) ? 1 : 0;
				if (num2 != 0)
				{
					if (StringUtils.isEmpty(text6))
					{
						string b5 = "configuration property httpUcpTransportFactory.keyStorePath is not set";
						throw new UciProxyConfigurationFailedException(b5);
					}
					// The password is only checked for null, so an empty password is accepted. The
					// key store path, by contrast, must be non-empty.
					if (text7 == null)
					{
						string b6 = "configuration property httpUcpTransportFactory.keyStorePassword is not set";
						throw new UciProxyConfigurationFailedException(b6);
					}
				}
				// Setting an application host selects the server-backed constructor. The same
				// useSsl flag and key store then also apply to the local callback server.
				if (!StringUtils.isEmpty(text3))
				{
					if (StringUtils.isEmpty(text4))
					{
						string b7 = "configuration property httpUcpTransportFactory.applicationPort is not set";
						throw new UciProxyConfigurationFailedException(b7);
					}
					int num3;
					try
					{
						num3 = global::java.lang.Integer.parseInt(text4);
					}
					catch (global::java.lang.NumberFormatException)
					{
						string b8 = "configuration property httpUcpTransportFactory.applicationPort is not set to a port number";
						throw new UciProxyConfigurationFailedException(b8);
					}
					// The argument order is the local application host and port first, then the
					// remote server host and port.
					return new HttpUcpTransportFactory(text3, num3, text, num, num2 != 0, text6, text7);
				}
				// Without an application host, any key store settings are ignored and no callback
				// server is created.
				return new HttpUcpTransportFactory(text, num, num2 != 0);
			}

			// Exposes configureFromMap under the interface's return type, so calls made through
			// UcpTransportFactory.Configurator reach the typed method.
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(137)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[NameSig("configureFromMap", "(Ljava.util.Map;)Lde.cyteren.integration.uci.v30.client.transport.UcpTransportFactory;")]
			[ThrowsAttribute(new string[]
			{
				"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
			})]
			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			public virtual UcpTransportFactory ConfigureFromMapErased(global::java.util.Map x0)
			{
				return this.configureFromMap(x0);
			}

			[HideFromJava]
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(global::java.util.Map x0)
			{
				return this.ConfigureFromMapErased(x0);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(137)]
			public Configurator()
			{
			}
		}

		/// <summary>
		/// Stays null when the factory was built without an application host.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private HttpUcpTransportServer transportCommons;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string serverHost;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int serverPort;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private bool useSsl;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private LoginUrlAuthTokenConverter authTokenConverter;

		[LineNumberTable(new byte[] { 159, 129, 67, 232, 45, 235, 84, 103, 103, 103, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HttpUcpTransportFactory(string serverHost, int serverPort, bool useSsl)
		{
			int num = (useSsl ? 1 : 0);
			this.authTokenConverter = new LoginUrlAuthTokenConverter();
			this.serverHost = serverHost;
			this.serverPort = serverPort;
			this.useSsl = (num != 0);
			// There is no callback server in this mode, so createUcpTransport hands null to each
			// transport.
			this.transportCommons = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 120, 163, 232, 6, 235, 123, 152, 103, 103, 104 })]
		public HttpUcpTransportFactory(string applicationHost, int applicationPort, string serverHost, int serverPort, bool useSsl, string keyStorePath, string keyStorePassword)
		{
			int num = (useSsl ? 1 : 0);
			this.authTokenConverter = new LoginUrlAuthTokenConverter();
			// The server shares this factory's converter. HttpUcpTransportServer creates its
			// XML-RPC server here but starts it only when an events listener is registered.
			this.transportCommons = new HttpUcpTransportServer(this.authTokenConverter, applicationHost, applicationPort, num != 0, keyStorePath, keyStorePassword);
			this.useSsl = (num != 0);
			this.serverHost = serverHost;
			this.serverPort = serverPort;
		}

		[LineNumberTable(112)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			// Every transport from this factory receives the same server and converter instances;
			// only loginId and password differ from call to call.
			return new HttpUcpTransport(this.transportCommons, this.authTokenConverter, this.serverHost, this.serverPort, this.useSsl, loginId, password);
		}
	}
}
