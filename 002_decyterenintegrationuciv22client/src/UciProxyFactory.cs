/*
 * Public entry point that builds UciProxy instances. A static factory method chooses where the
 * transport configuration comes from, and the base class turns that into a UcpTransportFactory
 * held for the factory's lifetime. createUciProxy then asks that transport factory for a transport
 * per login and wires it into a connection manager that the returned facade and its request facade
 * share. Construction fails fast with UciProxyConfigurationFailedException when configuration
 * cannot be found or read.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using de.cyteren.integration.uci.v22.client;
using de.cyteren.integration.uci.v22.client.impl;
using de.cyteren.integration.uci.v22.client.transport;


#pragma warning disable 1591

namespace de.cyteren.integration.uci.v22.client
{

	/// <summary>
	/// Constructors are private, so instances come only from the static create methods below.
	/// </summary>
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class UciProxyFactory : UciProxyFactoryBase
	{
		[LineNumberTable(new byte[] { 159, 178, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciProxyFactory(UcpTransportFactory ucpTransportFactory) : base(ucpTransportFactory)
		{
		}

		[LineNumberTable(new byte[] { 159, 173, 102 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciProxyFactory() : base()
		{
		}

		[LineNumberTable(new byte[] { 159, 183, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciProxyFactory(string filename) : base(filename)
		{
		}

		[LineNumberTable(new byte[] { 159, 188, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciProxyFactory(global::java.io.File file) : base(file)
		{
		}

		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 1, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciProxyFactory(global::java.util.Map properties) : base(properties)
		{
		}

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[LineNumberTable(67)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createWithTransportFactory(UcpTransportFactory ucpTransportFactory)
		{
			return new UciProxyFactory(ucpTransportFactory);
		}

		/// <summary>
		/// Reads uci-proxy.properties through java.io.File, so the name is resolved against the
		/// working directory, not the classpath.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[LineNumberTable(86)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromDefaultPropertiesFile()
		{
			return new UciProxyFactory();
		}

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[LineNumberTable(109)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromPropertiesFile(string filename)
		{
			return new UciProxyFactory(filename);
		}

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[LineNumberTable(131)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromPropertiesFile(global::java.io.File file)
		{
			return new UciProxyFactory(file);
		}

		[Modifiers(Modifiers.Public | Modifiers.Static)]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/UciProxyFactory;")]
		[LineNumberTable(154)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			return new UciProxyFactory(properties);
		}

		/// <summary>
		/// Each call creates a new transport and connection manager; nothing is cached between
		/// proxies from the same factory.
		/// </summary>
		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[] { 123, 137, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual UciProxy createUciProxy(string loginId, string password)
		{
			// Throws IllegalArgumentException for a null or empty loginId or a null password
			// before any transport is made.
			UcpTransport ucpTransport = createUcpTransport(loginId, password);
			// The same manager instance is handed to both facades, so request sending and
			// connection handling act on one connection.
			UcpConnectionManager ucpConnectionManager = new UcpConnectionManager(ucpTransport);
			UciServiceRequestsFacade uciServiceRequestsFacade = new UciServiceRequestsFacade(ucpConnectionManager);
			return new UciProxyFacade(ucpConnectionManager, uciServiceRequestsFacade);
		}
	}
}
