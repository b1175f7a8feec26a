using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Callback-on-busy events: the state of a callback call and of the user's callback account.
	/// </summary>
	[UciService("uci.v30.events.ccbscall")]
	[RpcInterface("uci.v30.events.ccbscall")]
	[RpcValueTranslation(version = 30)]
	public interface UciCcbsCallEvents
	{
		void receiveCcbsCallState(CcbsCall ccbsCall);

		void receiveCcbsAccountState(CcbsAccountState ccbsAccountState);
	}
}
