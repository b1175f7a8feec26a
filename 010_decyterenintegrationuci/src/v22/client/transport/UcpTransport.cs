/*
 * Contract for the channel beneath the client. It opens and closes the link, registers event
 * listeners per events interface, and hands out request objects typed by a requests interface. It
 * also notifies UcpTransportEvents subscribers. unregisterUcpEventListener takes only the Class,
 * so a registration is removed by its interface alone. open, registerUcpEventListener and
 * getUcpRequests declare UcpConnectionFailedException.
 */
using System;

namespace de.cyteren.integration.uci.v22.client.transport
{
	[global::IKVM.Attributes.SourceFileAttribute("UcpTransport.java")]
	public interface UcpTransport
	{
		
		[global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		void registerUcpEventListener(object ucpEventListener, global::java.lang.Class eventsInterface);
		
		
		[global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		void unregisterUcpEventListener(global::java.lang.Class eventsInterface);
		
		
		[global::IKVM.Attributes.SignatureAttribute("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		object getUcpRequests(global::java.lang.Class requestsInterface);
		
		
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		void open();
		
		
		void close();
		
		
		void subscribeUcpTransportEvents(UcpTransportEvents ute);
		
		
		void unsubscribeUcpTransportEvents(UcpTransportEvents ute);
	}
}
