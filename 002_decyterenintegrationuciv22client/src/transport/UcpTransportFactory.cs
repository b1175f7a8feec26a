/*
 * Abstract factory for UcpTransport whose concrete type is chosen at runtime by configuration.
 * Every loading path funnels into createFromPropertiesMap: a file name becomes a File, and a File
 * or classpath resource becomes an input stream loaded into java.util.Properties. The map's
 * ucpTransportFactory.configuratorClass entry names a Configurator implementation that builds the
 * actual factory from the same map. Missing or unreadable configuration is reported as
 * UciProxyConfigurationFailedException.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using de.cyteren.integration.uci.v22.client;
using de.cyteren.integration.uci.v22.client.transport;
using de.cyteren.integration.uci.v22.client.utils;


#pragma warning disable 1591

namespace de.cyteren.integration.uci.v22.client.transport
{

	[Modifiers(Modifiers.Public | Modifiers.Abstract | Modifiers.Super)]
	public abstract class UcpTransportFactory : global::java.lang.Object
	{
		/// <summary>
		/// Plug-in point: the named class receives the whole property map, including the
		/// configurator key itself, and returns the configured concrete factory.
		/// </summary>
		[InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Interface | Modifiers.Abstract)]
		[SourceFile("UcpTransportFactory.java")]
		public interface Configurator
		{
			[Modifiers(Modifiers.Public | Modifiers.Interface | Modifiers.Abstract)]
			[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/UcpTransportFactory;")]
			UcpTransportFactory configureFromMap(global::java.util.Map m);
		}

		/// <summary>
		/// Looked up as a system classpath resource by createFromDefaultPropertiesFile, unlike the
		/// file-based paths.
		/// </summary>
		private const string DEFAULT_PROPERTIES_FILENAME = "ucp-transport.properties";

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[LineNumberTable(new byte[] { 65, 107, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UcpTransportFactory createFromPropertiesFile(string filename)
		{
			// Null and empty names are rejected here with IllegalArgumentException before a File
			// is built.
			global::org.apache.commons.lang.Validate.notEmpty(filename, "filename=empty");
			global::java.io.File file = new global::java.io.File(filename);
			return createFromPropertiesFile(file);
		}

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[LineNumberTable(new byte[] { 90, 203, 242, 70, 226, 60, 129, 191, 11 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UcpTransportFactory createFromPropertiesFile(global::java.io.File file)
		{
			global::org.apache.commons.lang.Validate.notNull((object)file, "file=null");

			global::java.io.FileInputStream fis;

			try
			{
				fis = new global::java.io.FileInputStream(file);
			}
			catch (global::java.io.FileNotFoundException)
			{
				// Uses the absolute path so that a relative name like uci-proxy.properties shows
				// which directory was searched.
				string text = new global::java.lang.StringBuilder().append("Could not find properties file ").append(file.getAbsolutePath()).toString();
				throw new UciProxyConfigurationFailedException(text);
			}

			return createFromPropertiesFileStream(fis);
		}

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/transport/UcpTransportFactory;")]
		[LineNumberTable(new byte[] { 160, 77, 107, 113, 136, 208, 177, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UcpTransportFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			global::org.apache.commons.lang.Validate.notNull((object)properties, "properties=null");
			// The value is cast to string, so when the key is present it must map to a string.
			string configuratorClassName = (string)properties.get((object)"ucpTransportFactory.configuratorClass");
			// Covers both an absent key, which gives null, and an empty value.
			if (global::org.apache.commons.lang.StringUtils.isEmpty(configuratorClassName))
			{
				throw new UciProxyConfigurationFailedException("The configuration property ucpTransportFactory.configuratorClass is not set.");
			}
			// ConfigurationUtils resolves the class name to an instance of a Configurator
			// implementation.
			Configurator configurator = (Configurator)ConfigurationUtils.getInterfaceImplementationForClassName(configuratorClassName, ikvm.@internal.ClassLiteral<Configurator>.Value);
			UcpTransportFactory ucpTransportFactory = configurator.configureFromMap(properties);
			return ucpTransportFactory;
		}

		[Modifiers(Modifiers.Private | Modifiers.Static)]
		[LineNumberTable(new byte[] { 108, 107, 166, 249, 69, 226, 61, 129, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static UcpTransportFactory createFromPropertiesFileStream(global::java.io.InputStream inputStream)
		{
			global::org.apache.commons.lang.Validate.notNull((object)inputStream, "inputStream=null");
			global::java.util.Properties properties = new global::java.util.Properties();

			try
			{
				properties.load(inputStream);
			}
			catch (global::java.io.IOException exception)
			{
				// Keeps the IOException as the cause so the underlying read error is not lost.
				throw new UciProxyConfigurationFailedException("Could not load configuration properties from file.", exception);
			}

			return createFromPropertiesMap(properties);
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[] { 159, 171, 230, 88 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpTransportFactory() : base()
		{
		}

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[LineNumberTable(new byte[] { 36, 107, 131, 176 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UcpTransportFactory createFromDefaultPropertiesFile()
		{
			// Searched with the system class loader; a null stream means the resource is not on
			// the classpath.
			global::java.io.InputStream systemResourceAsStream = global::java.lang.ClassLoader.getSystemResourceAsStream(DEFAULT_PROPERTIES_FILENAME);
			if (systemResourceAsStream == (object)null)
			{
				throw new UciProxyConfigurationFailedException("The default configuration file ucp-transport.properties could not be found in the classpath.");
			}
			return createFromPropertiesFileStream(systemResourceAsStream);
		}

		/// <summary>
		/// Implemented by each concrete factory; UciProxyFactoryBase calls it only after checking
		/// loginId and password.
		/// </summary>
		[Modifiers(Modifiers.Abstract | Modifiers.Public)]
		public abstract UcpTransport createUcpTransport(string loginId, string password);
	}
}
