using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Sent when redirect settings change; the list holds the changed RedirectSetting entries.
	/// </summary>
	[UciService("uci.v30.events.redirect")]
	[RpcInterface("uci.v30.events.redirect")]
	[RpcValueTranslation(version = 30)]
	public interface UciRedirectEvents
	{
		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;)V")]
		void redirectSettingsChanged(global::java.util.List redirectSettings);
	}
}
