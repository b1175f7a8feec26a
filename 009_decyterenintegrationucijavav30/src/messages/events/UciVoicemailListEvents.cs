using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// The voicemail list events: a mailbox's voicemail list has changed.
	/// </summary>
	[UciService("uci.v30.events.voicemaillist")]
	[RpcInterface("uci.v30.events.voicemaillist")]
	[RpcValueTranslation(version = 30)]
	public interface UciVoicemailListEvents
	{
		void voicemailListChanged(string mailboxId);
	}
}
