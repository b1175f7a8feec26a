/*
 * Receives an exception with the listener, reflected Method and argument array it relates to; the
 * listener's type is the EventsInterface parameter.
 */
using System;

using global::java.lang.reflect;

namespace de.cyteren.integration.uci.v30.client.utils
{
	[global::IKVM.Attributes.SourceFileAttribute("EventsProviderExceptionHandler.java")]
	[global::IKVM.Attributes.SignatureAttribute("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public interface EventsProviderExceptionHandler
	{
		
		[global::IKVM.Attributes.SignatureAttribute("(TEventsInterface;Ljava/lang/reflect/Method;[Ljava/lang/Object;Ljava/lang/Exception;)V")]
		void handleException(object eventsListener, global::java.lang.reflect.Method method, object[] args, global::java.lang.Exception ex);
	}
}
