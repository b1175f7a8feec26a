/*
 * Serves service queries, request proxies and event subscriptions for one connection, reading
 * everything from a shared UcpConnectionManager. Queries about provided events and requests go to
 * the manager's UcpServiceRequests. Request proxies come from the manager's current transport
 * after a connection-state check. Subscriptions are kept by a UciEventsRegistry built over the
 * same manager in the constructor. The connection services themselves are refused: subscribing to
 * ucp.v30.events.connection or asking for a proxy of ucp.v30.requests.connection throws
 * IllegalArgumentException.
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
	[Implements(new string[] { "de.cyteren.integration.uci.v30.client.UciServiceRequests" })]
	public class UciServiceRequestsFacade : Object, UciServiceRequests
	{
		
		// The registry is created here and bound to the same manager, so subscriptions and service
		// queries act on one connection; a null manager throws before either field is set.
		[LineNumberTable(new byte[] { 159, 182, 104, 139, 103, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
		public UciServiceRequestsFacade(UcpConnectionManager connectionManager)
		{
			Validate.notNull(connectionManager, "connectionManager=null");
			this.connectionManager = connectionManager;
			eventsRegistry = new UciEventsRegistry(connectionManager);
		}
		
		// Shared body of the synchronous and asynchronous subscribe calls, which differ only in
		// the flag passed to the registry. The null checks run before the service name is derived
		// from the interface, and the connection-events service is rejected before the registry is
		// touched, so nothing is registered for it.
		[LineNumberTable(new byte[] { 159, 104, 163, 107, 139, 103, 141, 208 }), Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;Z)Z")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		private bool subscribeEvents(object listener, global::java.lang.Class serviceInterface, bool async)
		{
			int num = async ? 1 : 0;
			Validate.notNull(listener, "listener=null");
			Validate.notNull(serviceInterface, "serviceInterface=null");
			string serviceName = UciServices.getServiceName(serviceInterface);
			// Java string equality with the literal on the left, so a null service name yields
			// false rather than an exception.
			if (global::java.lang.String.instancehelper_equals("ucp.v30.events.connection", serviceName))
			{
				string text = "It is currently not allowed to subscribe to the events ucp.v30.events.connection";
				throw new global::java.lang.IllegalArgumentException(text);
			}
			return eventsRegistry.subscribeEvents(listener, serviceInterface, num != 0);
		}
		
		[LineNumberTable(new byte[] { 2, 139, 103, 141, 176, 107, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		public virtual object getRequests(global::java.lang.Class serviceInterface)
		{
			Validate.notNull(serviceInterface, "serviceInterface=null");
			string serviceName = UciServices.getServiceName(serviceInterface);
			if (global::java.lang.String.instancehelper_equals("ucp.v30.requests.connection", serviceName))
			{
				string text = "It is currently not allowed to create a proxy for the requests ucp.v30.requests.connection";
				throw new global::java.lang.IllegalArgumentException(text);
			}
			// The state check comes before getTransport, so a proxy is built only after the
			// manager's check has passed; the service-name check before it means a forbidden
			// interface is refused even when disconnected.
			connectionManager.checkConnectionState();
			UcpTransport transport = connectionManager.getTransport();
			return transport.getUcpRequests(serviceInterface);
		}
		
		[LineNumberTable(new byte[] { 20, 139, 108, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Z")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		public virtual bool providesEvents(global::java.lang.Class serviceInterface)
		{
			Validate.notNull(serviceInterface, "serviceInterface=null");
			// Unlike getRequests, no connection-state check is made here; the question goes to the
			// manager's UcpServiceRequests with the single name derived from the interface.
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			string serviceName = UciServices.getServiceName(serviceInterface);
			return serviceRequests.providesEvents(serviceName);
		}
		
		[LineNumberTable(new byte[] { 32, 139, 108, 98, 112, 156, 148 }), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)Z")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		public virtual bool providesRequests(global::java.lang.Class serviceInterface)
		{
			Validate.notNull(serviceInterface, "serviceInterface=null");
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			// Starts as true (1) and is ANDed with the answer for every service name the interface
			// maps to, so an empty name list gives true. Once one name is missing, the &&
			// short-circuits and the remaining names are not queried; for names [a, b] with only a
			// provided, num goes from 1 to 0 and the result is false.
			int num = 1;
			global::java.util.List serviceNames = UciServices.getServiceNames(new global::java.lang.Class[] { serviceInterface });
			global::java.util.Iterator iterator = serviceNames.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				string serviceName = (string)iterator.next();
				num = ((num != 0 && serviceRequests.providesRequests(serviceName)) ? 1 : 0);
			}
			return num != 0;
		}
		
		[LineNumberTable(new byte[] { 49, 108 }), Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })
		, MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getProvidedEvents()
		{
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			// Returns the list as UcpServiceRequests gives it, with no connection check and no
			// copy made here.
			return serviceRequests.getProvidedEvents();
		}
		
		[LineNumberTable(new byte[] { 58, 108 }), Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })
		, MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getProvidedRequests()
		{
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.getProvidedRequests();
		}
		
		[LineNumberTable(new byte[] { 67, 139, 108 }), Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })
		, MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool providesEvents(string serviceName)
		{
			// notEmpty rejects null and "" with IllegalArgumentException before the manager is
			// asked.
			Validate.notEmpty(serviceName, "serviceName=empty");
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.providesEvents(serviceName);
		}
		
		[LineNumberTable(new byte[] { 78, 139, 108 }), Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })
		, MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool providesRequests(string serviceName)
		{
			Validate.notEmpty(serviceName, "serviceName=empty");
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.providesRequests(serviceName);
		}
		
		[LineNumberTable((ushort)140), Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool subscribeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			// Synchronous variant: passes false, so the registry's result is returned to the
			// caller.
			return subscribeEvents(listener, serviceInterface, false);
		}
		
		[LineNumberTable(new byte[] { 99, 106 }), Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")
		, Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void subscribeEventsAsync(object listener, global::java.lang.Class serviceInterface)
		{
			// Passes true and discards the registry's boolean, so the caller learns no result from
			// this call.
			subscribeEvents(listener, serviceInterface, true);
		}
		
		[LineNumberTable(new byte[] { 124, 107, 139, 109 }), Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")
		, MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unsubscibeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			// Both arguments are checked, but unlike subscribing, the connection-events service is
			// not rejected here; the registry decides what happens for a listener that was never
			// subscribed.
			Validate.notNull(listener, "listener=null");
			Validate.notNull(serviceInterface, "serviceInterface=null");
			eventsRegistry.unsubscibeEvents(listener, serviceInterface);
		}
		
		private UcpConnectionManager connectionManager;
		
		private UciEventsRegistry eventsRegistry;
	}
}
