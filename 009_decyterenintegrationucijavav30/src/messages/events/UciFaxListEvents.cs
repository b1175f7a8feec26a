using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// The fax list events. The back end subscribes to them and implements no callback.
	/// </summary>
	[UciService("uci.v30.events.faxlist")]
	[RpcInterface("uci.v30.events.faxlist")]
	public interface UciFaxListEvents
	{
	}
}
