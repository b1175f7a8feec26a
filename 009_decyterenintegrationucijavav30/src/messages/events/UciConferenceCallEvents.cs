using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// The conference call events: a call in a conference room has come in, changed or (in the
	/// state HANGUP) left the room.
	/// </summary>
	[UciService("uci.v30.events.conferencecall")]
	[RpcInterface("uci.v30.events.conferencecall")]
	[RpcValueTranslation(version = 30)]
	public interface UciConferenceCallEvents
	{
		void receiveConferenceCallState(ConferenceCall conferenceCall);
	}
}
