using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
	/// <summary>
	/// Sent when the group settings of the user change; the list holds all GroupSetting entries.
	/// </summary>
	[UciService("uci.v30.events.group")]
	[RpcInterface("uci.v30.events.group")]
	[RpcValueTranslation(version = 30)]
	public interface UciGroupEvents
	{
		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/GroupSetting;>;)V")]
		void groupSettingsChanged(global::java.util.List groupSettings);
	}
}
