/*
 * Callback taking a listener, a reflected method, that method's argument array and an exception,
 * where the listener's type is tied to one EventsInterface type parameter.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.utils
{
	[IKVM.Attributes.Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public interface EventsProviderExceptionHandler
	{
		[global::IKVM.Attributes.Signature("(TEventsInterface;Ljava/lang/reflect/Method;[Ljava/lang/Object;Ljava/lang/Exception;)V")]
		void  handleException(System.Object obj, global::java.lang.reflect.Method m, System.Object[] objarr, global::java.lang.Exception e);
	}
}
