/*
 * Contract for finding and using what a service offers. Events can be checked by name or by
 * interface class, and subscribed with a listener plus the interface it implements, either with a
 * boolean result or asynchronously with none. Requests can be checked the same two ways and
 * obtained as an object implementing the given interface. Every method except unsubscibeEvents
 * declares UciException.
 */
using System;
namespace de.cyteren.integration.uci.v22.client
{
	public interface UciServiceRequests
	{
		/// <summary>
		/// Per its generic signature, the result is a java.util.List of event name strings.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		global::java.util.List getProvidedEvents();
		
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		bool providesEvents(System.String str);
		
		/// <summary>
		/// The generic signature ties the Class argument to an Events type parameter, and the
		/// result says whether that interface is provided.
		/// </summary>
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Z")]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		bool providesEvents(global::java.lang.Class c);
		
		/// <summary>
		/// The listener and the Class it implements share one Events type parameter, so the
		/// listener must implement the interface passed with it.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		bool subscribeEvents(System.Object obj, global::java.lang.Class c);
		
		/// <summary>
		/// Takes the same arguments as subscribeEvents but returns nothing, so the caller gets no
		/// success flag.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		void  subscribeEventsAsync(System.Object obj, global::java.lang.Class c);
		
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		void  unsubscibeEvents(System.Object obj, global::java.lang.Class c);
		
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		global::java.util.List getProvidedRequests();
		
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		bool providesRequests(System.String str);
		
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)Z")]
		bool providesRequests(global::java.lang.Class c);
		
		/// <summary>
		/// The generic signature makes the returned object an instance of the Requests interface
		/// passed in, and callers cast it to that type.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.java.v22.exceptions.UciException"})]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		System.Object getRequests(global::java.lang.Class c);
	}
}
