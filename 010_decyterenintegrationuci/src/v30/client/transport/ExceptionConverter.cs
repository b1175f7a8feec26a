/*
 * Turns exceptions raised during outgoing RPC calls into the exceptions a proxy caller sees, and
 * reports each failure to subscribed transport listeners first. convertExceptionToBeThrownOnProxy
 * passes the original exception, with the request's RPC interface and method, to the events
 * distributor held by eventsSupport. It then returns UciException instances unchanged and wraps
 * anything else in a UcpCommunicationException. Subscribing and unsubscribing go to the same
 * eventsSupport object, so listeners added through either transport that owns this converter are
 * the ones told about later failures.
 */
using System;

namespace de.cyteren.integration.uci.v30.client.transport
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.com.rpc.client.RpcExceptionConverter",
		"de.cyteren.integration.uci.v30.client.utils.EventsProvider"
	})]
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/RpcExceptionConverter<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/integration/uci/v30/client/utils/EventsProvider<Lde/cyteren/integration/uci/v30/client/transport/UcpTransportEvents;>;")]
	public class ExceptionConverter : global::java.lang.Object, de.cyteren.com.rpc.client.RpcExceptionConverter, de.cyteren.integration.uci.v30.client.utils.EventsProvider
	{
		// Created once in the constructor for the UcpTransportEvents interface. It keeps the
		// listeners and supplies the distributor used to broadcast failures.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Lde/cyteren/integration/uci/v30/client/utils/EventsProviderSupport<Lde/cyteren/integration/uci/v30/client/transport/UcpTransportEvents;>;")]
		private de.cyteren.integration.uci.v30.client.utils.EventsProviderSupport eventsSupport;
		
		// The distributor is cast to UcpTransportEvents and gets the raw throwable, before any
		// wrapping. The request is cast to RpcRequest to read its interface and method, so a
		// request of any other type fails the cast before listeners are told.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			7,
			127,
			5
		})]
		private void informListenersOfException(global::System.Exception throwable, global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			((global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents)this.eventsSupport.getEventsDistributor()).ucpRequestFailed(throwable, ((global::de.cyteren.com.rpc.common.RpcRequest)request).getRpcInterface(), ((global::de.cyteren.com.rpc.common.RpcRequest)request).getRpcMethod());
		}
		
		// Keeps the UciException family intact so callers can catch domain errors by type. For
		// example, a java.io.IOException comes back as a UcpCommunicationException whose cause is
		// that IOException.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)Ljava/lang/Throwable;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			12,
			136,
			206
		})]
		private global::System.Exception convertException(global::System.Exception throwable, global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			if (!(throwable is global::de.cyteren.integration.uci.java.v30.exceptions.UciException))
			{
				throwable = new global::de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpCommunicationException("An error occured during an RPC call.", throwable);
			}
			return throwable;
		}
		
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			184,
			110
		})]
		public virtual void unsubscribeEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			176,
			110
		})]
		public virtual void subscribeEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			164,
			200
		})]
		public ExceptionConverter()
		{
			// The class literal tells the support object which listener interface it serves.
			// informListenersOfException later casts the distributor to that same interface.
			this.eventsSupport = new de.cyteren.integration.uci.v30.client.utils.EventsProviderSupport(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents>.Value);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)Ljava/lang/Throwable;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			1,
			104
		})]
		public virtual global::System.Exception convertExceptionToBeThrownOnProxy(global::System.Exception e, global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			// Listeners are told before conversion, so they see the original exception rather than
			// the UcpCommunicationException wrapper.
			this.informListenersOfException(e, request);
			return this.convertException(e, request);
		}
		
		
		// Object-typed overload that casts its argument to UcpTransportEvents and forwards to the
		// typed method. An argument of any other type fails the cast.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(22)]
		public virtual void unsubscribeEvents(object x0)
		{
			this.unsubscribeEvents((global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents)x0);
		}
		
		// Object-typed overload that casts and forwards to the typed subscribeEvents, with the
		// same cast rule as unsubscribeEvents(object).
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(22)]
		public virtual void subscribeEvents(object x0)
		{
			this.subscribeEvents((global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents)x0);
		}
	}
}
