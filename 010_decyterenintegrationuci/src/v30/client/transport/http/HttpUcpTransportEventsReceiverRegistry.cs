/*
 * Keeps one events receiver per events interface and creates or discards receivers as listeners
 * come and go. addEventsListener creates a receiver when the first listener for an interface
 * arrives and stores the listener in it. getEventsDistributor hands out that receiver's proxy.
 * removeEventsListener drops a receiver once its last listener is gone, while
 * removeEventsListeners removes one login from every receiver and reports which interfaces were
 * left without listeners. All public methods are synchronized on the registry, which guards the
 * plain HashMap underneath.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v30.client.transport.http
{
	[Modifiers(Modifiers.Super)]
	internal sealed class HttpUcpTransportEventsReceiverRegistry : global::java.lang.Object
	{
		/// <summary>
		/// Maps an events interface class to its receiver. Access goes only through the
		/// synchronized methods below.
		/// </summary>
		[Signature("Ljava/util/Map<Ljava/lang/Class<*>;Lde/cyteren/integration/uci/v30/client/transport/http/HttpUcpTransportEventsReceiver<*>;>;")]
		private global::java.util.Map receivers;

		[LineNumberTable((ushort)28)]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Lde/cyteren/integration/uci/v30/client/transport/http/HttpUcpTransportEventsReceiver<TEvents;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private HttpUcpTransportEventsReceiver getEventsReceiver(global::java.lang.Class b)
		{
			// Returns null when no receiver exists for the interface yet, or when it has been
			// removed.
			return (HttpUcpTransportEventsReceiver)this.receivers.get(b);
		}

		[LineNumberTable(new byte[] { 159, 175, 135, 110 })]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Lde/cyteren/integration/uci/v30/client/transport/http/HttpUcpTransportEventsReceiver<TEvents;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private HttpUcpTransportEventsReceiver createEventsReceiver(global::java.lang.Class b)
		{
			HttpUcpTransportEventsReceiver httpUcpTransportEventsReceiver = new HttpUcpTransportEventsReceiver(b);
			// Overwrites any receiver already stored for the class. addEventsListener reaches this
			// only after getEventsReceiver has returned null.
			this.receivers.put(b, httpUcpTransportEventsReceiver);
			return httpUcpTransportEventsReceiver;
		}

		[LineNumberTable(new byte[] { 1, 109 })]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void removeEventsReceiver(global::java.lang.Class b)
		{
			this.receivers.remove(b);
		}

		[LineNumberTable(new byte[] { 159, 163, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal HttpUcpTransportEventsReceiverRegistry()
		{
			this.receivers = new global::java.util.HashMap();
		}

		[LineNumberTable(new byte[] { 159, 183, 104, 131, 137 })]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)TEvents;")]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		internal object getEventsDistributor(global::java.lang.Class b)
		{
			// Null here means either no listener was ever added for this interface, or
			// removeEventsListener removed its last one.
			HttpUcpTransportEventsReceiver eventsReceiver = this.getEventsReceiver(b);
			if (eventsReceiver != null)
			{
				return eventsReceiver.getEventsDistributor();
			}
			return null;
		}

		[LineNumberTable(new byte[] { 7, 104, 131, 168, 104 })]
		[Signature("<Events:Ljava/lang/Object;>(Lde/cyteren/integration/uci/v30/client/transport/http/LoginUrlAuthToken;TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		internal void addEventsListener(LoginUrlAuthToken b, object c, global::java.lang.Class e)
		{
			HttpUcpTransportEventsReceiver httpUcpTransportEventsReceiver = this.getEventsReceiver(e);
			// The receiver, and with it the proxy, is created on the first listener, so
			// getEventsDistributor finds it immediately after this call.
			if (httpUcpTransportEventsReceiver == null)
			{
				httpUcpTransportEventsReceiver = this.createEventsReceiver(e);
			}
			// If c is null, addListener ignores it, but the receiver created above stays in the
			// map.
			httpUcpTransportEventsReceiver.addListener(b, c);
		}

		[LineNumberTable(new byte[] { 18, 104, 131, 135, 136, 167 })]
		[Signature("<Events:Ljava/lang/Object;>(Lde/cyteren/integration/uci/v30/client/transport/http/LoginUrlAuthToken;Ljava/lang/Class<TEvents;>;)V")]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		internal void removeEventsListener(LoginUrlAuthToken b, global::java.lang.Class c)
		{
			HttpUcpTransportEventsReceiver eventsReceiver = this.getEventsReceiver(c);
			if (eventsReceiver != null)
			{
				eventsReceiver.removeListener(b);
				// An empty receiver is removed so getEventsDistributor returns null for this
				// interface. HttpUcpTransportServer.removeEventsListener takes that null as its
				// cue to unregister the interface.
				if (eventsReceiver.isEmpty())
				{
					this.removeEventsReceiver(c);
				}
			}
		}
		[LineNumberTable(new byte[] { 32, 102, 159, 6, 103, 136, 175 })]
		[Signature("(Lde/cyteren/integration/uci/v30/client/transport/http/LoginUrlAuthToken;)Ljava/util/Collection<Ljava/lang/Class<*>;>;")]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		internal global::java.util.Collection removeEventsListeners(LoginUrlAuthToken b)
		{
			// Collects the interfaces whose receivers became empty, in the map's iteration order.
			global::java.util.LinkedList result = new global::java.util.LinkedList();
			global::java.util.Iterator iterator = this.receivers.values().iterator();
			while (iterator.hasNext())
			{
				HttpUcpTransportEventsReceiver httpUcpTransportEventsReceiver = (HttpUcpTransportEventsReceiver)iterator.next();
				// removeListener has no effect on receivers that never held this login.
				httpUcpTransportEventsReceiver.removeListener(b);
				// Empty receivers are only reported here and stay in receivers. The caller gets
				// back the interfaces to unregister from the server.
				if (httpUcpTransportEventsReceiver.isEmpty())
				{
					((global::java.util.List)result).add(httpUcpTransportEventsReceiver.getEventsInterface());
				}
			}
			return result;
		}
	}
}
