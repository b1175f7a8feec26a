using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests about running conferences: the ids of the conference rooms in use and the
	/// ConferenceCall entries of one room, and leaving a conference.
	/// </summary>
	[UciService("uci.v30.requests.conferencecall")]
	[RpcInterface("uci.v30.requests.conferencecall")]
	public interface UciConferenceCallRequests
	{
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getAllConferences();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getAllConferenceCallsInRoom(string roomId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void leaveConference(string roomId);
	}
}
