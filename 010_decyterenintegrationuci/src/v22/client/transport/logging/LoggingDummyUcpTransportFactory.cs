/*
 * Builds transports from a login id alone, with no server settings. Its Configurator never reads
 * the map and returns a new factory on each call. createUcpTransport checks only the login id and
 * creates a LoggingDummyUcpTransport from it; the password is accepted but not passed on. Calls
 * through UcpTransportFactory reach the public virtual methods via explicit implementations and
 * forwarding methods.
 */
using System;
using de.cyteren.integration.uci.v22.client.transport;

using global::de.cyteren.integration.uci.v22.client;
using global::de.cyteren.integration.uci.v22.client.transport;

using global::java.util;

using global::org.apache.commons.lang;

namespace de.cyteren.integration.uci.v22.client.transport.logging
{
	[global::IKVM.Attributes.SourceFileAttribute("LoggingDummyUcpTransportFactory.java")]
	public class LoggingDummyUcpTransportFactory : UcpTransportFactory
	{
		
		/// <summary>
		/// This configurator is stateless. Because configureFromMap never reads its argument, any
		/// map is accepted, including null.
		/// </summary>
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.SourceFile("LoggingDummyUcpTransportFactory.java")]
		[global::IKVM.Attributes.Implements(new string[] {"de.cyteren.integration.uci.v22.client.transport.UcpTransportFactory$Configurator"})]
		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			
			// The explicit implementation forwards, so interface callers reach the virtual
			// configureFromMap and any override of it.
			[global::IKVM.Attributes.HideFromJava]
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(global::java.util.Map configuration)
			{
				return __n10c1354d894446160ac46c71(configuration);
			}
			
			[global::IKVM.Attributes.LineNumberTable(54)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public Configurator()
			{
				{
				}
			}
			
			[global::IKVM.Attributes.LineNumberTable(54)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			public virtual UcpTransportFactory __n10c1354d894446160ac46c71(global::java.util.Map configuration)
			{
				return configureFromMap(configuration);
			}
			
			// UciProxyConfigurationFailedException is declared here, but no path throws it. Each
			// call yields a fresh factory.
			[global::IKVM.Attributes.LineNumberTable(68)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/logging/LoggingDummyUcpTransportFactory;")]
			[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			public virtual LoggingDummyUcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				LoggingDummyUcpTransportFactory loggingDummyUcpTransportFactory
					= new LoggingDummyUcpTransportFactory();
				return loggingDummyUcpTransportFactory;
			}
		}
		
		/// <summary>
		/// The explicit implementation keeps the interface's UcpTransport return type, while the
		/// public method returns LoggingDummyUcpTransport.
		/// </summary>
		UcpTransport UcpTransportFactory.createUcpTransport(string loginId, string password)
		{
			return __n2cc4aea8ae79c9663628ca40(loginId, password);
		}
		
		/// <summary>
		/// This forwarder links the explicit implementation to the virtual createUcpTransport.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(24)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual UcpTransport __n2cc4aea8ae79c9663628ca40(string loginId, string password)
		{
			return createUcpTransport(loginId, password);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 182, 139})]
		public virtual LoggingDummyUcpTransport createUcpTransport(string loginId, string password)
		{
			// A null or empty loginId throws IllegalArgumentException. The password is never
			// checked, so null passes here, unlike the direct and XMPP factories.
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			// Only the login id reaches the transport; each call creates a new one.
			LoggingDummyUcpTransport loggingDummyUcpTransport = new LoggingDummyUcpTransport(loginId);
			return loggingDummyUcpTransport;
		}

		/// <summary>
		/// No fields are set, so all instances behave alike.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 166, 232, 94})]
		public LoggingDummyUcpTransportFactory()
		{
		}
	}
}
