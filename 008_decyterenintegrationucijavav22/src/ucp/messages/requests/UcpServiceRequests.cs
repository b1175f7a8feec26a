using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v22.ucp.messages.requests
{
	/// <summary>
	/// Asks the UCP server which UCI services it offers, and subscribes this login to the events
	/// of a service, by service name.
	/// </summary>
	[UciService("ucp.v22.requests.service")]
	[RpcInterface("ucp.v22.requests.service")]
	public interface UcpServiceRequests
	{
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		global::java.util.List getProvidedEvents();

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		global::java.util.List getProvidedRequests();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		bool providesEvents(string serviceName);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		bool providesRequests(string serviceName);

		/// <summary>
		/// False when the server does not offer these events.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		bool subscribeEvents(string serviceName);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v22.exceptions.UciException" })]
		void unsubscribeEvents(string serviceName);
	}
}
