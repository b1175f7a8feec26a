/*
 * Keeps one EventsProviderSupport per UCI service name and ties it to both the UCP transport and
 * the server. The first listener for a service creates the provider, registers its events
 * distributor with the transport and asks the server to subscribe. Later listeners for the same
 * interface just join that provider. Removing the last listener drops the provider, unregisters it
 * from the transport and unsubscribes at the server. The registry also listens to the connection
 * manager and resubscribes every mapped service after each reconnect. Every map access locks on
 * the eventsProviders map.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using de.cyteren.integration.uci.java.v30;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.ucp.messages.requests;
using de.cyteren.integration.uci.v30.client;
using de.cyteren.integration.uci.v30.client.transport;
using de.cyteren.integration.uci.v30.client.utils;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.lang;
using org.apache.commons.logging;

namespace de.cyteren.integration.uci.v30.client.impl
{
	[Implements(new string[] { "de.cyteren.integration.uci.v30.client.UciConnectionEvents" })]
	[Modifiers(Modifiers.Super)]
	internal sealed class UciEventsRegistry : global::java.lang.Object, UciConnectionEvents
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		// Maps a service name to its provider. Each name is bound to one events interface, and the
		// map's own monitor guards every read and write.
		[Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/v30/client/utils/EventsProviderSupport<*>;>;")]
		private global::java.util.Map eventsProviders;

		private UcpConnectionManager connectionManager;

		// Shared body of subscribeEvents and subscribeEventsAsync; it returns whether the listener
		// was added. For a new service in sync mode, the result is the server's answer. For a new
		// service in async mode, the result is always true, since server failures or a dropped
		// connection only get logged. For an interface already registered under the name, the
		// provider is reused and the server is not contacted.
		[LineNumberTable(new byte[]
		{
			159, 122, 162, 107, 139, 108, 135, 130, 142, 131,
			255, 22, 69, 223, 20, 179, 132, 109, 111, 110,
			131, 103, 196, 234, 69, 143, 255, 38, 70, 131,
			104, 255, 26, 70, 131, 159, 10, 137, 103, 255,
			4, 57, 133, 159, 10, 137, 103, 221, 119
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;Z)Z")]
		internal bool subscribeEvents(object listener, global::java.lang.Class serviceInterface, bool async)
		{
			int num = (async ? 1 : 0);
			Validate.notNull(listener, "listener=null");
			Validate.notNull(serviceInterface, "serviceInterface=null");
			UcpTransport transport = connectionManager.getTransport();
			string serviceName = UciServices.getServiceName(serviceInterface);
			var flag = false;
			global::java.util.Map obj;
			// Locks the same map monitor as unsubscibeEvents and resubscribeAllEvents, so
			// creating, registering and subscribing a provider happen as one step.
			Monitor.Enter(obj = eventsProviders);
			try
			{
				if (num != 0)
				{
					log.debug("subscribeEvents: Asynchronously subscribing events of service interface " + serviceInterface.getName() + "...");
				}
				else
				{
					log.debug("subscribeEvents: Synchronously trying to subscribe events of service interface " + serviceInterface.getName() + "...");
				}
				EventsProviderSupport eps = (EventsProviderSupport)eventsProviders.get(serviceName);
				try
				{
					if (eps == null)
					{
						eps = new EventsProviderSupport(serviceInterface, log);
						// The provider is stored and registered before the server call. If that
						// call returns false or throws, the finally block below takes both back
						// out.
						eventsProviders.put(serviceName, eps);
						transport.registerUcpEventListener(eps.getEventsDistributor(), serviceInterface);
						if (num != 0)
						{
							subscribeEventsAtServerAsync(serviceName);
							flag = true;
						}
						else
						{
							flag = subscribeEventsAtServer(serviceName);
						}
					}
					else if (!global::java.lang.Object.instancehelper_equals(serviceInterface, eps.getEventsInterface()))
					{
						string s = "It is not allowed to register different Interfaces for the same UCI service name. Trying to register: " + serviceInterface.getName() + ", already registered: " + eps.getEventsInterface().getName();
						throw new global::java.lang.IllegalArgumentException(s);
					}
					else
					{
						flag = true;
					}
					if (flag)
					{
						eps.subscribeEvents(listener);
						log.debug("subscribeEvents: Successfully subscribed events of service interface " + serviceInterface.getName());
					}
				}
				finally
				{
					// Rollback after a refused or failed subscription. The provider is removed
					// only when it has no listeners, so a provider that already serves earlier
					// subscribers stays registered.
					if (!flag)
					{
						log.debug("subscribeEvents: Could not subscribe events of service interface " + serviceInterface.getName());
						if (!eps.hasSubscribers())
						{
							transport.unregisterUcpEventListener(serviceInterface);
							eventsProviders.remove(serviceName);
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return flag;
		}

		[LineNumberTable(new byte[]
		{
			108, 205, 104, 131, 255, 23, 71, 226, 61, 129,
			176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void subscribeEventsAtServerAsync(string uciServiceName)
		{
			// While disconnected the server call is skipped. The service is already in the map, so
			// resubscribeAllEvents picks it up once the connection returns.
			if (!connectionManager.getConnectionState())
			{
				return;
			}
			try
			{
				// Failures are only logged, so the local subscription still stands.
				if (!subscribeEventsAtServer(uciServiceName))
				{
					log.warn("asyncSubscribeEventsAtServer: The server does not support the requested events " + uciServiceName);
				}
			}
			catch (UciException e)
			{
				log.info("asyncSubscribeEventsAtServer: Could not subscribe events at server.", e);
			}
		}

		[LineNumberTable(new byte[] { 160, 64, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		private bool subscribeEventsAtServer(string uciServiceName)
		{
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.subscribeEvents(uciServiceName);
		}

		[LineNumberTable(new byte[]
		{
			160,
			99,
			205,
			249,
			69,
			226,
			61,
			129,
			176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void unsubscribeEventsAtServerAsync(string uciServiceName)
		{
			// Nothing is sent while disconnected. The caller removes the provider from the map
			// right after, so a later reconnect will not resubscribe it.
			if (!connectionManager.getConnectionState())
			{
				return;
			}
			try
			{
				unsubscribeEventsAtServer(uciServiceName);
			}
			catch (UciException e)
			{
				log.info("unsubscribeEventsAtServerAsync: Could not unsubscribe events at server.", e);
			}
		}

		[LineNumberTable(new byte[] { 160, 114, 108, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		private void unsubscribeEventsAtServer(string uciServiceName)
		{
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			serviceRequests.unsubscribeEvents(uciServiceName);
		}

		// Called on each reconnect. A false answer is logged and the loop continues. A
		// UciException ends the whole pass, so the services after it in the map's iteration order
		// stay unsubscribed at the server until the next reconnect.
		[LineNumberTable(new byte[]
		{
			159, 189, 140, 141, 111, 159, 6, 105, 132, 191,
			5, 98, 111, 255, 49, 69, 226, 61, 130, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void resubscribeAllEvents()
		{
			try
			{
				UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
				global::java.util.Map obj;
				// Holding the map lock keeps subscribe and unsubscribe calls from changing the key
				// set during iteration.
				Monitor.Enter(obj = eventsProviders);
				try
				{
					log.debug("resubscribeAllEvents: Resubscribing all UCP events...");
					global::java.util.Iterator iterator = eventsProviders.keySet().iterator();
					while (iterator.hasNext())
					{
						string text = (string)iterator.next();
						if (!serviceRequests.subscribeEvents(text))
						{
							log.warn("resubscribeAllEvents:  The server does not support the requested events " + text);
						}
					}
					log.debug("resubscribeAllEvents: Finished resubscribing events.");
				}
				finally
				{
					Monitor.Exit(obj);
				}
			}
			catch (UciException e2)
			{
				log.warn("resubscribeAllEvents: Error while resubscribing UCP events.", e2);
			}
		}

		[LineNumberTable(new byte[] { 159, 180, 232, 59, 235, 70, 103, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal UciEventsRegistry(UcpConnectionManager connectionManager)
		{
			// The registry registers itself as a connection listener here, so it receives
			// connection state calls from construction onward.
			eventsProviders = new global::java.util.HashMap();
			this.connectionManager = connectionManager;
			connectionManager.addConnectionEventListener(this);
		}

		[LineNumberTable(72)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		internal bool subscribeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			// Synchronous form: the result reflects the server's answer for a newly added service.
			return subscribeEvents(listener, serviceInterface, async: false);
		}

		[LineNumberTable(new byte[] { 27, 106 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		internal void subscribeEventsAsync(object listener, global::java.lang.Class serviceInterface)
		{
			// The result is ignored, and server failures only appear in the log. An interface
			// clash still throws.
			subscribeEvents(listener, serviceInterface, async: true);
		}

		// Removes one listener. When the provider has none left, the server unsubscribe runs
		// first, then the map entry and the transport registration are removed. Unknown service
		// names are ignored.
		[LineNumberTable(new byte[]
		{
			160,
			70,
			107,
			139,
			108,
			135,
			173,
			114,
			134,
			159,
			20,
			103,
			136,
			103,
			109,
			135,
			191,
			10,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		internal void unsubscibeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			Validate.notNull(listener, "listener=null");
			Validate.notNull(serviceInterface, "serviceInterface=null");
			UcpTransport transport = connectionManager.getTransport();
			string serviceName = UciServices.getServiceName(serviceInterface);
			global::java.util.Map obj;
			Monitor.Enter(obj = eventsProviders);
			try
			{
				EventsProviderSupport eps = (EventsProviderSupport)eventsProviders.get(serviceName);
				if (eps != null)
				{
					log.debug("unsubscibeEvents: Trying to unsubscribe events of service interface " + serviceInterface.getName() + "...");
                    eps.unsubscribeEvents(listener);
                    if (!eps.hasSubscribers())
					{
						unsubscribeEventsAtServerAsync(serviceName);
						eventsProviders.remove(serviceName);
						transport.unregisterUcpEventListener(serviceInterface);
					}
					log.debug("unsubscibeEvents: Successfully unsubscribed events of service interface " + serviceInterface.getName());
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		[LineNumberTable(new byte[] { 159, 83, 98, 131, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void receiveConnectionState(bool isConnected)
		{
			int num = (isConnected ? 1 : 0);
			// Only a change to connected triggers work, which resubscribes every mapped service. A
			// disconnect needs nothing, because subscriptions are redone on the next connect.
			if (num != 0)
			{
				resubscribeAllEvents();
			}
		}

		// Connection errors need no handling here; resubscription depends on
		// receiveConnectionState alone.
		public void receiveConnectionError(UcpConnectionFailedException ucpConnectionError)
		{
		}

		[LineNumberTable(31)]
		static UciEventsRegistry()
		{
			// One logger shared by all instances.
			log = LogFactory.getLog(ikvm.@internal.ClassLiteral<UciEventsRegistry>.Value);
		}
	}
}
