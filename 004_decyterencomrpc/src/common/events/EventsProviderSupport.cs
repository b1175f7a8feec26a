using System.Text;
using org.apache.commons.logging;
using de.cyteren.com.rpc;
using org.apache.commons.lang;
using java.lang.reflect;
using java.util;
using java.util.concurrent;
using java.lang;

namespace de.cyteren.com.rpc.common.events
{
    /// <summary>
    /// class that can be used for simple Java-objects to implement EventsProvider
    /// the class has the event proxy as instance variable
    /// the listener list is held in a java.util.Set
    /// </summary>
    public class EventsProviderSupport : java.lang.Object, EventsProvider
    {
        private Log log;
        /// <summary>
        /// holds the list of subscribers
        /// </summary>
        private Set /* <EventsInterface> */ listeners = new CopyOnWriteArraySet();
        /// <summary>
        /// proxy to the distributes that notifies all subscribers by calling the event proxy method
        /// </summary>
        private object /* EventsInterface */ distributor;
        /// <summary>
        /// When null, listener failures are logged as warnings instead.
        /// </summary>
        private EventsProviderExceptionHandler /* <EventsInterface> */ exceptionHandler = null;
        /// <summary>
        /// Class object of the event interface
        /// </summary>
        private Class /* <EventsInterface> */ eventsInterface = null;

        /// <param name="eventsInterface">interface of the events
        ///
        ///
        /// </param>
        public EventsProviderSupport(Class /* <EventsInterface> */ eventsInterface)
            :
            this(eventsInterface, null, null)
        {
        }

        public virtual object /* EventsInterface */ getEventsDistributor()
        {
            return distributor;
        }

        /// <param name="eventsInterface">interface of the events
        ///
        /// </param>
        /// <param name="exceptionHandler">optional exception handler, typically called when an exception occurred
        /// while sending an event.
        /// </param>
        /// <param name="log">optional log for trace and debug messages
        ///
        /// </param>
        public EventsProviderSupport(Class /* <EventsInterface> */ eventsInterface, EventsProviderExceptionHandler /* <EventsInterface> */ exceptionHandler, Log log)
        {
            this.eventsInterface = eventsInterface;
            // createProxy rejects a null or non-interface class, so the constructor fails before
            // exceptionHandler and log are assigned.
            this.distributor = createProxy(eventsInterface, createInvocationHandler());
            this.exceptionHandler = exceptionHandler;
            if (log == null)
            {
                // Without a given log, messages are logged under the name of the events interface.
                this.log = LogFactory.getLog(eventsInterface);
            }
            else
            {
                this.log = log;
            }
        }

        /// <summary>
        /// create InvocationHandler for EventsProxy
        /// </summary>
        /// <returns>
        /// java.lang.reflect.InvocationHandler
        /// </returns>
        protected internal virtual InvocationHandler createInvocationHandler()
        {
            // Overridable so subclasses can change how calls on the distributor are dispatched.
            return new EventsInvocationHandler(this);
        }

        /// <summary>
        /// Handles every method call on the distributor by sending it to all current listeners.
        /// </summary>
        public class EventsInvocationHandler : java.lang.Object, InvocationHandler
        {

            /// <summary>
            /// Event send implementation
            /// </summary>
            protected internal virtual void sendEvents(java.lang.reflect.Method method, object[] args)
            {
                eps.log.trace(new java.lang.StringBuilder().append("Distributing event ").append(method.getName()).append(" to subscribers.").toString());
                // The iterator works on a snapshot, so listeners added during this loop miss this
                // event and removed ones still get it.
                java.util.Iterator iterator = eps.listeners.iterator();
                // there might be any number of subscribers
                while (iterator.hasNext())
                {
                    object listener = iterator.next();
                    // A failing listener never stops delivery to the remaining listeners.
                    try
                    {
                        // Reflection wraps an exception thrown by the listener in
                        // InvocationTargetException, which is what reaches the handler or log.
                        method.invoke(listener, args);
                    }
                    catch (java.lang.Exception exception)
                    {
                        if (eps.exceptionHandler != null)
                        {
                            eps.exceptionHandler.handleException(listener, method, args, exception);
                        }
                        else
                        {
                            eps.log.warn(new java.lang.StringBuilder().append("Exception while invoking method ").append(method.getName()).append(" of event subscriber.").toString(), exception);
                        }
                    }
                }
            }

            /// <summary>
            /// pointer to the events provider
            /// </summary>
            internal EventsProviderSupport eps;

            /// <param name="eps">EventsProviderSupport
            ///
            /// </param>
            protected internal EventsInvocationHandler(EventsProviderSupport eps)
            {
                this.eps = eps;
            }

            public virtual object invoke(object proxy, java.lang.reflect.Method method, object[] args)
            {
                sendEvents(method, args);
                // Every call on the distributor returns null, whatever the listeners return.
                return null;
            }
        }

        /// <summary>
        /// create a Java proxy. This proxy can be used as EventsProvider by attaching a
        /// proper InvocationHandler or ProxyHandler, which delegates all method calls to subscribers
        /// </summary>
        /* <Interface> */
        protected internal static object createProxy(Class /* <Interface> */ interfaceClass, InvocationHandler invocationHandler)
        {
            Validate.notNull(interfaceClass, "eventsInterface=null");
            Validate.isTrue(interfaceClass.isInterface(), interfaceClass.getName() + " is not an interface");
            ClassLoader classLoader = interfaceClass.getClassLoader();
            // Classes loaded by the bootstrap loader report a null class loader, so the thread's
            // context class loader is used instead.
            if (classLoader == null)
            {
                classLoader = Thread.currentThread().getContextClassLoader();
            }
            // The proxy implements only the events interface and routes every call to
            // invocationHandler.
            return Proxy.newProxyInstance(classLoader, new Class[] { interfaceClass }, invocationHandler);
        }

        /// <summary>
        /// @see EventsProviderSupport(Class, EventsProviderExceptionHandler, Log)
        /// @param eventsInterface
        /// @param log
        /// </summary>
        public EventsProviderSupport(Class /* <EventsInterface> */ eventsInterface, Log log)
            :
            this(eventsInterface, null, log)
        {
        }

        /// <summary>
        /// @see EventsProviderSupport(Class, EventsProviderExceptionHandler, Log)
        /// @param eventsInterface
        /// @param exceptionHandler
        /// </summary>
        public EventsProviderSupport(Class /* <EventsInterface> */ eventsInterface, EventsProviderExceptionHandler /* <EventsInterface> */ exceptionHandler)
            :
            this(eventsInterface, exceptionHandler, null)
        {
        }

        /// <summary>
        /// unsubscribe all subscribers
        /// </summary>
        public virtual void unsubscribeAll()
        {
            // Listeners receive nothing sent after this call; the distributor stays usable.
            listeners.clear();
        }

        /// <summary>
        /// returns whether subscribers are subscripted or not
        /// </summary>
        public virtual bool hasSubscribers()
        {
            return !listeners.isEmpty();
        }

        public virtual Class /*<EventsInterface> */ getEventsInterface()
        {
            return eventsInterface;
        }

        public virtual void subscribeEvents(object /* EventsInterface */ listener)
        {
            Validate.notNull(listener, "listener=null");
            // Adding a listener already present has no effect.
            listeners.add(listener);
        }

        public virtual void unsubscribeEvents(object /* EventsInterface */ listener)
        {
            Validate.notNull(listener, "listener=null");
            // Removing a listener that was never added has no effect.
            listeners.remove(listener);
        }
    }
}
