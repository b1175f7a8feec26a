/*
 * Callback for a failed request, given the thrown exception, the interface class and the reflected
 * method.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.transport
{
	public interface UcpTransportEvents
	{
		[global::IKVM.Attributes.Signature("(Ljava/lang/Throwable;Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)V")]
		void  ucpRequestFailed(System.Exception t, global::java.lang.Class c, global::java.lang.reflect.Method m);
	}
}
