/*
 * Contract for finding and using what the remote side offers. Event and request interfaces can be
 * listed by name and tested by name or by Class. Events can then be subscribed to synchronously or
 * asynchronously, and requests fetched as an object of the requested interface. Every member
 * except unsubscibeEvents declares UciException.
 */
using System;

using global::de.cyteren.integration.uci.java.v30.exceptions;

using global::java.util;

namespace de.cyteren.integration.uci.v30.client
{
	[global::IKVM.Attributes.SourceFileAttribute("UciServiceRequests.java")]
	public interface UciServiceRequests
	{
		
		/// <summary>
		/// The generic signature says List&lt;String&gt;, but C# sees a raw java.util.List, so each
		/// element needs a cast to string.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		global::java.util.List getProvidedEvents();
		
		
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		bool providesEvents(string eventsInterface);
		
		
		[global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Z")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		bool providesEvents(global::java.lang.Class eventsInterface);
		
		
		/// <summary>
		/// The listener and the Class share one type parameter, so the listener is expected to
		/// implement the named interface. This overload reports a bool; the async variant returns
		/// nothing.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		bool subscribeEvents(object eventsListener, global::java.lang.Class eventsInterface);
		
		
		[global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		void subscribeEventsAsync(object eventsListener, global::java.lang.Class eventsInterface);
		
		
		[global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		void unsubscibeEvents(object eventsListener, global::java.lang.Class eventsInterface);
		
		
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		global::java.util.List getProvidedRequests();
		
		
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		bool providesRequests(string requestsInterface);
		
		
		[global::IKVM.Attributes.SignatureAttribute("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)Z")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		bool providesRequests(global::java.lang.Class requestsInterface);
		
		
		/// <summary>
		/// The generic signature returns the type named by requestsInterface, but C# sees object,
		/// so the caller casts the result.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.java.v30.exceptions.UciException"})]
		object getRequests(global::java.lang.Class requestsInterface);
	}
}
