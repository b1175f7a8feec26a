/*
 * Declares the remote procedures for mailboxes and voicemail entries: list the mailboxes, page
 * through a filtered voicemail list, delete or move entries by id, fetch a recording's URL, and
 * start a call that connects a phone or a number to a mailbox or to a single voicemail. Server
 * failures surface as UciException.
 */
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
	[RpcValueTranslation(version = 30)]
	public interface UciVoicemailListRequests
	{
		/// <summary>
		/// Per the Signature, the raw list holds Mailbox objects.
		/// </summary>
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Mailbox;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getMailboxes();

		/// <summary>
		/// endDate comes before startDate in the parameter list, so the arguments must not be
		/// passed in from-to order. startOffset and requestCount pick the page: for example, 20 and
		/// 10 ask for ten entries starting at offset 20.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		VoicemailList getVoicemailList(global::java.util.Date endDate, global::java.util.Date startDate, string mailboxRestriction, VoicemailListEntryFolder folder, VoicemailListEntryProperties orderBy, OrderDirection orderDirection, int startOffset, int requestCount);

		/// <summary>
		/// Deletes by entry id; per the Signature, the ids are Strings.
		/// </summary>
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteVoicemailListEntries(global::java.util.List voicemailListEntryIds);

		/// <summary>
		/// Moves the listed entries into the one folder given.
		/// </summary>
		[Signature("(Ljava/util/List<Ljava/lang/String;>;Lde/cyteren/integration/uci/java/v30/values/VoicemailListEntryFolder;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void moveVoicemailListEntries(global::java.util.List voicemailListEntryIds, VoicemailListEntryFolder folder);

		/// <summary>
		/// The URL of the recording; UciFileDownloadRequests downloads it under this URL as its file id.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getVoicemailFileUrl(string voicemailListEntryId);

		/// <summary>
		/// The WithPhone variants take a phone id such as getPhoneIds returns, and the WithNumber
		/// variants take the number the call is placed from.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callMailboxWithPhone(string mailboxId, string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callMailboxWithNumber(string mailboxId, string originatingNumber);

		/// <summary>
		/// Plays the voicemail to the phone in a call.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callVoicemailWithPhone(string voicemailListEntryId, string phoneId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void callVoicemailWithNumber(string voicemailListEntryId, string originatingNumber);
	}
}
