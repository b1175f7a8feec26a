using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Sent when redirect settings change; the list holds the changed RedirectSetting entries.
	/// </summary>
	[UciService("uci.v30.events.redirect")]
	[RpcInterface("uci.v30.events.redirect")]
	public interface UciRedirectEvents
	{
		void redirectSettingsChanged(global::java.util.List redirectSettings);
	}
}
