/*
 * Fans out each call made on an events interface to a changing set of listeners. The constructor
 * builds a dynamic proxy for the interface, and its invocation handler loops over the current
 * listeners and invokes the same method with the same arguments on each. Callers hand that proxy,
 * returned by getEventsDistributor, to whatever raises the events. The listener set is
 * copy-on-write, so subscribing or unsubscribing during a distribution does not disturb the loop
 * in progress. A listener that throws is reported to the optional exception handler or to the log,
 * and the remaining listeners are still called.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v22.client.utils
{
	[Implements(new string[] { "de.cyteren.com.rpc.common.events.EventsProvider" })]
	[Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/events/EventsProvider<TEventsInterface;>;")]
	public class EventsProviderSupport : global::java.lang.Object, de.cyteren.com.rpc.common.events.EventsProvider
	{
		// With no exception handler, listener failures are only logged as warnings.
		[Signature("(Ljava/lang/Class<TEventsInterface;>;Lorg/apache/commons/logging/Log;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface, org.apache.commons.logging.Log log) : this(eventsInterface, (de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler)null, log)
		{
		}

		[Signature("()TEventsInterface;")]
		public virtual object getEventsDistributor()
		{
			return distributor;
		}

		[Signature("()Ljava/lang/Class<TEventsInterface;>;")]
		public virtual global::java.lang.Class getEventsInterface()
		{
			return eventsInterface;
		}

		// Set semantics apply: adding an equal listener twice keeps one entry, so a single
		// unsubscribeEvents removes it.
		[Signature("(TEventsInterface;)V")]
		public virtual void subscribeEvents(object listener)
		{
			org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			listeners.add(listener);
		}

		// The registry uses this to decide when to tear down the provider and the server
		// subscription.
		public virtual bool hasSubscribers()
		{
			return !listeners.isEmpty();
		}

		[Signature("(TEventsInterface;)V")]
		public virtual void unsubscribeEvents(object listener)
		{
			org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			listeners.remove(listener);
		}

		// With a null log, the three-argument constructor creates one named after the events
		// interface class.
		[Signature("(Ljava/lang/Class<TEventsInterface;>;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface) : this(eventsInterface, (de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler)null, (org.apache.commons.logging.Log)null)
		{
		}

		[Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;Lorg/apache/commons/logging/Log;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface, de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler, org.apache.commons.logging.Log log)
		{
			// CopyOnWriteArraySet copies its array on every add or remove. Iterators work on the
			// snapshot taken when they were created, so sendEvents may run while listeners change.
			this.listeners = new global::java.util.concurrent.CopyOnWriteArraySet();
			this.eventsInterface = eventsInterface;
			// The handler reads the exception handler, log and listeners through its owner at each
			// call, not at construction. Assigning those fields after the proxy is built does not
			// affect it.
			this.distributor = createProxy(eventsInterface, createInvocationHandler());
			this.exceptionHandler = exceptionHandler;
			if (log == null)
			{
				this.log = org.apache.commons.logging.LogFactory.getLog(eventsInterface);
			}
			else
			{
				this.log = log;
			}
		}

		protected internal virtual global::java.lang.reflect.InvocationHandler createInvocationHandler()
		{
			return new de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.EventsInvocationHandler(this);
		}

		// Throws IllegalArgumentException for null or for a class that is not an interface. The
		// proxy implements only the given interface.
		[Signature("<Interface:Ljava/lang/Object;>(Ljava/lang/Class<TInterface;>;Ljava/lang/reflect/InvocationHandler;)TInterface;")]
		protected internal static object createProxy(global::java.lang.Class interfaceClass, global::java.lang.reflect.InvocationHandler invocationHandler)
		{
			org.apache.commons.lang.Validate.notNull(interfaceClass, "eventsInterface=null");
			org.apache.commons.lang.Validate.isTrue(interfaceClass.isInterface(), new global::java.lang.StringBuilder().append(interfaceClass.getName()).append(" is not an interface").toString());
			global::java.lang.ClassLoader classLoader = interfaceClass.getClassLoader(GetCallerId());
			// A class from the bootstrap loader has a null class loader, so the current thread's
			// context loader is used instead.
			if (classLoader == null)
			{
				classLoader = global::java.lang.Thread.currentThread().getContextClassLoader();
			}
			global::java.lang.Class[] interfaces = new global::java.lang.Class[]
			{
				interfaceClass
			};
			return global::java.lang.reflect.Proxy.newProxyInstance(classLoader, interfaces, invocationHandler);
		}

		[Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface, de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler) : this(eventsInterface, exceptionHandler, (org.apache.commons.logging.Log)null)
		{
		}

		// After this, hasSubscribers returns false and events go nowhere until a new subscribe.
		public virtual void unsubscribeAll()
		{
			this.listeners.clear();
		}

		// These static accessors let the nested invocation handler read the provider's private
		// fields.
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static org.apache.commons.logging.Log GetLog(de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport f)
		{
			return f.log;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static global::java.util.Set GetListeners(de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport f)
		{
			return f.listeners;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler GetExceptionHandler(de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport f)
		{
			return f.exceptionHandler;
		}

		// Lazily creates one marker object, which is passed to the caller-sensitive getClassLoader
		// call.
		private static ikvm.@internal.CallerID GetCallerId()
		{
			if (callerId == null)
			{
				callerId = new de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.SupportCallerMarker();
			}
			return callerId;
		}

		[Implements(new string[] { "java.lang.reflect.InvocationHandler" })]
		[InnerClass(null, Modifiers.Protected)]
		[SourceFile("EventsProviderSupport.java")]
		public class EventsInvocationHandler : global::java.lang.Object, global::java.lang.reflect.InvocationHandler
		{
			protected internal EventsInvocationHandler(de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport eps)
			{
				this.Owner = eps;
			}

			// Method.invoke wraps an exception thrown by a listener in InvocationTargetException,
			// so the handler or the log receives that wrapper.
			protected internal virtual void sendEvents(global::java.lang.reflect.Method method, object[] args)
			{
				de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.GetLog(this.Owner).trace(new global::java.lang.StringBuilder().append("Distributing event ").append(method.getName()).append(" to subscribers.").toString());
				global::java.util.Iterator iterator = de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.GetListeners(this.Owner).iterator();
				while (iterator.hasNext())
				{
					object listener = iterator.next();
					try
					{
						method.invoke(listener, args, GetCallerId());
					}
					catch (global::System.Exception ex)
					{
						// A null result means the throwable is not a java.lang.Exception, for
						// example an Error. It is rethrown, which stops delivery to the remaining
						// listeners.
						global::java.lang.Exception exception = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
						if (exception == null)
						{
							throw;
						}
						// In both branches the loop moves on to the next listener.
						if (de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.GetExceptionHandler(this.Owner) != null)
						{
							de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.GetExceptionHandler(this.Owner).handleException(listener, method, args, exception);
						}
						else
						{
							de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.GetLog(this.Owner).warn(new global::java.lang.StringBuilder().append("Exception while invoking method ").append(method.getName()).append(" of event subscriber.").toString(), exception);
						}
					}
				}
			}

			// Every method called on the proxy ends here. The result is always null, so the events
			// interface is treated as one-way notifications.
			[Throws(new string[] { "java.lang.Throwable" })]
			public virtual object invoke(object proxy, global::java.lang.reflect.Method method, object[] args)
			{
				sendEvents(method, args);
				return null;
			}

			private static ikvm.@internal.CallerID GetCallerId()
			{
				if (callerId == null)
				{
					callerId = new de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.EventsInvocationHandler.HandlerCallerMarker();
				}
				return callerId;
			}

			// Points to the provider whose fields are read at each call.
			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport Owner;

			private static ikvm.@internal.CallerID callerId;

			internal sealed class HandlerCallerMarker : ikvm.@internal.CallerID
			{
				internal HandlerCallerMarker()
				{
				}
			}
		}

		private sealed class SupportCallerMarker : ikvm.@internal.CallerID
		{
			internal SupportCallerMarker()
			{
			}
		}

		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler;

		[Signature("Ljava/lang/Class<TEventsInterface;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::java.lang.Class eventsInterface;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private org.apache.commons.logging.Log log;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/Set<TEventsInterface;>;")]
		private global::java.util.Set listeners;

		// The proxy created in the constructor. Calling a method on it runs
		// EventsInvocationHandler.invoke.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("TEventsInterface;")]
		private object distributor;

		private static ikvm.@internal.CallerID callerId;
	}
}
