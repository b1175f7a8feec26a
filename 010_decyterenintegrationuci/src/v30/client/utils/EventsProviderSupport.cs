/*
 * Fans out calls on an events interface. A dynamic proxy of that interface, the distributor,
 * forwards every method call to each subscribed listener. Listeners sit in a CopyOnWriteArraySet,
 * so duplicates are dropped and subscribing or unsubscribing during a distribution does not
 * disturb it. When a listener throws an Exception, it goes to the optional exception handler, or
 * is logged as a warning, and the remaining listeners still receive the event. Every constructor
 * delegates to the three-argument one, which substitutes a log named after the interface when none
 * is given.
 */
namespace de.cyteren.integration.uci.v30.client.utils {
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "de.cyteren.com.rpc.common.events.EventsProvider"})]
    [global::IKVM.Attributes.SignatureAttribute("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/events/EventsProvider" +
    "<TEventsInterface;>;")]
    public class EventsProviderSupport : global::java.lang.Object, global::de.cyteren.com.rpc.common.events.EventsProvider {

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<TEventsInterface;>;Lorg/apache/commons/logging/Log;)V")]
        public EventsProviderSupport(global::java.lang.Class eventsInterface, global::org.apache.commons.logging.Log log)
        : this(eventsInterface, (global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler)null, log) {}

        [global::IKVM.Attributes.SignatureAttribute("()TEventsInterface;")]
        public virtual object getEventsDistributor() {
            return distributor;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/lang/Class<TEventsInterface;>;")]
        public virtual global::java.lang.Class getEventsInterface() {
            return eventsInterface;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(TEventsInterface;)V")]
        public virtual void subscribeEvents(object listener) {
            // Null is rejected with IllegalArgumentException; subscribing an equal listener twice
            // keeps one entry, so it is called once per event.
            global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
            listeners.add(listener);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool hasSubscribers() {
            // True when at least one listener is subscribed.
            return (listeners.isEmpty() ? 0 : 1) != 0;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(TEventsInterface;)V")]
        public virtual void unsubscribeEvents(object listener) {
            global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
            // Removing a listener that was never subscribed changes nothing.
            listeners.remove(listener);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<TEventsInterface;>;)V")]
        public EventsProviderSupport(global::java.lang.Class eventsInterface)
        : this(eventsInterface, (global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler)null, (global::org.apache.commons.logging.Log)null) {}

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTableAttribute((ushort)31)]
        internal static global::org.apache.commons.logging.Log accessLog(EventsProviderSupport provider) {
            return provider.log;
        }

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTableAttribute((ushort)31)]
        internal static global::java.util.Set accessListeners(EventsProviderSupport provider) {
            return provider.listeners;
        }

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTableAttribute((ushort)31)]
        internal static global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler accessExceptionHandler(EventsProviderSupport provider) {
            return provider.exceptionHandler;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderEx" +
        "ceptionHandler<TEventsInterface;>;Lorg/apache/commons/logging/Log;)V")]
        public EventsProviderSupport(global::java.lang.Class eventsInterface, global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler, global::org.apache.commons.logging.Log log) {
            // The set must exist before the proxy is created, because the handler reads it on
            // every distribution.
            listeners = new global::java.util.concurrent.CopyOnWriteArraySet();
            this.eventsInterface = eventsInterface;
            // createInvocationHandler is called before exceptionHandler and log are assigned, so
            // an override must not read them during construction. A class that is not an interface
            // makes construction fail with IllegalArgumentException.
            distributor = createProxy(eventsInterface, createInvocationHandler());
            this.exceptionHandler = exceptionHandler;
            if (log == null) {
                // A null log falls back to a log named after the events interface.
                this.log = global::org.apache.commons.logging.LogFactory.getLog(eventsInterface);
            } else {
                this.log = log;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual global::java.lang.reflect.InvocationHandler createInvocationHandler() {
            return new EventsProviderSupport.EventsInvocationHandler(this);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("<Interface:Ljava/lang/Object;>(Ljava/lang/Class<TInterface;>;Ljava/lang/reflect/Invocation" +
        "Handler;)TInterface;")]
        protected internal static object createProxy(global::java.lang.Class interfaceClass, global::java.lang.reflect.InvocationHandler invocationHandler) {
            global::org.apache.commons.lang.Validate.notNull(interfaceClass, "eventsInterface=null");
            // Proxies can only implement interfaces, so any other class is rejected with
            // IllegalArgumentException.
            global::org.apache.commons.lang.Validate.isTrue(interfaceClass.isInterface(), new global::java.lang.StringBuilder().append(interfaceClass.getName()).append(" is not an interface").toString());
            global::java.lang.ClassLoader classLoader = interfaceClass.getClassLoader(callerId());
            // A null loader means the interface came from the bootstrap loader, so the current
            // thread's context class loader is used instead.
            if (classLoader == null) {
                classLoader = global::java.lang.Thread.currentThread().getContextClassLoader();
            }
            return global::java.lang.reflect.Proxy.newProxyInstance(classLoader, new global::java.lang.Class[]{interfaceClass}, invocationHandler);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderEx" +
        "ceptionHandler<TEventsInterface;>;)V")]
        public EventsProviderSupport(global::java.lang.Class eventsInterface, global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler)
        : this(eventsInterface, exceptionHandler, (global::org.apache.commons.logging.Log)null) {}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void unsubscribeAll() {
            // Afterwards hasSubscribers() returns false until a listener subscribes again.
            listeners.clear();
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::ikvm.@internal.CallerID callerId() {
            if (callerIdCache == null) {
                callerIdCache = new EventsProviderSupport.CallerIdImpl();
            }
            return callerIdCache;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::ikvm.@internal.CallerID callerIdCache;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::org.apache.commons.logging.Log log;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Set<TEventsInterface;>;")]
        private global::java.util.Set listeners;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("TEventsInterface;")]
        private object distributor;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;")]
        private global::de.cyteren.com.rpc.common.events.EventsProviderExceptionHandler exceptionHandler;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<TEventsInterface;>;"
        )]
        private global::java.lang.Class eventsInterface;

        [global::IKVM.Attributes.InnerClassAttribute((string)null, global::IKVM.Attributes.Modifiers.Protected)]
        [global::IKVM.Attributes.ImplementsAttribute(new string[] {
            "java.lang.reflect.InvocationHandler"})]
        [global::IKVM.Attributes.SourceFileAttribute("EventsProviderSupport.java")]
        public class EventsInvocationHandler : global::java.lang.Object, global::java.lang.reflect.InvocationHandler {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.ThrowsAttribute(new string[] {
                "java.lang.Throwable"})]
            public virtual object invoke(object proxy, global::java.lang.reflect.Method method, object[] args) {
                sendEvents(method, args);
                return null;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected internal virtual void sendEvents(global::java.lang.reflect.Method method, object[] args) {
                // One trace entry per event, not per listener.
                EventsProviderSupport.accessLog(provider).trace(new global::java.lang.StringBuilder().append("Distributing event ").append(method.getName()).append(" to subscribers.").toString());
                // The CopyOnWriteArraySet iterator works on a snapshot, so listeners added or
                // removed by a listener take effect from the next event.
                global::java.util.Iterator iterator = EventsProviderSupport.accessListeners(provider).iterator();
                while (iterator.hasNext()) {
                    object listener = iterator.next();
                    try {
                        // Reflection wraps an exception thrown by the listener in
                        // InvocationTargetException, so that wrapper is what reaches the handler
                        // or log below.
                        method.invoke(listener, args, callerId());
                    } catch (global::System.Exception ex) {
                        // Throwables that are not java.lang.Exception are rethrown, which ends the
                        // loop and skips the remaining listeners.
                        global::java.lang.Exception cause = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                        if (cause == null) {
                            throw;
                        }
                        // The handler, when present, replaces the warning, and the loop goes on
                        // with the next listener either way.
                        if (EventsProviderSupport.accessExceptionHandler(provider) != null) {
                            EventsProviderSupport.accessExceptionHandler(provider).handleException(listener, method, args, cause);
                        } else {
                            EventsProviderSupport.accessLog(provider).warn(new global::java.lang.StringBuilder().append("Exception while invoking method ").append(method.getName()).append(" of event subscriber.").toString(), cause);
                        }
                    }
                }
            }

            [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
            internal EventsProviderSupport provider;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTableAttribute((ushort)178)]
            protected internal EventsInvocationHandler(EventsProviderSupport eps) {
                provider = eps;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            private static global::ikvm.@internal.CallerID callerId() {
                if (callerIdCache == null) {
                    callerIdCache = new EventsProviderSupport.EventsInvocationHandler.CallerIdImpl();
                }
                return callerIdCache;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            private static global::ikvm.@internal.CallerID callerIdCache;

            // The IKVM CallerID that identifies this nested class in its reflective method calls.
            internal sealed class CallerIdImpl : global::ikvm.@internal.CallerID {
                internal CallerIdImpl() {}
            }
        }

        // The IKVM CallerID that identifies this class when it asks for the interface's class
        // loader.
        private sealed class CallerIdImpl : global::ikvm.@internal.CallerID {
            internal CallerIdImpl() {}
        }
    }
}
