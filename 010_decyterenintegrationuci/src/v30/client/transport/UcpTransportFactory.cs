/*
 * Abstract factory for UCP transports, with static builders that find the concrete factory through
 * configuration. Input can be a file name, a File, or the classpath resource
 * ucp-transport.properties. Each is opened as a stream, loaded into java.util.Properties and
 * handed to createFromPropertiesMap. That method reads ucpTransportFactory.configuratorClass,
 * resolves it to a Configurator through ConfigurationUtils, and lets that configurator build the
 * factory from the same map. Missing files, unreadable streams and an unset class property become
 * UciProxyConfigurationFailedException. Null or empty arguments are rejected by Apache Commons
 * Lang Validate with IllegalArgumentException.
 */
using System;

namespace de.cyteren.integration.uci.v30.client.transport
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;")]
	public abstract class UcpTransportFactory : global::java.lang.Object
	{
		/// <summary>
		/// The implementation is named in configuration and receives the entire properties map. It
		/// can read its own keys and may reject the settings with
		/// UciProxyConfigurationFailedException.
		/// </summary>
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.SourceFile("UcpTransportFactory.java")]
		public interface Configurator
		{
			[global::IKVM.Attributes.Throws(new string[]
			{
				"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
			})]
			[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v30/client/transport/UcpTransportFactory;")]
			global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory configureFromMap(global::java.util.Map m);
		}
		
		/// <summary>
		/// Resolved through the system class loader by createFromDefaultPropertiesFile, not against
		/// the file system.
		/// </summary>
		private const string DEFAULT_PROPERTIES_FILENAME = "ucp-transport.properties";
		/// <summary>
		/// Implemented by each concrete factory that a Configurator returns.
		/// </summary>
		public abstract global::de.cyteren.integration.uci.v30.client.transport.UcpTransport createUcpTransport(string str1, string str2);
		
		/// <summary>
		/// Validate.notEmpty rejects null and "" with IllegalArgumentException before any file
		/// access. A relative name is resolved by java.io.File against the process working
		/// directory.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			65,
			107,
			103
		})]
		public static global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory createFromPropertiesFile(string filename)
		{
			global::org.apache.commons.lang.Validate.notEmpty(filename, "filename=empty");
			global::java.io.File file = new global::java.io.File(filename);
			return global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesFile(file);
		}
		
		
		/// <summary>
		/// Only FileNotFoundException is translated here. The message carries the absolute path so
		/// a relative name can be traced, but the original exception is not attached as cause.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			90,
			203,
			242,
			70,
			226,
			60,
			129,
			191,
			11
		})]
		public static global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory createFromPropertiesFile(global::java.io.File file)
		{
			global::org.apache.commons.lang.Validate.notNull(file, "file=null");
			global::java.io.FileInputStream fis;
			try
			{
				fis = new global::java.io.FileInputStream(file);
			}
			catch (global::java.io.FileNotFoundException)
			{
				throw new UciProxyConfigurationFailedException(new global::java.lang.StringBuilder().append("Could not find properties file ").append(file.getAbsolutePath()).toString());
			}
			return global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesFileStream(fis);
		}
		
		
		/// <summary>
		/// Common end point of every builder. The map must hold the configurator class name under
		/// ucpTransportFactory.configuratorClass.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v30/client/transport/UcpTransportFactory;")]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			77,
			107,
			113,
			136,
			208,
			177,
			136
		})]
		public static global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			global::org.apache.commons.lang.Validate.notNull(properties, "properties=null");
			string configuratorClassname = (string)properties.@get("ucpTransportFactory.configuratorClass");
			// StringUtils.isEmpty treats both a missing key (null) and "" as unset. A value of
			// only spaces is not empty, so it goes on to class lookup.
			if (global::org.apache.commons.lang.StringUtils.isEmpty(configuratorClassname))
			{
				throw new UciProxyConfigurationFailedException("The configuration property ucpTransportFactory.configuratorClass is not set.");
			}
			// ConfigurationUtils resolves the name checked against the Configurator interface, and
			// the result is cast to Configurator.
			global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.Configurator configurator = (global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.Configurator)global::de.cyteren.integration.uci.v30.client.utils.ConfigurationUtils.getInterfaceImplementationForClassName(configuratorClassname, global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.Configurator>.Value);
			global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory result = configurator.configureFromMap(properties);
			return result;
		}
		
		
		/// <summary>
		/// Shared by the file and classpath builders. Properties.load parses key=value lines from
		/// the stream, and an IOException is wrapped with its cause kept.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			108,
			107,
			166,
			249,
			69,
			226,
			61,
			129,
			145
		})]
		private static global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory createFromPropertiesFileStream(global::java.io.InputStream inputStream)
		{
			global::org.apache.commons.lang.Validate.notNull(inputStream, "inputStream=null");
			global::java.util.Properties properties = new global::java.util.Properties();
			try
			{
				properties.load(inputStream);
			}
			catch (global::java.io.IOException cause)
			{
				throw new UciProxyConfigurationFailedException("Could not load configuration properties from file.", cause);
			}
			// Properties is itself a java.util.Map, so the loaded keys go straight to the
			// map-based builder.
			return global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesMap(properties);
		}
		
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			171,
			232,
			88
		})]
		public UcpTransportFactory()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			36,
			107,
			131,
			176
		})]
		public static global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory createFromDefaultPropertiesFile()
		{
			// getSystemResourceAsStream returns null instead of throwing when the resource is
			// absent, hence the explicit null check.
			global::java.io.InputStream inputStream = global::java.lang.ClassLoader.getSystemResourceAsStream(UcpTransportFactory.DEFAULT_PROPERTIES_FILENAME);
			if (inputStream == null)
			{
				throw new UciProxyConfigurationFailedException("The default configuration file ucp-transport.properties could not be found in the classpath.");
			}
			return global::de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesFileStream(inputStream);
		}
	}
}
