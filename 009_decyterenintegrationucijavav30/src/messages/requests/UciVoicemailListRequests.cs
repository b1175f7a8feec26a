using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests on the voicemail boxes and voicemail lists of the logged-in user.
	/// </summary>
	[UciService("uci.v30.requests.voicemaillist")]
	[RpcInterface("uci.v30.requests.voicemaillist")]
	public interface UciVoicemailListRequests
	{
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getMailboxes();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		VoicemailList getVoicemailList(global::java.util.Date endDate, global::java.util.Date startDate, string mailboxRestriction, VoicemailListEntryFolder folder, VoicemailListEntryProperties orderBy, OrderDirection orderDirection, int startOffset, int requestCount);
	}
}
