/*
 * Keeps one shared events provider per UCI service name and keeps the server-side event
 * subscription in step with the local listeners. The first listener for a service creates a
 * provider, registers the provider's distributor proxy with the transport and asks the server to
 * subscribe. Later listeners of the same interface only join that provider. Removing the last
 * listener undoes all three steps. Whenever the connection reports state true, every service name
 * still in the map is subscribed again, and all access to the map happens while holding a lock on
 * it.
 */
using System;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.v22.client.impl
{
	[Implements(new string[] { "de.cyteren.integration.uci.v22.client.UciConnectionEvents" })]
	[Modifiers(Modifiers.Super)]
	internal sealed class UciEventsRegistry : global::java.lang.Object, UciConnectionEvents
	{
		// Returns true when the listener was added. In synchronous mode the result is the server's
		// answer, so false leaves the listener out and the finally block removes the new, empty
		// provider. In asynchronous mode the first listener always gets true, because the server
		// outcome is only logged.
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;Z)Z")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		internal bool subscribeEvents(object listener, global::java.lang.Class serviceInterface, bool async)
		{
			org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			org.apache.commons.lang.Validate.notNull(serviceInterface, "serviceInterface=null");
			// The transport and service name are fetched before taking the lock. Every step after
			// that runs under the lock, so a concurrent unsubscribe or resubscribe never sees a
			// half-registered provider.
			de.cyteren.integration.uci.v22.client.transport.UcpTransport ucpTransport = connectionManager.getTransport();
			string serviceName = de.cyteren.integration.uci.java.v22.UciServices.getServiceName(serviceInterface);
			bool subscribed = false;
			lock (eventsProviders)
			{
				if (async)
				{
					UciEventsRegistry.log.debug(new global::java.lang.StringBuilder().append("subscribeEvents: Asynchronously subscribing events of service interface ").append(serviceInterface.getName()).append("...").toString());
				}
				else
				{
					UciEventsRegistry.log.debug(new global::java.lang.StringBuilder().append("subscribeEvents: Synchronously trying to subscribe events of service interface ").append(serviceInterface.getName()).append("...").toString());
				}
				de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport eventsProviderSupport = (de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport)eventsProviders.get(serviceName);
				try
				{
					// This is the first listener for this service name.
					if (eventsProviderSupport == null)
					{
						eventsProviderSupport = new de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport(serviceInterface, UciEventsRegistry.log);
						// The provider is put into the map and its distributor is registered
						// before the server call. Events sent as soon as the server subscribes
						// therefore already have a target, and the finally block can find the
						// entry to undo it.
						eventsProviders.put(serviceName, eventsProviderSupport);
						ucpTransport.registerUcpEventListener(eventsProviderSupport.getEventsDistributor(), serviceInterface);
						if (async)
						{
							// The name stays in the map even if this server call fails. A later
							// receiveConnectionState(true) will send it again through
							// resubscribeAllEvents.
							subscribeEventsAtServerAsync(serviceName);
							subscribed = true;
						}
						else
						{
							// A UciException from the server passes through the finally block with
							// subscribed false. The new provider has no listener yet, so it is
							// unregistered and removed.
							subscribed = subscribeEventsAtServer(serviceName);
						}
					}
					else if (!serviceInterface.Equals(eventsProviderSupport.getEventsInterface()))
					{
						string reason = new global::java.lang.StringBuilder().append("It is not allowed to register different Interfaces for the same UCI service name. Trying to register: ").append(serviceInterface.getName()).append(", already registered: ")
							.append(eventsProviderSupport.getEventsInterface().getName())
							.toString();
						throw new global::java.lang.IllegalArgumentException(reason);
					}
					else
					{
						// The server subscription already exists or was already attempted for this
						// name, so only the local listener is added.
						subscribed = true;
					}
					if (subscribed)
					{
						eventsProviderSupport.subscribeEvents(listener);
						UciEventsRegistry.log.debug(new global::java.lang.StringBuilder().append("subscribeEvents: Successfully subscribed events of service interface ").append(serviceInterface.getName()).toString());
					}
				}
				finally
				{
					// Cleanup runs only for providers with no subscribers. A failed subscribe
					// therefore never removes a provider that other listeners still use.
					if (!subscribed)
					{
						UciEventsRegistry.log.debug(new global::java.lang.StringBuilder().append("subscribeEvents: Could not subscribe events of service interface ").append(serviceInterface.getName()).toString());
						if (!eventsProviderSupport.hasSubscribers())
						{
							ucpTransport.unregisterUcpEventListener(serviceInterface);
							eventsProviders.remove(serviceName);
						}
					}
				}
			}
			return subscribed;
		}

		private void subscribeEventsAtServerAsync(string serviceName)
		{
			// Nothing is sent while the connection state is false. The reconnect path covers that
			// case.
			if (connectionManager.getConnectionState())
			{
				try
				{
					// A false answer means the server rejected these events. It is logged as a
					// warning and not thrown.
					if (!subscribeEventsAtServer(serviceName))
					{
						string msg = new global::java.lang.StringBuilder().append("asyncSubscribeEventsAtServer: The server does not support the requested events ").append(serviceName).toString();
						UciEventsRegistry.log.warn(msg);
					}
				}
				catch (de.cyteren.integration.uci.java.v22.exceptions.UciException ex)
				{
					UciEventsRegistry.log.info("asyncSubscribeEventsAtServer: Could not subscribe events at server.", ex);
				}
			}
		}

		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		private bool subscribeEventsAtServer(string serviceName)
		{
			de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.subscribeEvents(serviceName);
		}

		private void unsubscribeEventsAtServerAsync(string serviceName)
		{
			// Mirrors the async subscribe: nothing is sent while disconnected, and server errors
			// are only logged, so the local teardown in unsubscibeEvents always completes.
			if (connectionManager.getConnectionState())
			{
				try
				{
					unsubscribeEventsAtServer(serviceName);
				}
				catch (de.cyteren.integration.uci.java.v22.exceptions.UciException ex)
				{
					UciEventsRegistry.log.info("unsubscribeEventsAtServerAsync: Could not unsubscribe events at server.", ex);
				}
			}
		}

		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		private void unsubscribeEventsAtServer(string serviceName)
		{
			de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			serviceRequests.unsubscribeEvents(serviceName);
		}

		// Sends a subscribe request for every service name in the map. A false answer is logged
		// and the loop continues. A UciException ends the whole pass, so names after it are not
		// sent until the next reconnect.
		private void resubscribeAllEvents()
		{
			try
			{
				de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
				lock (eventsProviders)
				{
					UciEventsRegistry.log.debug("resubscribeAllEvents: Resubscribing all UCP events...");
					global::java.util.Iterator iterator = eventsProviders.keySet().iterator();
					while (iterator.hasNext())
					{
						string eventName = (string)iterator.next();
						if (!serviceRequests.subscribeEvents(eventName))
						{
							string msg = new global::java.lang.StringBuilder().append("resubscribeAllEvents:  The server does not support the requested events ").append(eventName).toString();
							UciEventsRegistry.log.warn(msg);
						}
					}
					UciEventsRegistry.log.debug("resubscribeAllEvents: Finished resubscribing events.");
				}
			}
			catch (de.cyteren.integration.uci.java.v22.exceptions.UciException ex)
			{
				string msg2 = "resubscribeAllEvents: Error while resubscribing UCP events.";
				UciEventsRegistry.log.warn(msg2, ex);
			}
		}

		// Registers itself with the connection manager, which from then on calls
		// receiveConnectionState and receiveConnectionError.
		internal UciEventsRegistry(UcpConnectionManager connectionManager)
		{
			this.eventsProviders = new global::java.util.HashMap();
			this.connectionManager = connectionManager;
			connectionManager.addConnectionEventListener(this);
		}

		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		internal bool subscribeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			return subscribeEvents(listener, serviceInterface, false);
		}

		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		internal void subscribeEventsAsync(object listener, global::java.lang.Class serviceInterface)
		{
			subscribeEvents(listener, serviceInterface, true);
		}

		// An unknown service name is a no-op. When the last listener leaves, the server is told
		// first, then the map entry and the transport listener are removed.
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		internal void unsubscibeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			org.apache.commons.lang.Validate.notNull(serviceInterface, "serviceInterface=null");
			de.cyteren.integration.uci.v22.client.transport.UcpTransport ucpTransport = connectionManager.getTransport();
			string serviceName = de.cyteren.integration.uci.java.v22.UciServices.getServiceName(serviceInterface);
			lock (eventsProviders)
			{
				de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport eventsProviderSupport = (de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport)eventsProviders.get(serviceName);
				if (eventsProviderSupport != null)
				{
					UciEventsRegistry.log.debug(new global::java.lang.StringBuilder().append("unsubscibeEvents: Trying to unsubscribe events of service interface ").append(serviceInterface.getName()).append("...").toString());
					eventsProviderSupport.unsubscribeEvents(listener);
					if (!eventsProviderSupport.hasSubscribers())
					{
						unsubscribeEventsAtServerAsync(serviceName);
						eventsProviders.remove(serviceName);
						ucpTransport.unregisterUcpEventListener(serviceInterface);
					}
					UciEventsRegistry.log.debug(new global::java.lang.StringBuilder().append("unsubscibeEvents: Successfully unsubscribed events of service interface ").append(serviceInterface.getName()).toString());
				}
			}
		}

		// Only a transition to true does anything. Providers are kept when the connection drops,
		// so the next reconnect restores their server subscriptions.
		public void receiveConnectionState(bool state)
		{
			if (state)
			{
				resubscribeAllEvents();
			}
		}

		public void receiveConnectionError(UcpConnectionFailedException exp)
		{
		}

		static UciEventsRegistry()
		{
			log = org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<UciEventsRegistry>.Value);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static org.apache.commons.logging.Log log;

		// Keyed by the name from UciServices.getServiceName. This object is also the lock that
		// guards every read and write of itself.
		[Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/v22/client/utils/EventsProviderSupport<*>;>;")]
		private global::java.util.Map eventsProviders;

		private UcpConnectionManager connectionManager;
	}
}
