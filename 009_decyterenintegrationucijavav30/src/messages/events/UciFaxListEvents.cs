using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// The fax list events: an entry has come into the fax list.
	/// </summary>
	[UciService("uci.v30.events.faxlist")]
	[RpcInterface("uci.v30.events.faxlist")]
	[RpcValueTranslation(version = 30)]
	public interface UciFaxListEvents
	{
		void newFaxListEntry(FaxListEntry faxListEntry);
	}
}
