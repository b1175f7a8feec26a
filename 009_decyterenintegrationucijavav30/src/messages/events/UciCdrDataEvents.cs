using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Sent when a call detail record of the user is written.
	/// </summary>
	[UciService("uci.v30.events.cdrdata")]
	[RpcInterface("uci.v30.events.cdrdata")]
	[RpcValueTranslation(version = 30)]
	public interface UciCdrDataEvents
	{
		void callCdrEvent(CdrDataInfo cdrDataInfo);
	}
}
