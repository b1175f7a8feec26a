/*
 * Keeps one events provider per UCI service name; the provider fans server events out to local
 * listeners. It also keeps the server-side subscription in step with those local listeners.
 * Subscribing finds or creates the provider under the lock on the provider map, registers the
 * provider's distributor with the transport, and then asks the server to subscribe. Removing the
 * last listener undoes all three steps. The map is the shared state, and its monitor guards every
 * read and change. Because the registry listens to its connection manager, each reconnect re-sends
 * a subscription for every service name still in the map.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using IKVM.Attributes;
using org.apache.commons.lang;
using org.apache.commons.logging;
using de.cyteren.integration.uci.v22.client;
using de.cyteren.integration.uci.v22.client.transport;
using de.cyteren.integration.uci.v22.client.utils;

namespace de.cyteren.integration.uci.v22.client.impl
{
	
	[Implements(new string[] { "de.cyteren.integration.uci.v22.client.UciConnectionEvents" })]
	[Modifiers(Modifiers.Super)]
	[SourceFile("UciEventsRegistry.java")]
	sealed class UciEventsRegistry : global::java.lang.Object, UciConnectionEvents
	{
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;
		
		// Keyed by the service name derived from an events interface, with at most one provider
		// per name. Any later subscription under that name must use the same interface. The map
		// object is also the lock for every method here.
		[Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/v22/client/utils/EventsProviderSupport<*>;>;")]
		private global::java.util.Map eventsProviders;
		
		private UcpConnectionManager connectionManager;
		
		// Returns true when the listener was added. The provider is put in the map and registered
		// with the transport before the server is asked, so events arriving right after the server
		// confirms already have a receiver. Example: on a first synchronous subscription where the
		// server answers false, the flag stays false and the listener is never added. The finally
		// block then sees a provider without subscribers, so it unregisters the provider and
		// removes the entry. The same cleanup runs if the server request throws, and the exception
		// then propagates.
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.java.v22.exceptions.UciException"
		})]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;Z)Z")]
		[LineNumberTable(new byte[]
		{
			159, 122, 162, 107, 139, 108, 135, 130, 
			142, 131, 255, 22, 69, 223, 20, 179, 
			132, 109, 111, 110, 131, 103, 196, 234, 
			69, 143, 255, 38, 70, 131, 104, 255, 
			26, 70, 131, 159, 10, 137, 103, 255, 
			4, 57, 133, 159, 10, 137, 103, 221, 
			119
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool subscribeEvents(object listener, global::java.lang.Class serviceInterface, bool asynchronous)
		{
			Validate.notNull(listener, "listener=null");
			Validate.notNull(serviceInterface, "serviceInterface=null");
			UcpTransport transport = connectionManager.getTransport();
			// The name comes from the interface, so a second interface that maps to an already
			// used name is rejected below.
			string serviceName = de.cyteren.integration.uci.java.v22.UciServices.getServiceName(serviceInterface);
			bool flag = false;
			global::java.util.Map obj = eventsProviders;
			lock (obj)
			{
				if (asynchronous)
				{
					log.debug("subscribeEvents: Asynchronously subscribing events of service interface " + serviceInterface.getName() + "...");
				}
				else
				{
					log.debug("subscribeEvents: Synchronously trying to subscribe events of service interface " + serviceInterface.getName() + "...");
				}
				de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport eventsProviderSupport = (de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport)eventsProviders.get(serviceName);
				try
				{
					if (eventsProviderSupport == null)
					{
						eventsProviderSupport = new de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport(serviceInterface, log);
						eventsProviders.put(serviceName, eventsProviderSupport);
						transport.registerUcpEventListener(eventsProviderSupport.getEventsDistributor(), serviceInterface);
						// In asynchronous mode the flag is set whatever the server answers and
						// even while disconnected. Failures are only logged, and the next
						// reconnect sends the subscription again.
						if (asynchronous)
						{
							subscribeEventsAtServerAsync(serviceName);
							flag = true;
						}
						else
						{
							flag = subscribeEventsAtServer(serviceName);
						}
					}
					else if (!global::java.lang.Object.instancehelper_equals(serviceInterface, eventsProviderSupport.getEventsInterface()))
					{
						// Here the flag stays false, but an existing provider that still has
						// subscribers is left in place by the finally block.
						string message = "It is not allowed to register different Interfaces for the same UCI service name. Trying to register: " + serviceInterface.getName() + ", already registered: " + eventsProviderSupport.getEventsInterface().getName();
						throw new global::java.lang.IllegalArgumentException(message);
					}
					else
					{
						flag = true;
					}
					// An existing provider of the same interface also sets the flag, so a later
					// listener is added without a server request.
					if (flag)
					{
						eventsProviderSupport.subscribeEvents(listener);
						log.debug("subscribeEvents: Successfully subscribed events of service interface " + serviceInterface.getName());
					}
				}
				finally
				{
					// Rollback removes the provider only when no listener is attached, so a failed
					// attempt never drops the earlier listeners of the same service.
					if (!flag)
					{
						log.debug("subscribeEvents: Could not subscribe events of service interface " + serviceInterface.getName());
						if (!eventsProviderSupport.hasSubscribers())
						{
							transport.unregisterUcpEventListener(serviceInterface);
							eventsProviders.remove(serviceName);
						}
					}
				}
			}
			return flag;
		}
		
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.java.v22.exceptions.UciException"
		})]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[LineNumberTable(new byte[]
		{
			27, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void subscribeEventsAsync(object listener, global::java.lang.Class serviceInterface)
		{
			// The result is dropped; on this path it is true in every run that does not throw.
			this.subscribeEvents(listener, serviceInterface, true);
		}
		// Runs on the calling thread, inside the caller's lock on the provider map. While
		// disconnected it sends nothing, and the name stays in the map to be re-sent on reconnect.
		// A UciException is logged rather than rethrown, so the caller still records success.
		[LineNumberTable(new byte[]
		{
			108, 205, 104, 131, 255, 23, 71, 226, 
			61, 129, 176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void subscribeEventsAtServerAsync(string serviceName)
		{
			if (connectionManager.getConnectionState())
			{
				bool flag;
				try
				{
					flag = subscribeEventsAtServer(serviceName);

					if (flag == false)
					{
						log.warn("asyncSubscribeEventsAtServer: The server does not support the requested events " + serviceName);
					}
				}
				catch (de.cyteren.integration.uci.java.v22.exceptions.UciException ex)
				{
					log.info("asyncSubscribeEventsAtServer: Could not subscribe events at server.", ex);
				}
			}
		}
		
		// Returns the server's answer, where false means the events are not offered. The
		// synchronous path treats false as a failed subscription; the other callers only log it.
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.java.v22.exceptions.UciException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 64, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool subscribeEventsAtServer(string serviceName)
		{
			return this.connectionManager.getServiceRequests().subscribeEvents(serviceName);
		}
		
		// Called after the last listener is gone. While disconnected nothing is sent, and server
		// errors are only logged, so the caller's local cleanup still completes.
		[LineNumberTable(new byte[]
		{
			160, 99, 205, 249, 69, 226, 61, 129, 
			176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void unsubscribeEventsAtServerAsync(string serviceName)
		{
			if (this.connectionManager.getConnectionState())
			{
				try
				{
					this.unsubscribeEventsAtServer(serviceName);
				}
				catch (de.cyteren.integration.uci.java.v22.exceptions.UciException ex)
				{
					log.info("unsubscribeEventsAtServerAsync: Could not unsubscribe events at server.", ex);
				}
			}
		}
		
		[LineNumberTable(new byte[]
		{
			160, 114, 108, 105
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.java.v22.exceptions.UciException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void unsubscribeEventsAtServer(string serviceName)
		{
			this.connectionManager.getServiceRequests().unsubscribeEvents(serviceName);
		}
		
		// Re-sends a subscription for every service name in the map. The UciException catch sits
		// outside the loop, so the first name that throws ends the pass, and the remaining names
		// wait for the next reconnect. A false answer only logs a warning, and the loop goes on.
		[LineNumberTable(new byte[]
		{
			159, 189, 140, 141, 111, 159, 6, 105, 
			132, 191, 5, 98, 111, 255, 49, 69, 
			226, 61, 130, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void resubscribeAllEvents()
		{
			try
			{
				de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests serviceRequests = this.connectionManager.getServiceRequests();
				// Holding the map lock keeps subscribe and unsubscribe calls from changing the key
				// set while the iterator walks it.
				global::java.util.Map obj = eventsProviders;
				lock (obj)
				{
					log.debug("resubscribeAllEvents: Resubscribing all UCP events...");
					global::java.util.Iterator it = eventsProviders.keySet().iterator();
					while (it.hasNext())
					{
						string uciServiceName = (string)it.next();
						bool flag = serviceRequests.subscribeEvents(uciServiceName);
						if (flag == false)
						{
							log.warn("resubscribeAllEvents:  The server does not support the requested events " + uciServiceName);
						}
					}
					log.debug("resubscribeAllEvents: Finished resubscribing events.");
				}
			}
			catch (de.cyteren.integration.uci.java.v22.exceptions.UciException ex)
			{
				log.warn("resubscribeAllEvents: Error while resubscribing UCP events.", ex);
			}
		}
		
		// Registering with the connection manager here means the registry receives connection
		// state changes from construction onward.
		[LineNumberTable(new byte[]
		{
			159, 180, 232, 59, 235, 70, 103, 105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal UciEventsRegistry(UcpConnectionManager connectionManager)
		{
			this.eventsProviders = new global::java.util.HashMap();
			this.connectionManager = connectionManager;
			connectionManager.addConnectionEventListener(this);
		}
		
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.java.v22.exceptions.UciException"
		})]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		[LineNumberTable(72)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool subscribeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			return this.subscribeEvents(listener, serviceInterface, false);
		}
		
		// Reverses the subscription steps. It removes the listener, and only when none are left
		// does it notify the server, drop the map entry, and unregister the distributor from the
		// transport. Service names with no provider are ignored.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 70, 107, 139, 108, 135, 173, 114, 
			134, 159, 20, 103, 136, 103, 109, 135, 
			191, 10, 111
		})]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		internal void unsubscibeEvents(object listener, global::java.lang.Class serviceInterface)
		{
			Validate.notNull(listener, "listener=null");
			Validate.notNull(serviceInterface, "serviceInterface=null");
			UcpTransport transport = this.connectionManager.getTransport();
			string serviceName = de.cyteren.integration.uci.java.v22.UciServices.getServiceName(serviceInterface);
			global::java.util.Map obj = this.eventsProviders;
			// Explicit Monitor.Enter and Exit lock the same map object as the lock blocks
			// elsewhere, and the finally clause guarantees the release.
			System.Threading.Monitor.Enter(obj);
			try
			{
				de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport eventsProviderSupport = (de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport)this.eventsProviders.get(serviceName);
				if (eventsProviderSupport != null)
				{
					log.debug("unsubscibeEvents: Trying to unsubscribe events of service interface " + serviceInterface.getName() + "...");
					eventsProviderSupport.unsubscribeEvents(listener);
					if (!eventsProviderSupport.hasSubscribers())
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
				System.Threading.Monitor.Exit(obj);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 83, 98, 131, 136
		})]
		public void receiveConnectionState(bool connected)
		{
			// A disconnect leaves the map untouched, so every stored name can be re-sent once the
			// connection returns.
			if (connected)
			{
				resubscribeAllEvents();
			}
		}
		
		// Does nothing; subscriptions are re-sent only on the next connected-state notification.
		public void receiveConnectionError(UcpConnectionFailedException exception)
		{
		}
		
		// The logger is created once per type and shared by all instances.
		[LineNumberTable(31)]
		static UciEventsRegistry()
		{
			UciEventsRegistry.log = LogFactory.getLog(ikvm.@internal.ClassLiteral<de.cyteren.integration.uci.v22.client.impl.UciEventsRegistry>.Value);
		}
	}
}
