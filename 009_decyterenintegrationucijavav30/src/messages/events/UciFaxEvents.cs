using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// The fax events. The back end subscribes to them and implements no callback.
	/// </summary>
	[UciService("uci.v30.events.fax")]
	[RpcInterface("uci.v30.events.fax")]
	public interface UciFaxEvents
	{
	}
}
