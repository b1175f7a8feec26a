using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// The fax events: the state of a fax being sent.
	/// </summary>
	[UciService("uci.v30.events.fax")]
	[RpcInterface("uci.v30.events.fax")]
	[RpcValueTranslation(version = 30)]
	public interface UciFaxEvents
	{
		void faxStateChanged(Fax fax);
	}
}
