/*
 * Holds the UcpTransportFactory that subclasses use to open transports for a login, built from a
 * source chosen by the constructor. The no-argument constructor reads the properties file named
 * uci-proxy.properties. The other constructors take a file name, a java.io.File, a string map or a
 * ready factory. createUcpTransport checks the credentials before asking that factory for a
 * transport.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using de.cyteren.integration.uci.v30.client;
using de.cyteren.integration.uci.v30.client.transport;


#pragma warning disable 1591

namespace de.cyteren.integration.uci.v30.client.impl
{

	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class UciProxyFactoryBase : global::java.lang.Object
	{
		private const string DEFAULT_PROPERTIES_FILENAME = "uci-proxy.properties";
		private UcpTransportFactory ucpTransportFactory;
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		[LineNumberTable(new byte[] { 159, 188, 104, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal UciProxyFactoryBase()
		{
			// Only the file name is given, so where the file is looked up is decided by
			// UcpTransportFactory.createFromPropertiesFile.
			ucpTransportFactory = UcpTransportFactory.createFromPropertiesFile(DEFAULT_PROPERTIES_FILENAME);
		}

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		[LineNumberTable(new byte[] { 17, 104, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal UciProxyFactoryBase(string filename)
		{
			ucpTransportFactory = UcpTransportFactory.createFromPropertiesFile(filename);
		}

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		[LineNumberTable(new byte[] { 38, 104, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal UciProxyFactoryBase(global::java.io.File file)
		{
			ucpTransportFactory = UcpTransportFactory.createFromPropertiesFile(file);
		}

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 60, 104, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal UciProxyFactoryBase(global::java.util.Map properties)
		{
			ucpTransportFactory = UcpTransportFactory.createFromPropertiesMap(properties);
		}

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		[LineNumberTable(new byte[] { 77, 104, 107, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal UciProxyFactoryBase(UcpTransportFactory ucpTransportFactory)
		{
			// This is the only constructor that checks its argument here; a null factory throws
			// IllegalArgumentException at construction rather than reaching createUcpTransport.
			global::org.apache.commons.lang.Validate.notNull((object)ucpTransportFactory, "ucpTransportFactory=null");
			this.ucpTransportFactory = ucpTransportFactory;
		}

		[Modifiers(Modifiers.Protected)]
		[LineNumberTable(new byte[] { 96, 107, 139 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual UcpTransport createUcpTransport(string loginId, string password)
		{
			// notEmpty rejects both null and "" for the login, while the password is only checked
			// for null, so createUcpTransport("user", "") is passed on, but ("", "pw") throws
			// IllegalArgumentException before the factory is called.
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			global::org.apache.commons.lang.Validate.notNull((object)password, "password=null");
			return ucpTransportFactory.createUcpTransport(loginId, password);
		}
	}
}
