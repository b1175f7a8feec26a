/*
 * A UcpTransport that connects to nothing and only writes log lines. open and close do nothing.
 * Subscribe, unsubscribe, register and unregister calls each write one info-level line.
 * getUcpRequests returns a dynamic proxy whose handler logs every request call, with the interface
 * name, method name and arguments, and returns null. The logger's name ends with the constructor's
 * suffix, so transports built with different suffixes log under different names.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.common;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.logging;

namespace de.cyteren.integration.uci.v22.client.transport.logging
{
	[Implements(new string[]
	{
		"de.cyteren.integration.uci.v22.client.transport.UcpTransport"
	})]
	public class LoggingDummyUcpTransport : global::java.lang.Object, UcpTransport
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Log log;

		// Gives LoggingInvocationHandler access to the private logger of the transport it serves.
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(27)]
		internal static Log GetLog(LoggingDummyUcpTransport x0)
		{
			return x0.log;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 174, 104, 127, 21 })]
		internal LoggingDummyUcpTransport(string fileExtension)
		{
			// Logger name is the class name plus "." plus fileExtension, e.g. "x" gives
			// "de.cyteren.integration.uci.v22.client.transport.logging.LoggingDummyUcpTransport.x".
			this.log = LogFactory.getLog(new global::java.lang.StringBuilder().append(ikvm.@internal.ClassLiteral<LoggingDummyUcpTransport>.Value.getName()).append(".").append(fileExtension).toString());
		}

		// Nothing is opened, so there is nothing to release.
		public virtual void close()
		{
		}

		// Never throws, although the declaration allows UcpConnectionFailedException.
		[ThrowsAttribute(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		public virtual void open()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 7, 127, 16 })]
		public virtual void subscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			// StringBuilder prints a null listener as "null", for example
			// ".subscribeUcpTransportEvents(null)".
			this.log.info((object)new global::java.lang.StringBuilder().append(".subscribeUcpTransportEvents(").append((object)listener).append(")").toString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 15, 127, 16 })]
		public virtual void unsubscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			this.log.info((object)new global::java.lang.StringBuilder().append(".unsubscribeUcpTransportEvents(").append((object)listener).append(")").toString());
		}
		[ThrowsAttribute(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 25, 127, 42 })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface)
		{
			// The listener is printed through its own toString, followed by the fully qualified
			// interface name.
			this.log.info((object)new global::java.lang.StringBuilder().append(".registerUcpEventListener(").append(global::java.lang.Object.instancehelper_toString(listener)).append(", ").append(eventsInterface.getName()).append(")").toString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 33, 127, 21 })]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		public virtual void unregisterUcpEventListener(global::java.lang.Class eventsInterface)
		{
			this.log.info((object)new global::java.lang.StringBuilder().append(".unregisterUcpEventListener(").append(eventsInterface.getName()).append(")").toString());
		}
		[ThrowsAttribute(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(93)]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		public virtual object getUcpRequests(global::java.lang.Class requestsInterface)
		{
			// Each call makes a new proxy with its own handler bound to requestsInterface. The
			// proxy is defined in the calling thread's context class loader.
			return global::java.lang.reflect.Proxy.newProxyInstance(global::java.lang.Thread.currentThread().getContextClassLoader(), new global::java.lang.Class[]
			{
				requestsInterface
			}, new LoggingInvocationHandler(this, requestsInterface));
		}
	}

	/// <summary>
	/// Handles every method call on a proxy returned by getUcpRequests, for one interface and one
	/// transport.
	/// </summary>
	[SourceFile("LoggingDummyUcpTransport.java")]
	[Implements(new string[]
	{
		"java.lang.reflect.InvocationHandler"
	})]
	[Modifiers(Modifiers.Super)]
	[EnclosingMethod("de.cyteren.integration.uci.v22.client.transport.logging.LoggingDummyUcpTransport", "getUcpRequests", "(Ljava.lang.Class;)Ljava.lang.Object;")]
	[InnerClass((string)null, 0)]
	internal sealed class LoggingInvocationHandler : global::java.lang.Object, global::java.lang.reflect.InvocationHandler
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal global::java.lang.Class requestedInterface;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal LoggingDummyUcpTransport transport;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(95)]
		internal LoggingInvocationHandler(LoggingDummyUcpTransport loggingDummyUcpTransport, global::java.lang.Class javaLangClass)
		{
			this.transport = loggingDummyUcpTransport;
			this.requestedInterface = javaLangClass;
		}

		[ThrowsAttribute(new string[]
		{
			"java.lang.Throwable"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 48, 159, 73 })]
		public object invoke(object proxy, global::java.lang.reflect.Method javaLangMethod, object[] args)
		{
			// For a method send on interface a.b.Req, the line reads ".a.b.Req.send(...)". The
			// parentheses hold the arguments as formatted by LoggingUtils.rpcParametersToString.
			LoggingDummyUcpTransport.GetLog(this.transport).info((object)new global::java.lang.StringBuilder().append(".").append(this.requestedInterface.getName()).append(".").append(javaLangMethod.getName()).append("(").append(LoggingUtils.rpcParametersToString(args)).append(")").toString());
			// Returning null suits methods with a void or reference result. Under
			// java.lang.reflect.Proxy rules, a method declared to return a primitive would get a
			// NullPointerException instead.
			return null;
		}
	}
}
