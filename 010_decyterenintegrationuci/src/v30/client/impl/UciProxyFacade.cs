/*
 * Joins connection control and service access into one UciProxy object by forwarding each call to
 * one of two delegates supplied at construction. Service queries, request proxies and event
 * subscriptions go to the UciServiceRequests delegate. Connect, disconnect, connection state and
 * connection listeners go to the UciConnectionRequests delegate. The facade keeps no state beyond
 * these two references and adds no checks or exception handling of its own, so argument
 * validation, connection checks and any thrown UciException or UcpConnectionFailedException all
 * come from the delegates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Thread = System.Threading.Thread;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.runtime;
using org.apache.commons.lang;
using de.cyteren.integration.uci.java.v30;
using de.cyteren.integration.uci.java.v30.ucp.messages.requests;
using de.cyteren.integration.uci.v30.client.transport;
using Object = java.lang.Object;

namespace de.cyteren.integration.uci.v30.client.impl
{
	[Implements(new string[] { "de.cyteren.integration.uci.v30.client.UciProxy" })]
	public class UciProxyFacade : Object, UciConnectionRequests, UciServiceRequests, UciProxy
	{
		
		// Both delegates are required: Validate.notNull throws IllegalArgumentException with the
		// given message when either is null, and connectionRequests is checked first, so a call
		// with both null reports connectionRequests=null; neither field is assigned anywhere else
		// in this class.
		[LineNumberTable(new byte[] { 159, 183, 104, 107, 139, 103, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		public UciProxyFacade(UciConnectionRequests connectionRequests, UciServiceRequests serviceRequests)
		{
			Validate.notNull(connectionRequests, "connectionRequests=null");
			Validate.notNull(serviceRequests, "serviceRequests=null");
			this.connectionRequests = connectionRequests;
			this.serviceRequests = serviceRequests;
		}
		
		[LineNumberTable(54), Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })
		, Signature("()Ljava/util/List<Ljava/lang/String;>;"), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::java.util.List getProvidedEvents()
		{
			// Returns whatever list the service delegate produces, without copying or filtering
			// it.
			return serviceRequests.getProvidedEvents();
		}
		
		[LineNumberTable(62), Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })
		, MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool providesEvents(string serviceName)
		{
			// The string overload and the Class overload below are forwarded separately; which
			// checks apply to each depends on the delegate.
			return serviceRequests.providesEvents(serviceName);
		}
		
		[LineNumberTable(70), Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Z")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool providesEvents(global::java.lang.Class serviceInterface)
		{
			return serviceRequests.providesEvents(serviceInterface);
		}
		
		[LineNumberTable(79), Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool subscribeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			// The boolean result comes straight from the delegate's synchronous subscription.
			return serviceRequests.subscribeEvents(listener, serviceInterface);
		}
		
		[LineNumberTable(new byte[] { 38, 109 }), Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void subscribeEventsAsync(object listener, global::java.lang.Class serviceInterface)
		{
			// Returns nothing; any outcome of the asynchronous subscription is left to the
			// delegate.
			serviceRequests.subscribeEventsAsync(listener, serviceInterface);
		}
		
		[LineNumberTable(new byte[] { 47, 109 }), Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")
		, MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unsubscibeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			// Forwarded under the method name as declared by UciServiceRequests; unlike the
			// subscribe methods, it declares no UciException.
			serviceRequests.unsubscibeEvents(listener, serviceInterface);
		}
		
		[LineNumberTable(105), Signature("()Ljava/util/List<Ljava/lang/String;>;")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::java.util.List getProvidedRequests()
		{
			return serviceRequests.getProvidedRequests();
		}
		
		[LineNumberTable(113), Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })
		, MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool providesRequests(string serviceName)
		{
			return serviceRequests.providesRequests(serviceName);
		}
		
		[LineNumberTable(121), Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)Z")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool providesRequests(global::java.lang.Class serviceInterface)
		{
			return serviceRequests.providesRequests(serviceInterface);
		}
		
		[LineNumberTable(129), Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getRequests(global::java.lang.Class serviceInterface)
		{
			// Returns the delegate's object untyped; the caller casts it to the interface passed
			// in.
			return serviceRequests.getRequests(serviceInterface);
		}
		
		[LineNumberTable(new byte[] { 87, 107 }), Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })
		, MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void connect()
		{
			// Blocking connect; a UcpConnectionFailedException from the delegate passes through to
			// the caller unchanged.
			connectionRequests.connect();
		}
		
		[LineNumberTable(new byte[] { 95, 107 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void connectAsync()
		{
			// Declares no checked exception, unlike connect().
			connectionRequests.connectAsync();
		}
		
		[LineNumberTable(new byte[] { 103, 107 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void disconnect()
		{
			connectionRequests.disconnect();
		}
		
		[LineNumberTable(161), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getConnectionState()
		{
			// The connection state is a plain boolean from the delegate; nothing is cached here,
			// so each call asks the delegate again.
			return connectionRequests.getConnectionState();
		}
		
		[LineNumberTable(new byte[] { 119, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addConnectionEventListener(UciConnectionEvents listener)
		{
			// Listener bookkeeping, including any handling of duplicate or null listeners, lives
			// in the connection delegate.
			connectionRequests.addConnectionEventListener(listener);
		}
		
		[LineNumberTable(new byte[] { 127, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeConnectionEventListener(UciConnectionEvents listener)
		{
			connectionRequests.removeConnectionEventListener(listener);
		}
		
		private UciConnectionRequests connectionRequests;
		
		private UciServiceRequests serviceRequests;
	}
}
