using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Call events sent to a subscribed client: the state of a call, and the change of a call's id.
	/// </summary>
	[UciService("uci.v30.events.call")]
	[RpcInterface("uci.v30.events.call")]
	[RpcValueTranslation(version = 30)]
	public interface UciCallEvents
	{
		void receiveCallState(Call call);

		void callChangesIdEvent(CallIdChanges callIdChanges);
	}
}
