/*
 * Generic contract for adding and removing listeners of the EventsInterface type named in its
 * signature.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.utils
{
	[IKVM.Attributes.Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public interface EventsProvider
	{
		
		[global::IKVM.Attributes.Signature("(TEventsInterface;)V")]
		void  subscribeEvents(System.Object obj);
		
		[global::IKVM.Attributes.Signature("(TEventsInterface;)V")]
		void  unsubscribeEvents(System.Object obj);
	}
}
