/*
 * Builds client-side proxies and agents for remote interfaces, and tracks the requests they send
 * so callers can wait until none are pending. Every public create method first settles on a server
 * transport token. That token can be passed in directly, converted from an auth token by a
 * converter registered for the token's exact class, or taken from the default auth or transport
 * token. The private createRpcProxy then wraps a new RpcRequestCaller, with a fresh processor
 * factory and the one shared event listener, in a dynamic proxy. The currentRequests set is
 * guarded by its own monitor, and adds, removes and waits all coordinate through that lock.
 */
namespace de.cyteren.com.rpc.client {
/// <summary>
/// Abstract base for RPC clients. A subclass must supply createOutgoingRequestProcessor and may
/// override createDefaultServerTransportToken. All other behaviour, including token resolution,
/// converter and interceptor registries and pending-request tracking, lives here.
/// </summary>
[IKVM.Attributes.SignatureAttribute(@"<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/client/RpcClient<TTransportToken;>;")]
[IKVM.Attributes.ImplementsAttribute(new string[] { "de.cyteren.com.rpc.client.RpcClient" })]
public abstract class RpcClientBase : global::java.lang.Object, RpcClient {
    
    // Created once in the constructor and exposed unchanged through getAsynchronousExecutor.
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
    private AsynchronousExecutor asynchronousExecutor;
    
    // Maps an auth token class to the converter that turns tokens of exactly that class into
    // transport tokens. There is at most one converter per class, because a later registration
    // replaces an earlier one.
    [IKVM.Attributes.SignatureAttribute(@"Ljava/util/Map<Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;>;")]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
    private global::java.util.Map _converter;
    
    // Ordered interceptor list with the most recently added interceptor first. It holds no
    // duplicates by equals, as enforced in addRpcRequestInterceptor.
    [IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestIntercept" +
        "or<-TTransportToken;>;>;")]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
    private global::java.util.List requestInterceptors;
    
    // Created lazily by getDefaultServerTransportToken when it is still null, or replaced directly
    // through the setter.
    [IKVM.Attributes.SignatureAttribute("TTransportToken;")]
    private de.cyteren.com.rpc.common.RpcTransportToken defaultServerTransportToken;
    
    // When non-null, the no-token createRpcProxy and createRpcAgent overloads use this ahead of
    // the default transport token.
    private de.cyteren.com.rpc.common.authentication.RpcAuthToken defaultServerAuthToken;
    
    // Starts null and is only set through setExceptionConverter.
    [IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
    private RpcExceptionConverter exceptionConverter;
    
    // Requests currently in flight. Every access locks this set's monitor, and that same monitor
    // carries the wait/notify signalling between removeRequest and waitForPendingRequests.
    [IKVM.Attributes.SignatureAttribute("Ljava/util/Set<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
    private global::java.util.Set currentRequests;

    // A single listener, built in the constructor around this client and subscribed to every
    // RpcRequestCaller this client creates.
    [IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportT" +
        "oken;>;")]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
    private RpcRequestCaller.OutgoingRequestEventListener requestCallerEventListener;
    
    // Created on first use by getCallerId and passed to the class loader lookup and the agent
    // instantiation.
    [System.Runtime.CompilerServices.SpecialName]
    private static global::ikvm.@internal.CallerID callerId;
    
    // Implemented by subclasses to supply the processor that handles outgoing requests.
    [IKVM.Attributes.SignatureAttribute("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<TTransportToken;>;")]
    protected internal abstract OutgoingRequestProcessor createOutgoingRequestProcessor();
    
    // Returns the live list, not a copy, so callers that modify it change which interceptors this
    // client holds.
    [IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestIntercept" +
        "or<-TTransportToken;>;>;")]
    public virtual global::java.util.List getRequestInterceptors() {
        return this.requestInterceptors;
    }
    
    [IKVM.Attributes.SignatureAttribute("()Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
    public virtual RpcExceptionConverter getExceptionConverter() {
        return this.exceptionConverter;
    }

    // Static entry point that lets other types reach the private addRequest on a given client. A
    // null client fails with a null dereference.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(42)]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
    internal static void accessAddRequest(RpcClientBase client, OutgoingRequest request) {
        client.addRequest(request);
    }

    // Static entry point that lets other types reach the private removeRequest on a given client.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
    [IKVM.Attributes.LineNumberTable(42)]
    internal static void accessRemoveRequest(RpcClientBase client, OutgoingRequest request) {
        client.removeRequest(request);
    }

    // Drops a finished request from the pending set. When the set is left empty, it wakes every
    // thread blocked in waitForPendingRequests.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
    [IKVM.Attributes.LineNumberTable(new byte[] {161, 76, 141, 109, 141, 139, 111})]
    private void removeRequest(OutgoingRequest request) {
        global::java.util.Set localSet;
        // The set itself is the lock, because notifyAll below requires holding the monitor of the
        // object being notified.
        global::System.Threading.Monitor.Enter((object)(localSet = this.currentRequests));
        try {
            this.currentRequests.remove((object)request);
            // This also fires when the request was never in the set, as long as the set is now
            // empty; waiters then simply find zero requests.
            if (this.currentRequests.size() == 0) {
                global::java.lang.Object.instancehelper_notifyAll(this.currentRequests);
            }
        } finally {
            global::System.Threading.Monitor.Exit((object)localSet);
        }
    }

    // Records a request as in flight under the set's lock. Because this is a HashSet, adding an
    // equal request twice keeps one entry, and a single removeRequest clears it.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {161, 68, 141, 109, 111})]
    [IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
    private void addRequest(OutgoingRequest request) {
        global::java.util.Set localSet;
        global::System.Threading.Monitor.Enter((object)(localSet = this.currentRequests));
        try {
            this.currentRequests.add((object)request);
        } finally {
            global::System.Threading.Monitor.Exit((object)localSet);
        }
    }

    // Hook for lazily creating the default transport token. The base version returns null, so
    // without an override or the setter, the no-token create methods end with error code -6.
    [IKVM.Attributes.SignatureAttribute("()TTransportToken;")]
    [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
    protected internal virtual de.cyteren.com.rpc.common.RpcTransportToken createDefaultServerTransportToken() {
        return null;
    }
    
    // Builds a new factory on every call, so each proxy created by createRpcProxy gets its own
    // factory instance bound to this client.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessorFactory<TTransportToken;>;")]
    [IKVM.Attributes.LineNumberTable(225)]
    private OutgoingRequestProcessorFactory getRequestProcessorFactory() {
        return new RpcClientBaseProcessorFactory(this);
    }
    
    // Shared core of all proxy and agent creation. serviceName is null when called from the public
    // createRpcProxy overloads, and is whatever createRpcAgent received otherwise.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute(@"<RpcInterface:Ljava/lang/Object;>(Ljava/lang/String;Ljava/lang/Class<TRpcInterface;>;TTransportToken;)TRpcInterface;")]
    [IKVM.Attributes.LineNumberTable(new byte[] {160, 81, 136, 255, 11, 69, 108, 131, 171, 181, 140, 191, 13, 130})]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
    private object createRpcProxy(string serviceName, global::java.lang.Class rpcInterface, de.cyteren.com.rpc.common.RpcTransportToken serverTransportToken) {
        // Dynamic proxies can only implement interfaces. This check sits outside the try, so the
        // IllegalArgumentException reaches the caller unwrapped rather than as an RpcException.
        if (!rpcInterface.isInterface()) {
            string str = new global::java.lang.StringBuilder().append(rpcInterface.getName()).append(" is not an interface!").toString();
            throw new global::java.lang.IllegalArgumentException(str);
        }
        try {
            global::java.lang.ClassLoader localClassLoader = rpcInterface.getClassLoader(RpcClientBase.getCallerId());
            // A null loader, as returned for classes on the bootstrap path, is replaced by the
            // current thread's context loader so the proxy can still be defined.
            if (localClassLoader == null) {
                localClassLoader = global::java.lang.Thread.currentThread().getContextClassLoader();
            }
            RpcRequestCaller.cg();
            // Every proxy gets its own handler holding this client, the service name, the resolved
            // token, a fresh processor factory and the interface.
            RpcRequestCaller handler = new RpcRequestCaller(this, serviceName, serverTransportToken, this.getRequestProcessorFactory(), rpcInterface);
            // Every handler subscribes the same listener instance, so events from all proxies made
            // by this client reach one place.
            handler.subscribeEvents(requestCallerEventListener);
            return global::java.lang.reflect.Proxy.newProxyInstance(localClassLoader, new global::java.lang.Class[]{rpcInterface}, (global::java.lang.reflect.InvocationHandler)handler);
        } catch (global::System.Exception ex) {
            var mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (mapped == null) {
                throw;
            }
            int num = -1;
            string str2 = new global::java.lang.StringBuilder().append("Could not create proxy Instance for interface ").append(rpcInterface.getName()).toString();
            throw new RpcException(num, str2, (global::System.Exception)mapped);
        }
    }

    // Turns an auth token into a transport token by looking up the converter registered for the
    // token's exact runtime class. The failure codes are -3 when no converter is found, -4 when
    // the converter throws, and -5 when it returns null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {160, 231, 151, 195, 255, 0, 70, 226, 60, 129, 243, 70, 223, 18, 131, 210})]
    [IKVM.Attributes.SignatureAttribute(@"<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(TAuthToke" +
        "n;)TTransportToken;")]
    [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
    private de.cyteren.com.rpc.common.RpcTransportToken convertAuthToken(de.cyteren.com.rpc.common.authentication.RpcAuthToken serverAuthToken) {
        // The lookup uses getClass, so a subclass of a registered type finds no converter. For
        // example, a converter registered for A does not match a token of class B extends A. A
        // null token would fail here, which is why the public callers validate first.
        de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter converter = (de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter)(object)this._converter.get((object)global::java.lang.Object.instancehelper_getClass((global::java.lang.Object)serverAuthToken));
        if (converter == null) {
            int num = -3;
            string message = new global::java.lang.StringBuilder().append("Auth token converter not registered for the server auth token type ").append(global::java.lang.Object.instancehelper_getClass((global::java.lang.Object)serverAuthToken).getCanonicalName()).toString();
            throw new RpcException(num, message);
        }
        de.cyteren.com.rpc.common.RpcTransportToken localRpcTransportToken;
        try {
            // Any Java exception thrown by the converter is wrapped with code -4. An exception
            // that is not mapped to a Java exception escapes as is.
            localRpcTransportToken = (de.cyteren.com.rpc.common.RpcTransportToken)converter.convert((de.cyteren.com.rpc.common.authentication.RpcAuthToken)serverAuthToken);
        } catch (global::System.Exception ex) {
            var mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (mapped == null) {
                throw;
            }
            int num2 = -4;
            string message2 = "The registered auth token converter threw an exception during execution.";
            throw new RpcException(num2, message2, (global::System.Exception)mapped);
        }
        // A converter that returns null is treated as a failure and never yields a null transport
        // token.
        if (localRpcTransportToken == null) {
            int num3 = -5;
            string message3 = "The registered auth token converter did not convert the server auth token.";
            throw new RpcException(num3, message3);
        } else {
            return localRpcTransportToken;
        }
    }
    
    // Public entry for an explicit transport token. It rejects null arguments, then delegates with
    // no service name.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute(@"<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TTransportToken;)TRpcInterface;")]
    [IKVM.Attributes.LineNumberTable(new byte[] {160, 128, 107, 139})]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
    public virtual object createRpcProxy(global::java.lang.Class rpcInterface, de.cyteren.com.rpc.common.RpcTransportToken serverTransportToken) {
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)rpcInterface, "rpcInterface=null");
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)serverTransportToken, "serverTransportToken=null");
        return this.createRpcProxy((string)null, rpcInterface, serverTransportToken);
    }

    // Converts the auth token with the registered converter and hands the result to the
    // transport-token overload. That overload checks for null again, but convertAuthToken never
    // returns null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {160, 142, 107, 139, 136})]
    [IKVM.Attributes.SignatureAttribute(@"<RpcInterface:Ljava/lang/Object;AuthToken::Lde/cyteren/com/rpc/common/authentica" +
        "tion/RpcAuthToken;>(Ljava/lang/Class<TRpcInterface;>;TAuthToken;)TRpcInterface;")]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
    public virtual object createRpcProxy(global::java.lang.Class rpcInterface, de.cyteren.com.rpc.common.authentication.RpcAuthToken serverAuthToken) {
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)rpcInterface, "rpcInterface=null");
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)serverAuthToken, "serverAuthToken=null");
        de.cyteren.com.rpc.common.RpcTransportToken localRpcTransportToken = this.convertAuthToken(serverAuthToken);
        return this.createRpcProxy(rpcInterface, localRpcTransportToken);
    }
    
    // Creates the default transport token lazily, checking once before taking the lock on this and
    // again after. This stops concurrent first callers from each calling
    // createDefaultServerTransportToken.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {65, 136, 136, 136, 140, 143})]
    [IKVM.Attributes.SignatureAttribute("()TTransportToken;")]
    [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
    public virtual de.cyteren.com.rpc.common.RpcTransportToken getDefaultServerTransportToken() {
        if (this.defaultServerTransportToken == null) {
            global::System.Threading.Monitor.Enter((object)this);
            try {
                // If the hook returns null, the field stays null, so the hook runs again on the
                // next call instead of caching the absence.
                if (this.defaultServerTransportToken == null) {
                    this.defaultServerTransportToken = (de.cyteren.com.rpc.common.RpcTransportToken)this.createDefaultServerTransportToken();
                }
            } finally {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        return this.defaultServerTransportToken;
    }

    // Instantiates agentClass through its no-argument constructor, builds a proxy for the type the
    // agent reports, and injects that proxy into the agent. serviceName is not validated and may
    // be null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {160, 181, 107, 235, 69, 255, 9, 69, 226, 61, 129, 179, 143, 135})]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
    [IKVM.Attributes.SignatureAttribute(@"<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInt" +
        "erface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;TTransportToken;)TX;")]
    public virtual de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string serviceName, global::java.lang.Class agentClass, de.cyteren.com.rpc.common.RpcTransportToken serverTransportToken) {
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)agentClass, "agent must not be null");
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)serverTransportToken, "serverTransportToken=null");
        de.cyteren.com.rpc.services.RpcAgent agent;
        try {
            // Any Java exception thrown while instantiating, such as a missing no-argument
            // constructor or an access failure, is reported as RpcException code -7.
            agent = (de.cyteren.com.rpc.services.RpcAgent)agentClass.newInstance(RpcClientBase.getCallerId());
        } catch (global::System.Exception ex) {
            var mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (mapped == null) {
                throw;
            }
            int num = -7;
            string str = "Cannot instanciate agent";
            throw new RpcException(num, str, (global::System.Exception)mapped);
        }
        // The proxy type comes from the new agent instance. If that type is not an interface,
        // createRpcProxy throws IllegalArgumentException, and the half-built agent is discarded.
        object proxy = this.createRpcProxy(serviceName, agent.getProxyType(), serverTransportToken);
        // The agent is returned only after its proxy is set, so callers never receive an agent
        // without one.
        agent.setProxy(proxy);
        return agent;
    }

    // Converts the auth token first, so converter errors (-3, -4, -5) surface before the agent
    // class is ever instantiated.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {160, 218, 107, 139, 136})]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
    [IKVM.Attributes.SignatureAttribute(@"<RpcInterface:Ljava/lang/Object;Agent::Lde/cyteren/com/rpc/services/RpcAgent<T" +
        "RpcInterface;>;AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthTok" +
        "en;>(Ljava/lang/String;Ljava/lang/Class<TAgent;>;TAuthToken;)TAgent;")]
    public virtual de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string serviceName, global::java.lang.Class agentClass, de.cyteren.com.rpc.common.authentication.RpcAuthToken serverAuthToken) {
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)agentClass, "agentClass=null");
        org.apache.commons.lang.Validate.notNull((global::java.lang.Object)serverAuthToken, "serverAuthToken=null");
        de.cyteren.com.rpc.common.RpcTransportToken localRpcTransportToken = this.convertAuthToken(serverAuthToken);
        return this.createRpcAgent(serviceName, agentClass, localRpcTransportToken);
    }
    
    // Starts with no converters, no interceptors, no pending requests and no default tokens. The
    // listener is built around this instance here, before any proxy can subscribe it.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {159, 184, 136, 139, 139, 139, 135, 199, 139})]
    public RpcClientBase() : 
            base() {
        this.asynchronousExecutor = new AsynchronousExecutor();
        this._converter = (global::java.util.Map)new global::java.util.HashMap();
        this.requestInterceptors = (global::java.util.List)new global::java.util.ArrayList();
        this.defaultServerTransportToken = null;
        this.defaultServerAuthToken = null;
        this.currentRequests = (global::java.util.Set)new global::java.util.HashSet();
        this.requestCallerEventListener = (RpcRequestCaller.OutgoingRequestEventListener)new RpcClientBasePendingRequestsListener(this);
    }
    
    // Sets the token without taking the lock used by the getter. Passing null makes the next
    // getter call ask createDefaultServerTransportToken again.
    [IKVM.Attributes.SignatureAttribute("(TTransportToken;)V")]
    public virtual void setDefaultServerTransportToken(de.cyteren.com.rpc.common.RpcTransportToken defaultServerTransportToken) {
        this.defaultServerTransportToken = defaultServerTransportToken;
    }

    public virtual de.cyteren.com.rpc.common.authentication.RpcAuthToken getDefaultServerAuthToken() {
        return this.defaultServerAuthToken;
    }

    public virtual void setDefaultServerAuthToken(de.cyteren.com.rpc.common.authentication.RpcAuthToken defaultServerAuthToken) {
        this.defaultServerAuthToken = defaultServerAuthToken;
    }

    // Registers the converter under the type its getAuthType reports. An existing converter for
    // that type is replaced.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute(@"<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren" +
        "/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken" +
        ";>;)V")]
    [IKVM.Attributes.LineNumberTable(new byte[] {107, 115})]
    public virtual void registerAuthTokenConverter(de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter converter) {
        this._converter.put((object)converter.getAuthType(), (object)converter);
    }

    // Removes whatever converter is registered for the given converter's auth type, even if a
    // different converter instance was registered for it.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute(@"<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren" +
        "/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken" +
        ";>;)V")]
    [IKVM.Attributes.LineNumberTable(new byte[] {115, 114})]
    public virtual void unregisterAuthTokenConverter(de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter converter) {
        this._converter.remove((object)converter.getAuthType());
    }
    
    // Uses the defaults in a fixed order. For example, with both defaults set, the auth token wins
    // and the transport token is never consulted.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
    [IKVM.Attributes.SignatureAttribute(@"<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;)TRpcInterface;")]
    [IKVM.Attributes.LineNumberTable(new byte[] {160, 156, 136, 176, 103, 131, 171})]
    public virtual object createRpcProxy(global::java.lang.Class rpcInterface) {
        if (this.defaultServerAuthToken != null) {
            return this.createRpcProxy(rpcInterface, this.defaultServerAuthToken);
        }
        // Reached only when no default auth token is set. This may trigger lazy creation through
        // createDefaultServerTransportToken.
        de.cyteren.com.rpc.common.RpcTransportToken localRpcTransportToken = (de.cyteren.com.rpc.common.RpcTransportToken)this.getDefaultServerTransportToken();
        if (localRpcTransportToken != null) {
            return this.createRpcProxy(rpcInterface, localRpcTransportToken);
        }
        // Code -6 means neither a default auth token nor a default transport token could be
        // obtained.
        int num = -6;
        string str = "No defaultServerAuthToken or no defaultServerTransportToken have been set.";
        throw new RpcException(num, str);
    }
    
    // Follows the same precedence as createRpcProxy(Class). The default auth token goes through
    // conversion, otherwise the default transport token is used, and -6 is thrown when neither is
    // available.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute(@"<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInt" +
        "erface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;)TX;")]
    [IKVM.Attributes.LineNumberTable(new byte[] {161, 11, 136, 177, 103, 131, 172})]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "de.cyteren.com.rpc.RpcException" })]
    public virtual de.cyteren.com.rpc.services.RpcAgent createRpcAgent(string serviceName, global::java.lang.Class agentClass) {
        if (this.defaultServerAuthToken != null) {
            return this.createRpcAgent(serviceName, agentClass, this.defaultServerAuthToken);
        }
        de.cyteren.com.rpc.common.RpcTransportToken localRpcTransportToken = (de.cyteren.com.rpc.common.RpcTransportToken)this.getDefaultServerTransportToken();
        if (localRpcTransportToken != null) {
            return this.createRpcAgent(serviceName, agentClass, localRpcTransportToken);
        }
        int num = -6;
        string str = "No defaultServerAuthToken or no defaultServerTransportToken have been set.";
        throw new RpcException(num, str);
    }

    // Inserts at the front, so the newest interceptor comes first in the list. For example, adding
    // A then B gives [B, A], and adding A again leaves the list unchanged. This check-then-insert
    // is not synchronized.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToke" +
        "n;>;)V")]
    [IKVM.Attributes.LineNumberTable(new byte[] {161, 31, 142, 141})]
    public virtual void addRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor) {
        if (!this.requestInterceptors.contains((object)interceptor)) {
            this.requestInterceptors.add(0, (object)interceptor);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToke" +
        "n;>;)V")]
    [IKVM.Attributes.LineNumberTable(new byte[] {161, 42, 109})]
    public virtual void removeRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor) {
        // Removes the first entry equal to the argument. Removing an interceptor that is not
        // present leaves the list unchanged.
        this.requestInterceptors.remove((object)interceptor);
    }
    
    // Null is accepted and simply clears the converter.
    [IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;)V")]
    public virtual void setExceptionConverter(RpcExceptionConverter exceptionConverter) {
        this.exceptionConverter = exceptionConverter;
    }
    
    // Blocks until the pending set is empty. It returns at once if nothing is pending, and throws
    // InterruptedException if the waiting thread is interrupted.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {161, 91, 141, 142, 141, 111})]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.InterruptedException" })]
    public virtual void waitForPendingRequests() {
        global::java.util.Set localSet;
        global::System.Threading.Monitor.Enter((object)(localSet = this.currentRequests));
        try {
            // The loop re-checks the size after every wake-up, so a notify that arrives while
            // requests remain just sends the thread back to waiting.
            while (this.currentRequests.size() > 0) {
                global::java.lang.Object.instancehelper_wait(this.currentRequests);
            }
        } finally {
            global::System.Threading.Monitor.Exit((object)localSet);
        }
    }
    
    // Waits at most once: it returns after the first notify or once millis elapse, whichever comes
    // first. Requests may therefore still be pending on return, and callers needing certainty
    // should check again.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] {161, 105, 141, 142, 140, 111})]
    [global::IKVM.Attributes.Throws(new string[] { "java.lang.InterruptedException" })]
    public virtual void waitForPendingRequests(long millis) {
        global::java.util.Set localSet;
        global::System.Threading.Monitor.Enter((object)(localSet = this.currentRequests));
        try {
            // When nothing is pending, it returns immediately without waiting. Under
            // java.lang.Object.wait semantics, a millis of 0 waits until notified, and a negative
            // value throws IllegalArgumentException.
            if (this.currentRequests.size() > 0) {
                global::java.lang.Object.instancehelper_wait(this.currentRequests, (long)millis);
            }
        } finally {
            global::System.Threading.Monitor.Exit((object)localSet);
        }
    }

    // Always the instance created in the constructor.
    public virtual AsynchronousExecutor getAsynchronousExecutor() {
        return this.asynchronousExecutor;
    }

    [System.Runtime.CompilerServices.SpecialName]
    private static global::ikvm.@internal.CallerID getCallerId() {
        // Created on first call and reused afterwards by both the class loader lookup and agent
        // instantiation.
        if (RpcClientBase.callerId == null) {
            RpcClientBase.callerId = new LocalCallerID();
        }
        return RpcClientBase.callerId;
    }
    
    // Empty subclass whose single instance serves as this class's caller identity in getCallerId.
    private sealed class LocalCallerID : global::ikvm.@internal.CallerID {
        
        internal LocalCallerID() {
        }
    }
}
}
