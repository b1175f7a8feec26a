/*
 * Builds DirectUcpTransport instances that share one application name, checked once in the
 * constructor, with a login id and password given on each call. The nested Configurator reads that
 * name from a configuration map under APPLICATION_NAME_PROPERTY. A missing or empty value there
 * becomes UciProxyConfigurationFailedException before the constructor's own checks run.
 */
using System;
namespace de.cyteren.integration.uci.v30.client.transport.direct
{
	public partial class DirectUcpTransportFactory : UcpTransportFactory
	{
		/// <summary>
		/// Key that Configurator.configureFromMap looks up in the configuration map.
		/// </summary>
		public const string APPLICATION_NAME_PROPERTY = "directUcpTransportFactory.applicationName";

		/// <summary>
		/// Already checked by the constructor and passed on to every transport this factory
		/// creates.
		/// </summary>
		private string applicationName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 183, 104, 107, 141, 208, 103})]
		public DirectUcpTransportFactory(System.String applicationName)
		{
			// commons-lang notEmpty throws IllegalArgumentException for both null and an empty
			// string.
			global::org.apache.commons.lang.Validate.notEmpty(applicationName, "applicationName=empty");
			// The whole string must consist of word characters, hyphens and dots: "my-app.v2"
			// passes, while "my app" fails because of the space.
			if (!global::java.lang.String.instancehelper_matches(applicationName, "\\A[\\-\\w\\.]+\\z"))
			{
				throw new global::java.lang.IllegalArgumentException("applicationName must not contain any characters other than word charactrs, the hyphen and the dot");
			}
			this.applicationName = applicationName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.NameSig("createUcpTransport", "(Ljava.lang.String;Ljava.lang.String;)Lde.cyteren.integration.uci.v30.client.transport.UcpTransport;")]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[IKVM.Attributes.LineNumberTable(24)]
		public virtual UcpTransport __n2cc4aea8ae79c9663628ca40(System.String forArg0, System.String forArg1)
		{
            // Forwards to createUcpTransport, so callers on this path get the same argument
            // checks.
            return createUcpTransport(forArg0, forArg1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{17, 107, 139})]
		public override UcpTransport createUcpTransport(System.String loginId, System.String password)
		{
			// The login id must not be empty, but the password only must not be null, so an empty
			// password is accepted.
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			global::org.apache.commons.lang.Validate.notNull(password, "password=null");
			return new DirectUcpTransport(applicationName, loginId, password);
		}
		
		[IKVM.Attributes.InnerClass(null, IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static)]
		[IKVM.Attributes.SourceFile("DirectUcpTransportFactory.java")]
		[IKVM.Attributes.Implements(new string[]{"de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory$Configurator"})]
		public class Configurator : global::java.lang.Object, UcpTransportFactory.Configurator
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(new byte[]{54, 145, 136, 208})]
			[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v30/client/transport/direct/DirectUcpTransportFactory;")]
			[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"})]
			public virtual DirectUcpTransportFactory configureFromMap(global::java.util.Map configuration)
			{
				System.String applicationName = (System.String) configuration.get(de.cyteren.integration.uci.v30.client.transport.direct.DirectUcpTransportFactory.APPLICATION_NAME_PROPERTY);
				// Turns a missing or empty entry into a configuration error; a non-empty name can
				// still fail the constructor's character check with IllegalArgumentException.
				if (global::org.apache.commons.lang.StringUtils.isEmpty(applicationName))
				{
					throw new UciProxyConfigurationFailedException("configuration property directUcpTransportFactory.applicationName is not set");
				}
				return new DirectUcpTransportFactory(applicationName);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(87)]
			public Configurator()
			{
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
			[IKVM.Attributes.NameSig("configureFromMap", "(Ljava.util.Map;)Lde.cyteren.integration.uci.v30.client.transport.UcpTransportFactory;")]
			[IKVM.Attributes.LineNumberTable(87)]
			[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"})]
			public virtual de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory __n10c1354d894446160ac46c71(global::java.util.Map forArg0)
			{
				return configureFromMap(forArg0);
			}
			
			[IKVM.Attributes.HideFromJava]
			UcpTransportFactory UcpTransportFactory.Configurator.configureFromMap(global::java.util.Map param0)
			{
				// Calls made through the UcpTransportFactory.Configurator interface reach the
				// typed configureFromMap through this chain and return a
				// DirectUcpTransportFactory.
				return __n10c1354d894446160ac46c71(param0);
			}
		}
	}
}
