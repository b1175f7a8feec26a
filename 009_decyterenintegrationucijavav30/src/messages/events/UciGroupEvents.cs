using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Sent when the group settings of the user change; the list holds all GroupSetting entries.
	/// </summary>
	[UciService("uci.v30.events.group")]
	[RpcInterface("uci.v30.events.group")]
	public interface UciGroupEvents
	{
		void groupSettingsChanged(global::java.util.List groupSettings);
	}
}
