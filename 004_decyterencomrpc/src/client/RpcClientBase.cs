/*
 * Builds client-side RPC proxies and agents from an interface class and a server token, and tracks
 * in-flight requests so callers can block until they finish. Auth tokens are first turned into
 * transport tokens by converters registered per auth-token class. Every public createRpcProxy and
 * createRpcAgent overload ends in the private createRpcProxy, which wraps an RpcRequestCaller in a
 * java.lang.reflect.Proxy and subscribes it to one shared event listener. The overloads that take
 * no token try the default auth token first and then a lazily created default transport token. The
 * static cj and ck add requests to, or remove them from, a set that also serves as the monitor for
 * waitForPendingRequests.
 */
using System;
using IKVM.Attributes;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.client.interceptor;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.services;
using java.lang;
using java.lang.reflect;
using java.util;
using org.apache.commons.lang;
using Exception = java.lang.Exception;

namespace de.cyteren.com.rpc.client
{
	[Implements(new[] { "de.cyteren.com.rpc.client.RpcClient" })]
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/client/RpcClient<TTransportToken;>;")]
	public abstract class RpcClientBase : object, RpcClient
	{
		// Created once in the constructor, and the same instance is handed out by
		// getAsynchronousExecutor for the client's lifetime.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private AsynchronousExecutor asynchronousExecutor;

		// Keyed by the exact runtime class of an auth token, because convertAuthToken looks up by
		// getClassFromObject. A token whose class only extends a registered type finds no
		// converter.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/Map<Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;>;")]
		private Map _converter;

		// Holds the newest interceptor first, because addRpcRequestInterceptor inserts at index 0.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;>;")]
		private List requestInterceptors;

		// Stays null until a setter assigns it or getDefaultServerTransportToken fills it lazily.
		[Signature("TTransportToken;")]
		private RpcTransportToken defaultServerTransportToken;

		// When non-null, this token takes precedence over the default transport token in the
		// overloads that take no token.
		private RpcAuthToken defaultServerAuthToken;

		[Signature("Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
		private RpcExceptionConverter exceptionConverter;

		// Holds the requests in flight and is also the monitor that waitForPendingRequests waits
		// on and removeRequest notifies.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/Set<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
		private Set currentRequests;

		// Bound to this client in the constructor and subscribed to each RpcRequestCaller built by
		// the private createRpcProxy.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportToken;>;")]
		private RpcRequestCaller.OutgoingRequestEventListener requestCallerEventListener;

		// Abstract hook through which each concrete client supplies its outgoing request
		// processor.
		[Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<TTransportToken;>;")]
		protected internal abstract OutgoingRequestProcessor createOutgoingRequestProcessor();

		// Static entry point that takes the client as an argument and forwards to addRequest.
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(42)]
		internal static void cj(RpcClientBase b, OutgoingRequest c)
		{
			b.addRequest(c);
		}

		// Counterpart of cj: forwards to removeRequest, which may wake waiting threads.
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(42)]
		internal static void ck(RpcClientBase b, OutgoingRequest c)
		{
			b.removeRequest(c);
		}

		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			161, 76, 141, 109, 141, 139,
			111
		})]
		private void removeRequest(OutgoingRequest req)
		{
			// Locks on the set itself so that removal, the size check and notifyAll are atomic
			// with respect to waiters.
			Set obj = this.currentRequests;
			lock (obj)
			{
				this.currentRequests.remove(req);
				// Waiters are woken only when the set becomes empty. With two requests in flight,
				// the first removal leaves a size of 1 and wakes nobody; the second leaves 0 and
				// calls notifyAll.
				if (this.currentRequests.size() == 0)
				{
					java.lang.Object.instancehelper_notifyAll(this.currentRequests);
				}
			}
		}

		[Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			161, 68, 141, 109, 111
		})]
		private void addRequest(OutgoingRequest req)
		{
			Set obj = this.currentRequests;
			// Uses the same monitor as removeRequest and the wait methods, so a waiter never sees
			// a half-updated set.
			lock (obj)
			{
				this.currentRequests.add(req);
			}
		}

		// The base version returns null. Unless a subclass overrides this or a setter supplies a
		// token, the no-token overloads throw code -6 when no default auth token is set.
		[Signature("()TTransportToken;")]
		[Throws(new[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		protected internal virtual RpcTransportToken createDefaultServerTransportToken()
		{
			return null;
		}

		[Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessorFactory<TTransportToken;>;")]
		[LineNumberTable(225)]
		private OutgoingRequestProcessorFactory getRequestProcessorFactory()
		{
			// A new factory is made on each call and passed to the RpcRequestCaller built in
			// createRpcProxy.
			return new g(this);
		}

		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/String;Ljava/lang/Class<TRpcInterface;>;TTransportToken;)TRpcInterface;")]
		[Throws(new[]
		{
			"java.lang.IllegalArgumentException",
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 81, 136, 255, 11, 69, 108, 131,
			171, 181, 140, 191, 13, 130
		})]
		private object createRpcProxy(string serviceName, java.lang.Class rpcInterface, RpcTransportToken serverTransportToken)
		{
			// Proxy.newProxyInstance accepts only interfaces, so a class is rejected here with
			// IllegalArgumentException instead of being wrapped as an RpcException below.
			if (!rpcInterface.isInterface())
			{
				StringBuilder messageBuilder = new StringBuilder().append(rpcInterface.getName());
				throw new IllegalArgumentException(messageBuilder.append(" is not an interface!").toString());
			}
			try
			{
				ClassLoader classLoader = rpcInterface.getClassLoader();
				// A class loaded by the bootstrap loader reports a null loader, so the thread's
				// context loader is used in its place.
				if (classLoader == null)
				{
					classLoader = Thread.currentThread().getContextClassLoader();
				}
				// serviceName is null for the plain proxy overloads and comes from the caller for
				// agents.
				RpcRequestCaller rpcRequestCaller = new RpcRequestCaller(this, serviceName, serverTransportToken, getRequestProcessorFactory(), rpcInterface);
				// The listener is subscribed before the proxy leaves this method.
				rpcRequestCaller.subscribeEvents(this.requestCallerEventListener);
				return Proxy.newProxyInstance(classLoader, new java.lang.Class[]
				{
					rpcInterface
				}, rpcRequestCaller);
			}
			catch (Exception ex)
			{
				// Any failure while building the caller, subscribing or creating the proxy becomes
				// RpcException code -1, with the cause attached.
				int code = -1;
				StringBuilder messageBuilder = new StringBuilder().append("Could not create proxy Instance for interface ");
				throw new RpcException(code, messageBuilder.append(rpcInterface.getName()).toString(), ex);
			}
		}

		[Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(TAuthToken;)TTransportToken;")]
		[Throws(new[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 231, 151, 195, 255, 0, 70, 226,
			60, 129, 243, 70, 223, 18, 131, 210
		})]
		private RpcTransportToken convertAuthToken(RpcAuthToken serverAuthToken)
		{
			// Codes used here: -3 when no converter is registered, -4 when the converter throws,
			// and -5 when it returns null. The public overloads reject a null token before
			// reaching this point.
			RpcAuthTokenConverter rpcAuthTokenConverter = (RpcAuthTokenConverter)this._converter.get(ikvm.runtime.Util.getClassFromObject(serverAuthToken));
			RpcTransportToken rpcTransportToken;
			if (rpcAuthTokenConverter != null)
			{
				try
				{
					rpcTransportToken = rpcAuthTokenConverter.convert(serverAuthToken);
				}
				catch (Exception ex)
				{
					int code = -4;
					const string message = "The registered auth token converter threw an exception during execution.";
					Exception innerException = ex;
					throw new RpcException(code, message, innerException);
				}
			}
			else
			{
				int code2 = -3;
				StringBuilder messageBuilder = new StringBuilder().append("Auth token converter not registered for the server auth token type ").append(ikvm.runtime.Util.getClassFromObject(serverAuthToken).getCanonicalName());
				throw new RpcException(code2, messageBuilder.toString());
			}
			if (rpcTransportToken == null)
			{
				int code3 = -5;
				const string message2 = "The registered auth token converter did not convert the server auth token.";
				throw new RpcException(code3, message2);
			}
			return rpcTransportToken;
		}

		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TTransportToken;)TRpcInterface;")]
		[Throws(new[]
		{
			"java.lang.IllegalArgumentException",
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 128, 107, 139
		})]
		public virtual object createRpcProxy(java.lang.Class rpcInterface, RpcTransportToken serverTransportToken)
		{
			// Validate.notNull throws IllegalArgumentException with the given message when the
			// argument is null.
			Validate.notNull(rpcInterface, "rpcInterface=null");
			Validate.notNull(serverTransportToken, "serverTransportToken=null");
			return this.createRpcProxy(null, rpcInterface, serverTransportToken);
		}

		[Signature("<RpcInterface:Ljava/lang/Object;AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Ljava/lang/Class<TRpcInterface;>;TAuthToken;)TRpcInterface;")]
		[Throws(new[]
		{
			"java.lang.IllegalArgumentException",
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 142, 107, 139, 136
		})]
		public virtual object createRpcProxy(java.lang.Class rpcInterface, RpcAuthToken serverAuthToken)
		{
			Validate.notNull(rpcInterface, "rpcInterface=null");
			Validate.notNull(serverAuthToken, "serverAuthToken=null");
			// Conversion runs before the interface check, so converter errors such as -3 surface
			// even when rpcInterface is not an interface.
			RpcTransportToken serverTransportToken = this.convertAuthToken(serverAuthToken);
			return this.createRpcProxy(rpcInterface, serverTransportToken);
		}

		[Signature("()TTransportToken;")]
		[Throws(new[]
		{
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			65, 136, 136, 136, 140, 143
		})]
		public virtual RpcTransportToken getDefaultServerTransportToken()
		{
			// The first check is unlocked as a fast path. The second check under the lock stops
			// concurrent first callers from each running createDefaultServerTransportToken. If
			// that method returns null, the field stays null and every later call tries again.
			if (this.defaultServerTransportToken == null)
			{
				RpcClientBase obj = this;
				lock (obj)
				{
					if (this.defaultServerTransportToken == null)
					{
						this.defaultServerTransportToken = this.createDefaultServerTransportToken();
					}
				}
			}
			return this.defaultServerTransportToken;
		}

		[Signature("<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;TTransportToken;)TX;")]
		[Throws(new[]
		{
			"java.lang.IllegalArgumentException",
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 181, 107, 235, 69, 255, 9, 69,
			226, 61, 129, 179, 143, 135
		})]
		public virtual RpcAgent createRpcAgent(string serviceName, java.lang.Class agentClass, RpcTransportToken serverTransportToken)
		{
			Validate.notNull(agentClass, "agent must not be null");
			Validate.notNull(serverTransportToken, "serverTransportToken=null");
			RpcAgent rpcAgent;
			try
			{
				// Reflective construction needs an accessible no-argument constructor. Failures
				// here are reported as code -7.
				rpcAgent = (RpcAgent)agentClass.newInstance();
			}
			catch (Exception ex)
			{
				int code = -7;
				const string message = "Cannot instanciate agent";
				Exception innerException = ex;
				throw new RpcException(code, message, innerException);
			}
			// The agent decides which interface the proxy implements through getProxyType. The
			// proxy is then injected with setProxy before the agent is returned.
			object proxy = this.createRpcProxy(serviceName, rpcAgent.getProxyType(), serverTransportToken);
			rpcAgent.setProxy(proxy);
			return rpcAgent;
		}

		[Signature("<RpcInterface:Ljava/lang/Object;Agent::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;>;AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Ljava/lang/String;Ljava/lang/Class<TAgent;>;TAuthToken;)TAgent;")]
		[Throws(new[]
		{
			"java.lang.IllegalArgumentException",
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 218, 107, 139, 136
		})]
		public virtual RpcAgent createRpcAgent(string serviceName, java.lang.Class agentClass, RpcAuthToken serverAuthToken)
		{
			Validate.notNull(agentClass, "agentClass=null");
			Validate.notNull(serverAuthToken, "serverAuthToken=null");
			// Reuses the same conversion, with the same error codes, as the auth-token proxy
			// overload.
			RpcTransportToken serverTransportToken = this.convertAuthToken(serverAuthToken);
			return this.createRpcAgent(serviceName, agentClass, serverTransportToken);
		}

		[LineNumberTable(new byte[]
		{
			159, 184, 136, 139, 139, 139, 135, 199,
			139
		})]
		public RpcClientBase()
		{
			// All collections start empty and no default tokens or exception converter are set.
			this.asynchronousExecutor = new AsynchronousExecutor();
			this._converter = new HashMap();
			this.requestInterceptors = new ArrayList();
			this.defaultServerTransportToken = null;
			this.defaultServerAuthToken = null;
			this.currentRequests = new HashSet();
			// The listener receives this client so it can act on its request set.
			this.requestCallerEventListener = new f(this);
		}

		[Signature("(TTransportToken;)V")]
		public virtual void setDefaultServerTransportToken(RpcTransportToken defaultServerTransportToken)
		{
			// A non-null value set here means getDefaultServerTransportToken no longer calls
			// createDefaultServerTransportToken.
			this.defaultServerTransportToken = defaultServerTransportToken;
		}

		public virtual RpcAuthToken getDefaultServerAuthToken()
		{
			return this.defaultServerAuthToken;
		}

		public virtual void setDefaultServerAuthToken(RpcAuthToken defaultServerAuthToken)
		{
			this.defaultServerAuthToken = defaultServerAuthToken;
		}

		[Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			107, 115
		})]
		public virtual void registerAuthTokenConverter(RpcAuthTokenConverter converter)
		{
			// The key is the converter's getAuthType. Registering a second converter for the same
			// type replaces the first.
			this._converter.put(converter.getAuthType(), converter);
		}

		[Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<TTransportToken;TAuthToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			115, 114
		})]
		public virtual void unregisterAuthTokenConverter(RpcAuthTokenConverter converter)
		{
			// Removes whatever converter is registered for that auth type, even if it is a
			// different instance from the one passed.
			this._converter.remove(converter.getAuthType());
		}

		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;)TRpcInterface;")]
		[Throws(new[]
		{
			"java.lang.IllegalArgumentException",
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 156, 136, 176, 103, 131, 171
		})]
		public virtual object createRpcProxy(java.lang.Class rpcInterface)
		{
			// The default auth token wins. It goes through conversion, so its converter errors can
			// occur here.
			if (this.defaultServerAuthToken != null)
			{
				return this.createRpcProxy(rpcInterface, this.defaultServerAuthToken);
			}
			RpcTransportToken serverTransportToken = this.getDefaultServerTransportToken();
			if (serverTransportToken != null)
			{
				return this.createRpcProxy(rpcInterface, serverTransportToken);
			}
			// Code -6 is reached only when there is no default auth token and the default
			// transport token is still null after lazy creation.
			int code = -6;
			const string message = "No defaultServerAuthToken or no defaultServerTransportToken have been set.";
			throw new RpcException(code, message);
		}

		[Signature("<RpcInterface:Ljava/lang/Object;X::Lde/cyteren/com/rpc/services/RpcAgent<TRpcInterface;>;>(Ljava/lang/String;Ljava/lang/Class<TX;>;)TX;")]
		[Throws(new[]
		{
			"java.lang.IllegalArgumentException",
			"de.cyteren.com.rpc.RpcException"
		})]
		[LineNumberTable(new byte[]
		{
			161, 11, 136, 177, 103, 131, 172
		})]
		public virtual RpcAgent createRpcAgent(string serviceName, java.lang.Class agentClass)
		{
			// Same precedence as the createRpcProxy overload that takes no token: auth token
			// first, then transport token, otherwise -6.
			if (this.defaultServerAuthToken != null)
			{
				return this.createRpcAgent(serviceName, agentClass, this.defaultServerAuthToken);
			}
			RpcTransportToken serverTransportToken = this.getDefaultServerTransportToken();
			if (serverTransportToken != null)
			{
				return this.createRpcAgent(serviceName, agentClass, serverTransportToken);
			}
			int code = -6;
			const string message = "No defaultServerAuthToken or no defaultServerTransportToken have been set.";
			throw new RpcException(code, message);
		}

		[Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			161, 31, 142, 143
		})]
		public virtual void addRpcRequestInterceptor(OutgoingRequestInterceptor interceptor)
		{
			// Duplicates, judged by equals, are ignored. New interceptors go to the front, so
			// adding A and then B gives the list [B, A].
			if (!this.requestInterceptors.contains(interceptor))
			{
				this.requestInterceptors.add(0, interceptor);
			}
		}

		[Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			161, 42, 109
		})]
		public virtual void removeRpcRequestInterceptor(OutgoingRequestInterceptor interceptor)
		{
			// Removal uses equals; removing an interceptor that is absent changes nothing.
			this.requestInterceptors.remove(interceptor);
		}

		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;>;")]
		public virtual List getRequestInterceptors()
		{
			// Returns the live list, not a copy, so changes made by the caller affect this client.
			return this.requestInterceptors;
		}

		[Signature("()Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
		public virtual RpcExceptionConverter getExceptionConverter()
		{
			// Null until setExceptionConverter is called; the constructor sets no default.
			return this.exceptionConverter;
		}

		[Signature("(Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;)V")]
		public virtual void setExceptionConverter(RpcExceptionConverter exceptionConverter)
		{
			this.exceptionConverter = exceptionConverter;
		}

		[Throws(new[]
		{
			"java.lang.InterruptedException"
		})]
		[LineNumberTable(new byte[]
		{
			161, 91, 141, 142, 141, 111
		})]
		public virtual void waitForPendingRequests()
		{
			Set obj = this.currentRequests;
			lock (obj)
			{
				// Rechecks the size after each wake-up, because under Java's monitor rules wait
				// can return without the set having become empty.
				while (true)
				{
					if (this.currentRequests.size() <= 0)
					{
						break;
					}
					java.lang.Object.instancehelper_wait(this.currentRequests);
				}
			}
		}

		[Throws(new[]
		{
			"java.lang.InterruptedException"
		})]
		[LineNumberTable(new byte[]
		{
			161, 105, 141, 142, 140, 111
		})]
		public virtual void waitForPendingRequests(long millis)
		{
			// Waits at most once and does not recheck the size. Returning therefore does not mean
			// the set is empty, for example when the timeout expires first. Under Java's wait
			// rules, millis of 0 means waiting with no timeout.
			Set obj = this.currentRequests;
			lock (obj)
			{
				if (this.currentRequests.size() > 0)
				{
					java.lang.Object.instancehelper_wait(this.currentRequests, millis);
				}
			}
		}

		public virtual AsynchronousExecutor getAsynchronousExecutor()
		{
			// Returns the executor created in the constructor.
			return this.asynchronousExecutor;
		}
	}
}
