using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests for callback on busy: ask for a callback of a busy call, or drop the offer of one.
	/// </summary>
	[UciService("uci.v30.requests.ccbscall")]
	[RpcInterface("uci.v30.requests.ccbscall")]
	[RpcValueTranslation(version = 30)]
	public interface UciCcbsCallRequests
	{
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool ccbs(string callId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void removeAvailableCcbs(string callId);
	}
}
