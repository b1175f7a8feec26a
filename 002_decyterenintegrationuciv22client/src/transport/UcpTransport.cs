/*
 * Contract for a transport that is opened and closed, hands out request objects for a given
 * interface, registers event listeners keyed by their interface class, and reports failed requests
 * to UcpTransportEvents subscribers. Only open, registerUcpEventListener and getUcpRequests
 * declare UcpConnectionFailedException.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.transport
{
	public interface UcpTransport
	{
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		void  registerUcpEventListener(System.Object obj, global::java.lang.Class c);
		
		/// <summary>
		/// Removal takes only the interface class, not the listener object.
		/// </summary>
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		void  unregisterUcpEventListener(global::java.lang.Class c);
		
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		System.Object getUcpRequests(global::java.lang.Class c);
		
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		void  open();
		
		
		
		void  close();
		
		void  subscribeUcpTransportEvents(UcpTransportEvents ute);
		
		void  unsubscribeUcpTransportEvents(UcpTransportEvents ute);
	}
}
