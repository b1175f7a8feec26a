/*
 * Builds UCI client proxies from one of several configuration sources and wires together the
 * objects each proxy needs. The constructors are private, so callers must go through the static
 * create methods. Each create method hands its argument (a transport factory, a file name, a File,
 * a string map, or nothing) straight to the matching base-class constructor. All of them except
 * the transport-factory variant are declared to throw UciProxyConfigurationFailedException. After
 * construction, createUciProxy can be called once per login: the base class supplies a transport
 * for the credentials, and the same connection manager over that transport is shared by the
 * request facade and the returned proxy.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.util;
using de.cyteren.integration.uci.v22.client.impl;
using de.cyteren.integration.uci.v22.client.transport;
using org.apache.commons.logging;


namespace de.cyteren.integration.uci.v22.client
{
	[Implements(new string[] {})]
	[Modifiers(Modifiers.Public)]
	[Super(typeof(global::de.cyteren.integration.uci.v22.client.impl.UciProxyFactoryBase))]
	[SourceFile("UciProxyFactory.java")]
	public class UciProxyFactory : UciProxyFactoryBase
	{
		
		// Takes a ready transport factory rather than configuration data and, unlike the other
		// constructors, declares no configuration exception.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 178, 105
		})]
		private UciProxyFactory(UcpTransportFactory transportFactory) : base(transportFactory)
		{
		}
		// Passes nothing to the base class, so only the base class's parameterless setup
		// determines the configuration.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 173, 104
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		private UciProxyFactory() : base()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 183, 105
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		private UciProxyFactory(string filename) : base(filename)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 188, 105
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		private UciProxyFactory(global::java.io.File file) : base(file)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			1, 105
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
		private UciProxyFactory(global::java.util.Map properties) : base(properties)
		{
		}
		// The only factory method that declares no configuration failure, which suits callers that
		// build the transport factory in code.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(67)]
		public static UciProxyFactory createWithTransportFactory(UcpTransportFactory ucpTransportFactory)
		{
			return new UciProxyFactory(ucpTransportFactory);
		}
		
		[LineNumberTable(86)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromDefaultPropertiesFile()
		{
			return new UciProxyFactory();
		}
		
		// The path-string and File overloads leave all reading and checking of the configuration
		// to the base class.
		[LineNumberTable(109)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromPropertiesFile(string filename)
		{
			return new UciProxyFactory(filename);
		}
		
		[LineNumberTable(131)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromPropertiesFile(global::java.io.File file)
		{
			return new UciProxyFactory(file);
		}
		
		// The map is typed as string keys to string values, as its signature attribute states.
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v22/client/UciProxyFactory;")]
		[LineNumberTable(154)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UciProxyFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			return new UciProxyFactory(properties);
		}
		
		// Each call creates a new connection manager and new facades, so separate proxies from one
		// factory do not share a manager. Only the transport's creation is left to the base class.
		[LineNumberTable(new byte[]
		{
			123, 137, 103, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual UciProxy createUciProxy(string loginId, string password)
		{
			UcpTransport ucpTransport = base.createUcpTransport(loginId, password);
			UcpConnectionManager connectionManager = new UcpConnectionManager(ucpTransport);
			// The request facade and the proxy facade receive the same manager, so both act on one
			// connection and see one connection state.
			UciServiceRequestsFacade serviceRequests = new UciServiceRequestsFacade(connectionManager);
			return new UciProxyFacade(connectionManager, serviceRequests);
		}
	}
}
