/*
 * Declares the remote procedures for redirect settings, and any server failure surfaces as
 * UciException. A client reads a filtered, ordered list, edits the RedirectSetting objects, and
 * writes them back either as a whole list or one at a time.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests that read and change the redirect settings of the logged-in user and its groups.
	/// </summary>
	[UciService("uci.v30.requests.redirect")]
	[RpcInterface("uci.v30.requests.redirect")]
	[RpcValueTranslation(version = 30)]
	public interface UciRedirectRequests
	{
		/// <summary>
		/// type and groupId select which settings come back, and orderBy and orderDirection sort
		/// them; the result is a list of RedirectSetting.
		/// </summary>
		[Signature("(Lde/cyteren/integration/uci/java/v30/values/RedirectSettingType;Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/values/RedirectSettingProperties;Lde/cyteren/integration/uci/java/v30/values/OrderDirection;)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getRedirectSettings(RedirectSettingType type, string groupId, RedirectSettingProperties orderBy, OrderDirection orderDirection);

		/// <summary>
		/// Per its Signature, this takes a list of RedirectSetting, so several settings are stored
		/// in one call.
		/// </summary>
		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/RedirectSetting;>;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setRedirectSettings(global::java.util.List redirectSettings);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void setRedirectSetting(RedirectSetting redirectSetting);
	}
}
