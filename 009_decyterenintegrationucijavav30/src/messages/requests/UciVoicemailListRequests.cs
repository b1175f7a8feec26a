using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests on the voicemail lists of the logged-in user. The back end only asks whether the
	/// server offers them.
	/// </summary>
	[UciService("uci.v30.requests.voicemaillist")]
	[RpcInterface("uci.v30.requests.voicemaillist")]
	public interface UciVoicemailListRequests
	{
	}
}
