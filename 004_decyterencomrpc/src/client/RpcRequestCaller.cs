/*
 * Turns calls on a dynamic proxy of an RPC interface into outgoing requests and returns their
 * results. For each call, invoke builds an OutgoingRequest and runs it through an interceptor
 * chain built fresh for that call, ending at a processor from the factory. It then checks the
 * returned value against the method's return type and hands the value back. Listeners hear about
 * each request's lifecycle through the shared events support. On failure, the exception is
 * unwrapped, optionally converted, and rethrown only in a form the interface method may throw.
 */
namespace de.cyteren.com.rpc.client
{
	using ikvm.extensions;
	using ReflectionUtils = de.cyteren.com.rpc.common.ReflectionUtils;
	using RpcRequest = de.cyteren.com.rpc.common.RpcRequest;
	using RpcTransportToken = de.cyteren.com.rpc.common.RpcTransportToken;
	using RequestInterceptorChainLink = de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink;
	using RpcRequestInterceptor = de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor;
	using EventsProviderSupport = de.cyteren.com.rpc.common.events.EventsProviderSupport;
	using OutgoingRequestInterceptor = de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor;
	using AsynchronousRequestInterceptor = de.cyteren.com.rpc.client.interceptor.AsynchronousRequestInterceptor;
	using LoggingRequestInterceptor = de.cyteren.com.rpc.client.interceptor.LoggingRequestInterceptor;
	using ValueTranslationRequestInterceptor = de.cyteren.com.rpc.client.interceptor.ValueTranslationRequestInterceptor;
	using Method = java.lang.reflect.Method;
	using LinkedList = java.util.LinkedList;
	using List = java.util.List;
	using FileTransferEventListener = de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener;
	using Validate = org.apache.commons.lang.Validate;

	// Generated from RpcRequestCaller.java

	public class RpcRequestCaller : java.lang.Object, java.lang.reflect.InvocationHandler
	{
		/// <summary>
		/// Runs once per type, so one logging interceptor is shared by every caller and appended
		/// last to every request's interceptor list.
		/// </summary>
		static RpcRequestCaller()
		{
			{
				loggingRequestInterceptor = new LoggingRequestInterceptor();
			}
		}

		private static OutgoingRequestInterceptor loggingRequestInterceptor;

		private EventsProviderSupport eventsSupport;

		private RpcTransportToken targetTransportToken;

		private string rpcNamePrefix;

		private OutgoingRequestProcessorFactory processorFactory;

		private java.lang.Class rpcInterface;

		private RpcClientBase rpcClient;

		/// <summary>
		/// Caller-level interceptors, kept separate from the client-wide ones and placed after them
		/// in each request's list.
		/// </summary>
		private java.util.List requestInterceptors;

		/// <summary>
		/// A single instance serves every request of this caller; it reads listeners from
		/// eventsSupport of the owning caller.
		/// </summary>
		private RpcRequestCaller.EventsRequestInterceptor eventsRequestInterceptor;

		/// <summary>
		/// Distributes file download events raised by the value translation interceptor created for
		/// each request; uploadEventsSupport does the same for uploads.
		/// </summary>
		private EventsProviderSupport downloadEventsSupport;

		private EventsProviderSupport uploadEventsSupport;

		/// <summary>
		/// When non-null, overrides the client's converter; when null, findExceptionConverter falls
		/// back to the client.
		/// </summary>
		private RpcExceptionConverter exceptionConverter;

		/// <summary>
		/// All arguments except rpcNamePrefix are checked for null; rpcNamePrefix is stored as
		/// given and passed to OutgoingRequest.createRequestWithPrefix.
		/// </summary>
		public RpcRequestCaller(RpcClientBase rpcClient, string rpcNamePrefix, RpcTransportToken targetTransportToken, OutgoingRequestProcessorFactory processorFactory, java.lang.Class rpcInterface)
		{
			{
				this.eventsSupport = new EventsProviderSupport(typeof(OutgoingRequestEventListener));
				this.requestInterceptors = new java.util.ArrayList();
				this.eventsRequestInterceptor = new RpcRequestCaller.EventsRequestInterceptor(this);
				this.downloadEventsSupport = new EventsProviderSupport(typeof(FileTransferEventListener));
				this.uploadEventsSupport = new EventsProviderSupport(typeof(FileTransferEventListener));
				org.apache.commons.lang.Validate.notNull(rpcClient, "rpcClient=null");
				org.apache.commons.lang.Validate.notNull(targetTransportToken, "targetTransportToken=null");
				org.apache.commons.lang.Validate.notNull(processorFactory, "processorFactory=null");
				org.apache.commons.lang.Validate.notNull(rpcInterface, "rpcInterface=null");
				this.targetTransportToken = targetTransportToken;
				this.rpcNamePrefix = rpcNamePrefix;
				this.processorFactory = processorFactory;
				this.rpcInterface = rpcInterface;
				this.rpcClient = rpcClient;
			}
		}

		public virtual void subscribeEvents(RpcRequestCaller.OutgoingRequestEventListener listener)
		{
			{
				eventsSupport.subscribeEvents(listener);
			}
		}

		/// <summary>
		/// Called once per invocation, so each request gets a new processor from the factory and
		/// its own interceptor list.
		/// </summary>
		private de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain prepareRequestInterceptorChain(OutgoingRequest or)
		{
			{
				return new de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain(or, processorFactory.createOutgoingRequestProcessor(), prepareRequestInterceptors(or));
			}
		}

		/// <summary>
		/// A null result is rejected only for primitive return types other than void; for example,
		/// an int method answered with null throws code -10, while a void method's null passes. A
		/// non-null result must be compatible with the class derived from the method's generic
		/// return type.
		/// </summary>
		private static void validateReturnValueType(RpcRequest request)
		{
			{
				java.lang.Class returnType = ReflectionUtils.getClassOfType(request.getRpcMethod().getGenericReturnType());
				if (request.getReturnValue() == null)
				{
					if (returnType.isPrimitive() && returnType != java.lang.Void.TYPE)
					{
						throw new RpcException(-10, "RPC server returned null instead of a primitive of type: " + returnType.getName());
					}
				}
				else
				{
					java.lang.Class actualType = request.getReturnValue().getClass();
					if (!ReflectionUtils.isActualClassCompatibleToExpectedClass(returnType, actualType))
					{
						throw new RpcException(-10, "RPC server returned wrong result type: " + actualType.getName());
					}
				}
			}
		}

		/// <summary>
		/// Only RpcExceptions with code 1, 16 or -16 that carry a cause are replaced by that cause;
		/// every other exception, or one of those codes without a cause, is returned as it is.
		/// </summary>
		private static System.Exception unpackApplicationException(System.Exception t, java.lang.reflect.Method proxyMethod)
		{
			{
				if (t is RpcException)
				{
					RpcException rpcException = (RpcException)t;
					if ((rpcException.getCode() == 1) || (rpcException.getCode() == 16) || (rpcException.getCode() == -16))
					{
						System.Exception cause = rpcException.getCause();
						if (cause != null)
						{
							return cause;
						}
					}
				}
				return t;
			}
		}

		/// <summary>
		/// Without any converter, the input is returned unchanged. A converter that returns null,
		/// returns something the method cannot throw, or throws itself is turned into an
		/// RpcException with code -17. That result may still be undeclared, which invoke deals with
		/// afterwards.
		/// </summary>
		private System.Exception invokeExceptionConverter(System.Exception original, OutgoingRequest or)
		{
			{
				RpcExceptionConverter converter = findExceptionConverter();
				System.Exception converted = original;
				if (converter != null)
				{
					try
					{
						converted = converter.convertExceptionToBeThrownOnProxy(original, or);
						if (converted == null)
						{
							converted = new RpcException(-17, "RpcExceptionConverter returned null instead of a valid Throwable.", original);
						}
						else
						{
							if (!canBeThrown(converted, or.getRpcMethod()))
							{
								converted = new RpcException(-17, "Throwable returned by RpcExceptionConverter cannot be thrown from proxy method.", converted);
							}
						}
					}
					catch (System.Exception)
					{
						converted = new RpcException(-17, "RpcExceptionConverter did throw an exception.", original);
					}
				}
				return converted;
			}
		}

		/// <summary>
		/// Runtime exceptions can always pass through the proxy; any other exception must be
		/// assignable to one of the method's declared exception types, e.g. a FileNotFoundException
		/// passes for a method declaring IOException.
		/// </summary>
		private static bool canBeThrown(System.Exception t, java.lang.reflect.Method method)
		{
			{
				if (t is java.lang.RuntimeException)
				{
					return true;
				}
				java.lang.Class tClass = t.getClass();
				foreach (java.lang.Class exc in method.getExceptionTypes())
				{
					if (exc.isAssignableFrom(tClass))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// If the original exception is an RpcException, it wins and is wrapped. Otherwise
		/// toBeThrown is wrapped only if it is an RpcException, and is returned unchanged if not.
		/// </summary>
		private System.Exception createRpcRuntimeException(System.Exception original, System.Exception toBeThrown)
		{
			{
				if (toBeThrown is RpcException)
				{
					toBeThrown = new RpcRuntimeException((RpcException)toBeThrown);
				}
				if (original is RpcException)
				{
					toBeThrown = new RpcRuntimeException((RpcException)original);
				}
				return toBeThrown;
			}
		}

		/// <summary>
		/// Creates a new list with all request interceptors for the given request.
		/// </summary>
		/// <remarks>
		/// Creates a new list with all request interceptors for the given request.
		/// </remarks>
		private java.util.List prepareRequestInterceptors(OutgoingRequest or)
		{
			{
				// The list holds the client-wide interceptors, this caller's interceptors, the
				// per-request asynchronous and value translation interceptors, the events
				// interceptor and last the shared logging one.
				java.util.List interceptors = new java.util.LinkedList();
				interceptors.addAll(rpcClient.getRequestInterceptors());
				interceptors.addAll(requestInterceptors);
				// These two interceptors are built from the request itself, so they are created
				// anew for every call rather than stored.
				interceptors.add(AsynchronousRequestInterceptor.createInterceptorForRequest(or));
				interceptors.add(ValueTranslationRequestInterceptor.createInterceptorForRequest(or, (FileTransferEventListener)downloadEventsSupport.getEventsDistributor(), (FileTransferEventListener)uploadEventsSupport.getEventsDistributor()));
				interceptors.add(eventsRequestInterceptor);
				interceptors.add(loggingRequestInterceptor);
				return interceptors;
			}
		}

		/// <summary>
		/// Caller-level converter first, then the one configured on the client, which may also be
		/// null.
		/// </summary>
		private RpcExceptionConverter findExceptionConverter()
		{
			{
				if (exceptionConverter != null)
				{
					return exceptionConverter;
				}
				return rpcClient.getExceptionConverter();
			}
		}

		/// <summary>
		/// If creating the request fails, or is still null, requestError receives null. Any
		/// exception from the chain, the return check or a requestFinished listener lands in the
		/// catch.
		/// </summary>
		public virtual object invoke(object proxy, java.lang.reflect.Method rpcMethod, object[] prarameters)
		{
			{
				OutgoingRequest or = null;
				try
				{
					// Proxy methods of the Object interface like "hashCode()", "toString()", "equals()"
					if (rpcMethod.getDeclaringClass().Equals((java.lang.Class)typeof(object)))
					{
						// Methods declared by Object run on this handler itself and never become
						// RPC requests.
						return rpcMethod.invoke(this, prarameters);
					}
					or = OutgoingRequest.createRequestWithPrefix(rpcNamePrefix, rpcInterface, rpcMethod, prarameters, targetTransportToken, rpcClient);
					((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestCreated(or);
					de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain interceptorChain = prepareRequestInterceptorChain(or);
					interceptorChain.processRequest();
					// Runs after the chain, so a type mismatch reaches the catch and listeners get
					// requestError instead of requestFinished.
					validateReturnValueType(or);
					((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestFinished(or);
					return or.getReturnValue();
				}
				catch (System.Exception t)
				{
					((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestError(or);
					// The converted exception is used if the method may throw it, otherwise the
					// raw exception t. If neither may be thrown, createRpcRuntimeException
					// decides, preferring a wrapped t when t is an RpcException.
					System.Exception toBeThrown = unpackApplicationException(t, rpcMethod);
					toBeThrown = invokeExceptionConverter(toBeThrown, or);
					if (!canBeThrown(toBeThrown, rpcMethod))
					{
						if (canBeThrown(t, rpcMethod))
						{
							toBeThrown = t;
						}
						else
						{
							toBeThrown = createRpcRuntimeException(t, toBeThrown);
						}
					}
					throw toBeThrown;
				}
			}
		}

		/// <summary>
		/// Adds the given outgoing request interceptor to the list of interceptors which are applied when
		/// a request is sent.
		/// </summary>
		/// <remarks>
		/// Adds the given outgoing request interceptor to the list of interceptors which are applied when
		/// a request is sent.
		/// </remarks>
		/// <param name="interceptor">the outgoing request interceptor to be added</param>
		public virtual void addRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor)
		{
			{
				org.apache.commons.lang.Validate.notNull(interceptor, "interceptor=null");
				// Duplicates are ignored; inserting at index 0 means the most recently added
				// interceptor comes first within this caller's interceptors.
				if (!requestInterceptors.contains((object)interceptor))
				{
					requestInterceptors.add(0, interceptor);
				}
			}
		}

		/// <summary>
		/// Removes the given outgoing request interceptor from the list of interceptors which are applied when
		/// a request is sent.
		/// </summary>
		/// <remarks>
		/// Removes the given outgoing request interceptor from the list of interceptors which are applied when
		/// a request is sent.
		/// </remarks>
		/// <param name="interceptor">the outgoing request interceptor to be removed</param>
		public virtual void removeRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor)
		{
			{
				org.apache.commons.lang.Validate.notNull(interceptor, "interceptor=null");
				// Only affects caller-level interceptors; client-wide ones from rpcClient are
				// untouched.
				requestInterceptors.remove((object)interceptor);
			}
		}

		/// <summary>Given an RPC proxy this method returns the associated RpcRequestCaller.</summary>
		/// <remarks>
		/// Given an RPC proxy this method returns the associated RpcRequestCaller.
		/// </remarks>
		/// <param name="rpcProxy">The RPC Proxy for which the RPC request caller should be returned.</param>
		/// <exception cref="java.lang.IllegalArgumentException">If the given object is not an RPC proxy (null, not a java.lang.reflect.Proxy or a de.cyteren.com.rpc.client.RpcRequestCaller</exception>
		/// <returns>The RPC request caller for the given RPC proxy</returns>
		public static RpcRequestCaller getRequestCallerFromProxy(object rpcProxy)
		{
			{
				org.apache.commons.lang.Validate.notNull(rpcProxy, "rpcProxy=null");
				// Proxy.getInvocationHandler throws IllegalArgumentException for objects that are
				// not proxy instances; proxies with other handlers are rejected below.
				java.lang.reflect.InvocationHandler caller = java.lang.reflect.Proxy.getInvocationHandler(rpcProxy);
				if (!(caller is RpcRequestCaller))
				{
					throw new java.lang.IllegalArgumentException("The given object is not an RPC proxy.");
				}
				return (RpcRequestCaller)caller;
			}
		}

		/// <summary>
		/// Returns only the caller-level converter, not the client fallback that
		/// findExceptionConverter would use.
		/// </summary>
		public virtual RpcExceptionConverter getExceptionConverter()
		{
			{
				return exceptionConverter;
			}
		}

		public virtual void setExceptionConverter(RpcExceptionConverter exceptionConverter)
		{
			{
				this.exceptionConverter = exceptionConverter;
			}
		}

		public virtual void unsubscribeEvents(RpcRequestCaller.OutgoingRequestEventListener listener)
		{
			{
				eventsSupport.unsubscribeEvents(listener);
			}
		}

		/// <summary>
		/// Listeners subscribed here apply to requests made after subscribing, since the
		/// distributor is handed to each new value translation interceptor.
		/// </summary>
		public virtual void subscribeAutomaticFileUploadEvents(FileTransferEventListener listener)
		{
			{
				uploadEventsSupport.subscribeEvents(listener);
			}
		}

		public virtual void unsubscribeAutomaticFileUploadEvents(FileTransferEventListener listener)
		{
			{
				uploadEventsSupport.unsubscribeEvents(listener);
			}
		}

		public virtual void subscribeAutomaticFileDownloadEvents(FileTransferEventListener listener)
		{
			{
				downloadEventsSupport.subscribeEvents(listener);
			}
		}

		public virtual void unsubscribeAutomaticFileDownloadEvents(FileTransferEventListener listener)
		{
			{
				downloadEventsSupport.unsubscribeEvents(listener);
			}
		}

		/// <summary>
		/// Brackets the remaining chain: requestSending fires before it, and requestReturned fires
		/// in a finally, so it is raised even when later links or the processor throw.
		/// </summary>
		private sealed class EventsRequestInterceptor : java.lang.Object, de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor
		{
			private readonly RpcRequestCaller outer;

			internal EventsRequestInterceptor(RpcRequestCaller outer)
			{
				this.outer = outer;
			}

			public void interceptRequest(OutgoingRequest or, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink chain)
			{
				{
					((OutgoingRequestEventListener)outer.eventsSupport.getEventsDistributor()).requestSending(or);
					try
					{
						chain.processRequest();
					}
					finally
					{
						((OutgoingRequestEventListener)outer.eventsSupport.getEventsDistributor()).requestReturned(or);
					}
				}
			}

			/// <summary>
			/// Generic entry point from the chain; the cast assumes every request reaching this
			/// caller's chain is an OutgoingRequest.
			/// </summary>
			public void interceptRequest(de.cyteren.com.rpc.common.RpcRequest arg0, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink arg1)
			{
				interceptRequest((OutgoingRequest)arg0, arg1);
			}
		}

		/// <summary>
		/// Per successful call, listeners see requestCreated, requestSending, requestReturned and
		/// requestFinished in that order. On failure requestError replaces requestFinished,
		/// possibly after requestReturned.
		/// </summary>
		public interface OutgoingRequestEventListener
		{
			void requestCreated(OutgoingRequest or);

			void requestSending(OutgoingRequest or);

			void requestReturned(OutgoingRequest or);

			void requestFinished(OutgoingRequest or);

			void requestError(OutgoingRequest or);
		}
	}
}
