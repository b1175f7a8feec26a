/*
 * Builds UciProxy instances in two stages. A static create method chooses how the base factory
 * gets its settings: a ready transport factory, the default properties file, a named or given
 * properties file, or a string map. createUciProxy then asks the base for a transport for one
 * login and wires a connection manager, a request facade and the proxy facade over it. All
 * constructors are private, so the static methods are the only way to get a factory. Every source
 * except a transport factory can throw UciProxyConfigurationFailedException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using de.cyteren.integration.uci.v30.client.impl;
using de.cyteren.integration.uci.v30.client.transport;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v30.client
{
	/**
     * 
     * Factory for creating instances of a UciProxy.
     */
    public class UciProxyFactory : de.cyteren.integration.uci.v30.client.impl.UciProxyFactoryBase
	{
		/// <summary>
		/// This is the only constructor with no declared UciProxyConfigurationFailedException,
		/// because the caller supplies the transport factory directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 178, 105 })]
		private UciProxyFactory(UcpTransportFactory transportFactory)
		    : base(transportFactory)
		{
		}

		/// <summary>
		/// createFromDefaultPropertiesFile uses this constructor; the base constructor with no
		/// arguments does the configuration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[LineNumberTable(new byte[] { 159, 173, 104 })]
		private UciProxyFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[LineNumberTable(new byte[] { 159, 183, 105 })]
		private UciProxyFactory(string propertyFile)
		    : base(propertyFile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[LineNumberTable(new byte[] { 159, 188, 105 })]
		private UciProxyFactory(global::java.io.File file)
		    : base(file)
		{
		}

		/// <summary>
		/// Keys and values are strings, as the generic signature states.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 1, 105 })]
		private UciProxyFactory(global::java.util.Map properties)
		    : base(properties)
		{
		}

		/// <summary>
		/// Use this when the transport is built elsewhere, for example to supply a custom
		/// UcpTransportFactory.
		/// </summary>
		[LineNumberTable(67)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createWithTransportFactory(UcpTransportFactory ucpTransportFactory)
		{
			return new UciProxyFactory(ucpTransportFactory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[LineNumberTable(86)]
		public static UciProxyFactory createFromDefaultPropertiesFile()
		{
			return new UciProxyFactory();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[LineNumberTable(109)]
		public static UciProxyFactory createFromPropertiesFile(string filename)
		{
			return new UciProxyFactory(filename);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[LineNumberTable(131)]
		public static UciProxyFactory createFromPropertiesFile(global::java.io.File file)
		{
			return new UciProxyFactory(file);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v30/client/UciProxyFactory;")]
		[LineNumberTable(154)]
		public static UciProxyFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			return new UciProxyFactory(properties);
		}

		/// <summary>
		/// Each call creates a new transport for the given credentials and a new connection
		/// manager. The request facade and the proxy facade share that one manager instance, so
		/// both work over the same connection. Proxies from separate calls share nothing here.
		/// </summary>
		[LineNumberTable(new byte[] { 123, 137, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual UciProxy createUciProxy(string loginId, string password)
		{
			UcpTransport transport = base.createUcpTransport(loginId, password);
			UcpConnectionManager connectionManager = new UcpConnectionManager(transport);
			UciServiceRequestsFacade uciServiceRequestsFacade = new UciServiceRequestsFacade(connectionManager);
			return new UciProxyFacade(connectionManager, uciServiceRequestsFacade);
		}
	}
}
