/*
 * Factory for LoggingDummyUcpTransport instances that need only a login id. Its nested
 * Configurator ignores the configuration map and returns a fresh factory, so this variant needs no
 * settings. createUcpTransport checks the login id and does not pass the password on.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.transport.logging
{
	public class LoggingDummyUcpTransportFactory : UcpTransportFactory
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 182, 139})]
		public override UcpTransport createUcpTransport(System.String loginId, System.String password)
		{
			// Only loginId is validated: null or empty raises IllegalArgumentException, and the
			// password is accepted whatever its value and then ignored.
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			// Each call returns a new transport built from the login id alone.
			return new LoggingDummyUcpTransport(loginId);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 166, 230, 94})]
		public LoggingDummyUcpTransportFactory()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
		[IKVM.Attributes.NameSig("createUcpTransport", "(Ljava.lang.String;Ljava.lang.String;)Lde.cyteren.integration.uci.v22.client.transport.UcpTransport;")]
		[IKVM.Attributes.LineNumberTable(24)]
		public virtual UcpTransport __n2cc4aea8ae79c9663628ca40(System.String forArg0, System.String forArg1)
		{
			// Forwards its arguments unchanged to createUcpTransport, so callers of either name
			// get the same check.
			return createUcpTransport(forArg0, forArg1);
		}
		
		/// <summary>
		/// Configurator for the dummy factory. configureFromMap reads no keys, so no missing
		/// setting can trigger its declared UciProxyConfigurationFailedException.
		/// </summary>
		[IKVM.Attributes.InnerClass(null, IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static)]
		[IKVM.Attributes.SourceFile("LoggingDummyUcpTransportFactory.java")]
		[IKVM.Attributes.Implements(new string[]{"de.cyteren.integration.uci.v22.client.transport.UcpTransportFactory$Configurator"})]
		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(68)]
			[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/logging/LoggingDummyUcpTransportFactory;")]
			[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			public virtual LoggingDummyUcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				// The map is never dereferenced, so a null or empty configuration still yields a
				// working factory.
				return new LoggingDummyUcpTransportFactory();
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(54)]
			public Configurator()
			{
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.NameSig("configureFromMap", "(Ljava.util.Map;)Lde.cyteren.integration.uci.v22.client.transport.UcpTransportFactory;")]
			[IKVM.Attributes.LineNumberTable(54)]
			[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			public virtual de.cyteren.integration.uci.v22.client.transport.UcpTransportFactory __n10c1354d894446160ac46c71(global::java.util.Map forArg0)
			{
				// Returns the typed factory as the UcpTransportFactory the interface expects.
				return configureFromMap(forArg0);
			}
			
			[IKVM.Attributes.HideFromJava]
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(global::java.util.Map param0)
			{
				// Interface entry point, routed through the forwarding method to configureFromMap.
				return __n10c1354d894446160ac46c71(param0);
			}
		}
	}
}
