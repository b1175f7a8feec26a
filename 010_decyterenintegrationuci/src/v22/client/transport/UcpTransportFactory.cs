/*
 * Builds a UcpTransportFactory from configuration, whichever form that configuration comes in.
 * Every entry point funnels into one chain: a file name becomes a File, and a File becomes a
 * FileInputStream. A stream, including the classpath default, is loaded into java.util.Properties,
 * and the resulting map is handed to createFromPropertiesMap. That method reads
 * ucpTransportFactory.configuratorClass, obtains a Configurator for that class name, and lets it
 * build the concrete factory from the full map. Configuration failures surface as
 * UciProxyConfigurationFailedException, while argument checks throw from Validate.
 */
using System.Runtime.CompilerServices;
using de.cyteren.integration.uci.v22.client.utils;
using IKVM.Attributes;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v22.client.transport
{

	public abstract class UcpTransportFactory : global::java.lang.Object
	{
		/// <summary>
		/// The resource name that createFromDefaultPropertiesFile looks up on the system class
		/// path.
		/// </summary>
		private const string DEFAULT_PROPERTIES_FILENAME = "ucp-transport.properties";
		
		/// <summary>
		/// Implemented by the class named in ucpTransportFactory.configuratorClass. It receives the
		/// whole property map, so it can read any further keys its transport needs.
		/// </summary>
		public interface Configurator
		{
		    
		    [Throws(new string[]{"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"})]
			[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/UcpTransportFactory;")]
			UcpTransportFactory configureFromMap(Map properties);
		}
		
		/// <summary>
		/// Each concrete factory decides which transport to build for the given credentials.
		/// </summary>
		public abstract UcpTransport createUcpTransport(string loginId, string password);

		[LineNumberTable(new byte[]
		{
			65, 107, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		public static UcpTransportFactory createFromPropertiesFile(string filename)
		{
			// Validate.notEmpty rejects null and "" with IllegalArgumentException before any file
			// access happens.
			Validate.notEmpty(filename, "filename=empty");
			File file = new File(filename);
			UcpTransportFactory result = UcpTransportFactory.createFromPropertiesFile(file);
			return result;
		}
		
		[LineNumberTable(new byte[]
		{
			90, 203, 242, 70, 226, 60, 129, 191,
			11
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		public static UcpTransportFactory createFromPropertiesFile(File file)
		{
			Validate.notNull(file, "file=null");
			FileInputStream fileInputStream;
			try
			{
				// Only a missing file is translated here. The absolute path in the message shows
				// where a relative name was resolved.
				fileInputStream = new FileInputStream(file);
			}
			catch (FileNotFoundException)
			{
				string message = new StringBuilder().append("Could not find properties file ").append(file.getAbsolutePath()).toString();
				throw new UciProxyConfigurationFailedException(message);
			}
			UcpTransportFactory result = UcpTransportFactory.createFromPropertiesFileStream(fileInputStream);
			return result;
		}
		
		[LineNumberTable(new byte[]
		{
			160, 77, 107, 113, 136, 208, 177, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/UcpTransportFactory;")]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		public static UcpTransportFactory createFromPropertiesMap(Map properties)
		{
			Validate.notNull(properties, "properties=null");
			string configuratorClass = (string) properties.get("ucpTransportFactory.configuratorClass");
			// A missing key and an empty value both end in the exception below, since
			// StringUtils.isEmpty is true for both null and "".
			if (StringUtils.isEmpty(configuratorClass))
			{
				string message = "The configuration property ucpTransportFactory.configuratorClass is not set.";
				throw new UciProxyConfigurationFailedException(message);
			}
			// ConfigurationUtils is given the class name together with the Configurator class
			// literal, and its result is cast to Configurator.
			UcpTransportFactory.Configurator configurator =
				(UcpTransportFactory.Configurator) ConfigurationUtils.getInterfaceImplementationForClassName(
					                                   configuratorClass,
					                                   ClassLiteral<UcpTransportFactory.Configurator>.Value);
			// The configurator receives the same map, with the configurator key still in it.
			UcpTransportFactory result = configurator.configureFromMap(properties);
			return result;
		}
		
		[LineNumberTable(new byte[]
		{
			108, 107, 166, 249, 69, 226, 61, 129,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		private static UcpTransportFactory createFromPropertiesFileStream(InputStream inputStream)
		{
			Validate.notNull(inputStream, "inputStream=null");
			Properties properties = new Properties();
			try
			{
				// Read errors are wrapped with the IOException as cause, so a failed read reaches
				// callers as a configuration failure.
				properties.load(inputStream);
			}
			catch (IOException cause)
			{
				string message = "Could not load configuration properties from file.";
				throw new UciProxyConfigurationFailedException(message, cause);
			}
			// java.util.Properties is a Map, so the loaded table goes straight into the map-based
			// path.
			UcpTransportFactory result = UcpTransportFactory.createFromPropertiesMap(properties);
			return result;
		}

		[LineNumberTable(new byte[]
		{
			159, 171, 232, 88
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpTransportFactory()
		{
		}

		[LineNumberTable(new byte[]
		{
			36, 107, 131, 176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		public static UcpTransportFactory createFromDefaultPropertiesFile()
		{
			// The lookup uses the system class loader. A null result means the resource is absent,
			// and it is reported here rather than failing later on a null stream.
			InputStream inputStream = ClassLoader.getSystemResourceAsStream(DEFAULT_PROPERTIES_FILENAME);
			if (inputStream == null)
			{
				string message = "The default configuration file ucp-transport.properties could not be found in the classpath.";
				throw new UciProxyConfigurationFailedException(message);
			}
			
			UcpTransportFactory result = UcpTransportFactory.createFromPropertiesFileStream(inputStream);
			return result;
		}
	}
}
