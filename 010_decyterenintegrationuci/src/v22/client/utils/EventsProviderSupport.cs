/*
 * Fans calls on an events interface out to a set of subscribed listeners. The constructor builds a
 * dynamic proxy implementing that interface, and getEventsDistributor returns it. Calling an
 * interface method on the proxy invokes the same method with the same arguments on each current
 * listener. Listeners are kept in a CopyOnWriteArraySet, so a listener added twice is stored once,
 * and changes made during delivery don't disturb the delivery in progress. A failing listener does
 * not stop delivery to the rest: its exception goes to the optional exception handler, or is
 * logged as a warning when there is none.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.utils
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.com.rpc.common.events.EventsProvider"
	})]
	[global::IKVM.Attributes.Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/events/EventsProvider<TEventsInterface;>;")]
	public class EventsProviderSupport : global::java.lang.Object, global::de.cyteren.com.rpc.common.events.EventsProvider
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::org.apache.commons.logging.Log log;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Set<TEventsInterface;>;")]
		private global::java.util.Set listeners;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("TEventsInterface;")]
		private object distributor;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;")]
		private global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<TEventsInterface;>;")]
		private global::java.lang.Class eventsInterface;
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID callerID;
		// Uses the given log with no exception handler.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<TEventsInterface;>;Lorg/apache/commons/logging/Log;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface, global::org.apache.commons.logging.Log log)
			: this(eventsInterface, null, log)
		{
		}
		
		[global::IKVM.Attributes.Signature("()TEventsInterface;")]
		public virtual object getEventsDistributor()
		{
			return distributor;
		}

		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<TEventsInterface;>;")]
		public virtual global::java.lang.Class getEventsInterface()
		{
			return eventsInterface;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TEventsInterface;)V")]
		public virtual void subscribeEvents(object listener)
		{
			// A null listener is rejected with IllegalArgumentException; adding one already
			// present has no effect.
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			listeners.add(listener);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool hasSubscribers()
		{
			return !listeners.isEmpty();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TEventsInterface;)V")]
		public virtual void unsubscribeEvents(object listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			// Removing a listener that was never subscribed does nothing.
			listeners.remove(listener);
		}

		// No exception handler; the logger is derived from the events interface.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<TEventsInterface;>;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface)
			: this(eventsInterface, null, null)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;Lorg/apache/commons/logging/Log;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface, global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler, global::org.apache.commons.logging.Log log)
		{
			// The set must exist before the proxy is built, since the handler reads it on every
			// event. createInvocationHandler is virtual and runs inside this constructor, so an
			// override runs before exceptionHandler and log are assigned.
			listeners = new global::java.util.concurrent.CopyOnWriteArraySet();
			this.eventsInterface = eventsInterface;
			// Fails with IllegalArgumentException if eventsInterface is null or not an interface.
			distributor = createProxy(eventsInterface, createInvocationHandler());
			this.exceptionHandler = exceptionHandler;
			if (log == null)
			{
				// Without a given log, the logger is named after the events interface.
				this.log = global::org.apache.commons.logging.LogFactory.getLog(eventsInterface);
				return;
			}
			this.log = log;
		}

		
		// Override point for subclasses that need a different dispatch; the handler returned here
		// backs the distributor proxy.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual global::java.lang.reflect.InvocationHandler createInvocationHandler()
		{
			return new global::de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.EventsInvocationHandler(this);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("<Interface:Ljava/lang/Object;>(Ljava/lang/Class<TInterface;>;Ljava/lang/reflect/InvocationHandler;)TInterface;")]
		protected internal static object createProxy(global::java.lang.Class interfaceClass, global::java.lang.reflect.InvocationHandler invocationHandler)
		{
			global::org.apache.commons.lang.Validate.notNull(interfaceClass, "eventsInterface=null");
			global::org.apache.commons.lang.Validate.isTrue(interfaceClass.isInterface(), interfaceClass.getName() + " is not an interface");
			// Falls back to the thread's context class loader when the interface reports no loader
			// of its own.
			global::java.lang.ClassLoader classLoader = interfaceClass.getClassLoader(getCallerID());
			if (classLoader == null)
			{
				classLoader = global::java.lang.Thread.currentThread().getContextClassLoader();
			}
			// Per java.lang.reflect.Proxy, equals, hashCode and toString calls on the proxy also
			// reach the handler, and so are sent to the listeners too.
			return global::java.lang.reflect.Proxy.newProxyInstance(classLoader, new global::java.lang.Class[]
			{
				interfaceClass
			}, invocationHandler);
		}

		// Uses the given exception handler; the logger is derived from the events interface.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;)V")]
		public EventsProviderSupport(global::java.lang.Class eventsInterface, global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler)
			: this(eventsInterface, exceptionHandler, null)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void unsubscribeAll()
		{
			listeners.clear();
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID getCallerID()
		{
			if (callerID == null)
			{
				callerID = new global::de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.CallerIDImpl();
			}
			return callerID;
		}

		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		[global::IKVM.Attributes.Implements(new string[]
		{
			"java.lang.reflect.InvocationHandler"
		})]
		[global::IKVM.Attributes.SourceFile("EventsProviderSupport.java")]
		public class EventsInvocationHandler : global::java.lang.Object, global::java.lang.reflect.InvocationHandler
		{
			// Back-reference read at each event, so listener, log and handler changes apply to the
			// next call.
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
			internal global::de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport eventsProviderSupport;
			[global::System.Runtime.CompilerServices.SpecialName]
			private static global::ikvm.@internal.CallerID callerID;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			protected internal virtual void sendEvents(global::java.lang.reflect.Method method, object[] args)
			{
				eventsProviderSupport.log.trace("Distributing event " + method.getName() + " to subscribers.");
				// The copy-on-write iterator walks a snapshot, so listeners added or removed
				// during the loop are only seen on the next event.
				global::java.util.Iterator iterator = eventsProviderSupport.listeners.iterator();
				while (iterator.hasNext())
				{
					object listener = iterator.next();
					try
					{
						// Arguments are passed as the proxy received them. A listener's own
						// exception reaches the catch below wrapped in an
						// InvocationTargetException by Method.invoke.
						method.invoke(listener, args, getCallerID());
					}
					catch (global::System.Exception e)
					{
						global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
						if (exception == null)
						{
							// Throwables that are not Exceptions, such as Errors, escape and end
							// delivery to the remaining listeners.
							throw;
						}
						if (eventsProviderSupport.exceptionHandler != null)
						{
							// The handler receives the exception as caught, so a listener's
							// failure arrives wrapped, with the listener's exception as its cause.
							eventsProviderSupport.exceptionHandler.handleException(listener, method, args, exception);
						}
						else
						{
							eventsProviderSupport.log.warn("Exception while invoking method " + method.getName() + " of event subscriber.", exception);
						}
					}
				}
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			protected internal EventsInvocationHandler(global::de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport eps)
			{
				eventsProviderSupport = eps;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.Throws(new string[]
			{
				"java.lang.Throwable"
			})]
			public virtual object invoke(object proxy, global::java.lang.reflect.Method method, object[] args)
			{
				// Whatever the listeners return is discarded; the proxy call always returns null.
				sendEvents(method, args);
				return null;
			}

			[global::System.Runtime.CompilerServices.SpecialName]
			private static global::ikvm.@internal.CallerID getCallerID()
			{
				if (callerID == null)
				{
					callerID = new global::de.cyteren.integration.uci.v22.client.utils.EventsProviderSupport.EventsInvocationHandler.CallerIDImpl();
				}
				return callerID;
			}

			internal sealed class CallerIDImpl : global::ikvm.@internal.CallerID
			{
				internal CallerIDImpl()
				{
				}

			}

		}

		private sealed class CallerIDImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIDImpl()
			{
			}

		}

	}

}
