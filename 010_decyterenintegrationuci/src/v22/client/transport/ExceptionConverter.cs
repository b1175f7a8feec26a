/*
 * Turns failures of outgoing RPC calls into the exceptions callers see on a proxy, and reports
 * each failure to subscribed UcpTransportEvents listeners. The RPC client calls
 * convertExceptionToBeThrownOnProxy, which first notifies listeners through the shared
 * eventsSupport distributor and then converts. Listeners therefore always receive the original
 * exception, while the caller may get a wrapped one. Subscribing and unsubscribing go through the
 * same eventsSupport instance, which is the only state the class keeps.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.client;
using de.cyteren.integration.uci.java.v22.exceptions;
using de.cyteren.integration.uci.java.v22.ucp.exceptions;
using de.cyteren.integration.uci.v22.client.utils;
using IKVM.Attributes;
using ikvm.@internal;

namespace de.cyteren.integration.uci.v22.client.transport
{

	[Implements(new string[]{"de.cyteren.com.rpc.client.RpcExceptionConverter", "de.cyteren.integration.uci.v22.client.utils.EventsProvider"})]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/RpcExceptionConverter<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/integration/uci/v22/client/utils/EventsProvider<Lde/cyteren/integration/uci/v22/client/transport/UcpTransportEvents;>;")]
	public class ExceptionConverter : global::java.lang.Object, RpcExceptionConverter, EventsProvider
	{
	    // Holds the subscribers. Its distributor is cast to UcpTransportEvents, so it must be
	    // built for that interface, which the constructor does.
	    [Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/integration/uci/v22/client/utils/EventsProviderSupport<Lde/cyteren/integration/uci/v22/client/transport/UcpTransportEvents;>;")]
		private EventsProviderSupport eventsSupport;
	    
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[LineNumberTable(new byte[]{7, 127, 5})]
		private void informListenersOfException(Exception e, OutgoingRequest request)
		{
			((UcpTransportEvents) this.eventsSupport.getEventsDistributor()).ucpRequestFailed(e, request.getRpcInterface(), request.getRpcMethod());
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)Ljava/lang/Throwable;")]
		[LineNumberTable(new byte[]{12, 136, 206})]
		private Exception convertException(Exception e, OutgoingRequest request)
		{
			Exception result;
			// UciException and its subtypes pass through unchanged. Anything else, such as a
			// transport error, is wrapped in UcpCommunicationException with the original kept as
			// cause. The request argument plays no part in the choice.
			if (!(e is UciException))
			{
				result = new UcpCommunicationException("An error occured during an RPC call.", e);
			}
			else
			{
				result = e;
			}
			
			return result;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{159, 184, 110})]
		public virtual void unsubscribeEvents(UcpTransportEvents listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{159, 176, 110})]
		public virtual void subscribeEvents(UcpTransportEvents listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{159, 164, 200})]
		public ExceptionConverter()
		{
			// The class literal ties the support object to UcpTransportEvents, which matches the
			// cast in informListenersOfException.
			this.eventsSupport = new EventsProviderSupport(ClassLiteral<UcpTransportEvents>.Value);
		}
		
		[Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)Ljava/lang/Throwable;")]
		[LineNumberTable(new byte[]
		{
			1, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Exception convertExceptionToBeThrownOnProxy(Exception e, OutgoingRequest request)
		{
			// Listeners are told before the conversion, and they receive the unconverted
			// exception.
			this.informListenersOfException(e, request);
			return this.convertException(e, request);
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[LineNumberTable(22)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unsubscribeEvents(object x0)
		{
			// Untyped overload for callers that hold the listener as an object. It casts and
			// forwards, so an argument that is not a UcpTransportEvents throws
			// InvalidCastException here.
			this.unsubscribeEvents((UcpTransportEvents) x0);
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[LineNumberTable(22)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void subscribeEvents(object x0)
		{
			// Does the same cast and forward as the unsubscribe overload above.
			this.subscribeEvents((UcpTransportEvents) x0);
		}
	}
}
