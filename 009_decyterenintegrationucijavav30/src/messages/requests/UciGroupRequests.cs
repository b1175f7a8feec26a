using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests about the call groups of the logged-in user.
	/// </summary>
	[UciService("uci.v30.requests.group")]
	[RpcInterface("uci.v30.requests.group")]
	[RpcValueTranslation(version = 30)]
	public interface UciGroupRequests
	{
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/GroupSetting;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getGroupSettings();
	}
}
