/*
 * Builds direct transports that carry one application name, checked when the factory is
 * constructed. A Configurator reads that name from a string map and throws
 * UciProxyConfigurationFailedException when it is unset. The constructor then rejects names
 * outside the allowed character set. createUcpTransport checks the credentials and pairs them with
 * the stored name. Calls through UcpTransportFactory go via explicit implementations and
 * forwarders to public virtual methods that return concrete types.
 */
using System;
using de.cyteren.integration.uci.v22.client.transport;

using global::de.cyteren.integration.uci.v22.client;
using global::de.cyteren.integration.uci.v22.client.transport;

using global::java.util;

using global::org.apache.commons.lang;

namespace de.cyteren.integration.uci.v22.client.transport.direct
{
	[global::IKVM.Attributes.SourceFileAttribute("DirectUcpTransportFactory.java")]
	public partial class DirectUcpTransportFactory : UcpTransportFactory
	{
		
		/// <summary>
		/// Forwards to the virtual createUcpTransport, so interface and direct calls run the same
		/// checks, and a subclass override is what both reach.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(24)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual UcpTransport __n2cc4aea8ae79c9663628ca40(string loginId, string password)
		{
			return createUcpTransport(loginId, password);
		}
		
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.SourceFile("DirectUcpTransportFactory.java")]
		[global::IKVM.Attributes.Implements(new string[] {"de.cyteren.integration.uci.v22.client.transport.UcpTransportFactory$Configurator"})]
		public partial class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			
			// The explicit implementation returns the interface type, while the public
			// configureFromMap returns DirectUcpTransportFactory.
			[global::IKVM.Attributes.HideFromJava]
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(global::java.util.Map configuration)
			{
				return __n10c1354d894446160ac46c71(configuration);
			}
			
			// The Configurator has no fields, so one instance can build any number of factories.
			[global::IKVM.Attributes.LineNumberTable(87)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public Configurator()
			{
				{
				}
			}
			
			[global::IKVM.Attributes.LineNumberTable(87)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			public virtual UcpTransportFactory __n10c1354d894446160ac46c71(global::java.util.Map configuration)
			{
				return configureFromMap(configuration);
			}
			
			[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/direct/DirectUcpTransportFactory;")]
			[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			[global::IKVM.Attributes.LineNumberTable(new byte[] {54, 145, 136, 208})]
			public virtual DirectUcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				// Only the application name is read; other map entries are ignored.
				string applicationName = (string) configuration.@get((object) APPLICATION_NAME_PROPERTY);
				// A missing key gives null, and StringUtils.isEmpty treats null the same as an
				// empty string.
				if (StringUtils.isEmpty(applicationName))
				{
					string s = "configuration property directUcpTransportFactory.applicationName is not set";
					global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
					throw new UciProxyConfigurationFailedException(s);
				}
				// A badly formed name such as "my app" fails in the constructor with
				// IllegalArgumentException, not with the configuration exception.
				DirectUcpTransportFactory directUcpTransportFactory
					= new DirectUcpTransportFactory(applicationName);
				return directUcpTransportFactory;
			}
		}
		
		UcpTransport UcpTransportFactory.createUcpTransport(string loginId, string password)
		{
			return __n2cc4aea8ae79c9663628ca40(loginId, password);
		}
		
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;Ljava/lang/String;)Lde/cyteren/integration/uci/v22/client/transport/direct/DirectUcpTransport;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {17, 107, 139})]
		public virtual DirectUcpTransport createUcpTransport(string loginId, string password)
		{
			// A null or empty loginId throws IllegalArgumentException. The password only has to be
			// non-null, so an empty password is accepted.
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			global::org.apache.commons.lang.Validate.notNull(password, "password=null");
			DirectUcpTransport directUcpTransport = new DirectUcpTransport(applicationName, loginId, password);
			return directUcpTransport;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
			{159, 183, 104, 107, 141, 208, 103})]
		public DirectUcpTransportFactory(string applicationName)
		{
			Validate.notEmpty(applicationName, "applicationName=empty");
			// The whole string must be one or more word characters, hyphens or dots.
			// "billing-app.v2" passes, while "billing app" fails on the space.
			if (!global::java.lang.String.instancehelper_matches(applicationName, "\\A[\\-\\w\\.]+\\z"))
			{
				string s = "applicationName must not contain any characters other than word charactrs, the hyphen and the dot";
				global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
				throw new global::java.lang.IllegalArgumentException(s);
			}
			// The field is set only after both checks pass.
			this.applicationName = applicationName;
		}
	}
}
