/*
 * Generic contract to subscribe or unsubscribe a listener typed by the EventsInterface parameter.
 */
using System;
namespace de.cyteren.integration.uci.v30.client.utils
{
	[global::IKVM.Attributes.SourceFileAttribute("EventsProvider.java")]
	[global::IKVM.Attributes.SignatureAttribute("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public interface EventsProvider
	{
		
		[global::IKVM.Attributes.SignatureAttribute("(TEventsInterface;)V")]
		void subscribeEvents(object eventsListener);
		
		
		[global::IKVM.Attributes.SignatureAttribute("(TEventsInterface;)V")]
		void unsubscribeEvents(object eventsListener);
	}
}
