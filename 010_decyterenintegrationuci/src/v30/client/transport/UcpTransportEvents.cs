/*
 * Callback for a failed transport request that receives the exception, the events interface
 * concerned and a reflected Method.
 */
using System;

using java.lang.reflect;

namespace de.cyteren.integration.uci.v30.client.transport
{
	[global::IKVM.Attributes.SourceFileAttribute("UcpTransportEvents.java")]
	public interface UcpTransportEvents
	{
		
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Throwable;Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)V")]
		void ucpRequestFailed(global::System.Exception t, global::java.lang.Class eventsInterface, global::java.lang.reflect.Method method);
	}
}
