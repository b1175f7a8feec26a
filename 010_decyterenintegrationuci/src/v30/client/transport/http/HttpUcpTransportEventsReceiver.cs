/*
 * Routes event calls made on one dynamic proxy to the listener registered for the caller's login.
 * The constructor builds a proxy for the given events interface with this object as its invocation
 * handler, so every call on the object returned by getEventsDistributor lands in invoke. invoke
 * reads the current RPC auth token, looks up the listener that addListener stored for it, and
 * forwards the method and arguments to that listener. The listener map is concurrent, so adds,
 * removes and dispatches can run at the same time.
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
	[Signature("<Events:Ljava/lang/Object;>Ljava/lang/Object;Ljava/lang/reflect/InvocationHandler;")]
	[Implements(new string[]
	{
		"java.lang.reflect.InvocationHandler"
	})]
	internal sealed class HttpUcpTransportEventsReceiver : global::java.lang.Object, global::java.lang.reflect.InvocationHandler
	{
		// Listeners keyed by auth token. LoginUrlAuthToken equality uses only the login id, so a
		// second addListener for the same login replaces the first listener.
		[Signature("Ljava/util/concurrent/ConcurrentMap<Lde/cyteren/integration/uci/v30/client/transport/http/LoginUrlAuthToken;TEvents;>;")]
		private global::java.util.concurrent.ConcurrentMap listeners;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("TEvents;")]
		private object proxy;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/lang/Class<TEvents;>;")]
		private global::java.lang.Class eventsInterface;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 178, 232, 55, 243, 74, 159, 1, 103 })]
		[Signature("(Ljava/lang/Class<TEvents;>;)V")]
		internal HttpUcpTransportEventsReceiver(global::java.lang.Class b)
		{
			// Uses the default capacity and load factor with a concurrency level of 1. Reads
			// during dispatch may overlap with listener changes.
			this.listeners = new global::java.util.concurrent.ConcurrentHashMap(16, 0.75f, 1);
			// The proxy uses the current thread's context class loader and implements the single
			// events interface b. Calls on it are routed to this handler's invoke.
			this.proxy = global::java.lang.reflect.Proxy.newProxyInstance(global::java.lang.Thread.currentThread().getContextClassLoader(), new global::java.lang.Class[]
			{
				b
			}, this);
			this.eventsInterface = b;
		}

		[LineNumberTable((ushort)44)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool isEmpty()
		{
			return ((global::java.util.Map)this.listeners).isEmpty();
		}

		[LineNumberTable(new byte[] { 159, 191, 131, 142 })]
		[Signature("(Lde/cyteren/integration/uci/v30/client/transport/http/LoginUrlAuthToken;TEvents;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void addListener(LoginUrlAuthToken b, object c)
		{
			// A null listener is ignored, so the map never holds null values. In invoke, a null
			// lookup therefore always means there is no entry for that login.
			if (c != null)
			{
				((global::java.util.Map)this.listeners).put(b, c);
			}
		}

		[LineNumberTable(new byte[] { 7, 109 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void removeListener(LoginUrlAuthToken b)
		{
			((global::java.util.Map)this.listeners).remove(b);
		}

		[LineNumberTable(new byte[] { 16, 107, 109, 131, 208 })]
		[ThrowsAttribute(new string[]
		{
			"java.lang.Throwable"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object invoke(object b, global::java.lang.reflect.Method c, object[] e)
		{
			// The cast assumes the current auth token is a LoginUrlAuthToken. Any other token type
			// throws a cast exception before the lookup.
			LoginUrlAuthToken loginUrlAuthToken = (LoginUrlAuthToken)de.cyteren.com.rpc.common.authentication.RpcAuth.getCurrentAuthToken();
			object obj = ((global::java.util.Map)this.listeners).get(loginUrlAuthToken);
			// When no listener is found for this login, the call fails with a UciException naming
			// the login id. The event is not silently dropped.
			if (obj == null)
			{
				string b2 = new global::java.lang.StringBuilder().append("Client for loginId ").append(loginUrlAuthToken.getLoginId()).append(" unknown.").toString();
				throw new de.cyteren.integration.uci.java.v30.exceptions.UciException(b2);
			}
			// Forwards the same method and arguments to the matched listener and returns its
			// result to whoever called the proxy.
			return c.invoke(obj, e, HttpUcpTransportEventsReceiver.GetCallerId());
		}

		[Signature("()TEvents;")]
		internal object getEventsDistributor()
		{
			return this.proxy;
		}

		[Signature("()Ljava/lang/Class<TEvents;>;")]
		internal global::java.lang.Class getEventsInterface()
		{
			return this.eventsInterface;
		}

		[SpecialName]
		private static ikvm.@internal.CallerID GetCallerId()
		{
			// The caller marker is created on the first dispatch and reused afterwards.
			if (HttpUcpTransportEventsReceiver.callerId == null)
			{
				HttpUcpTransportEventsReceiver.callerId = new HttpUcpTransportEventsReceiver.CallerMarker();
			}
			return HttpUcpTransportEventsReceiver.callerId;
		}

		private sealed class CallerMarker : ikvm.@internal.CallerID
		{
			internal CallerMarker()
			{
			}
		}

		[SpecialName]
		private static ikvm.@internal.CallerID callerId;
	}
}
