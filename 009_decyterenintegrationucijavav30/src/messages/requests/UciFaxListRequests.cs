/*
 * Remote request interface bound to uci.v30.requests.faxlist; every method declares UciException.
 * Entries are named by String ids, which the delete, move and file URL methods take.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests on the fax list of the logged-in user; getFaxList gives a list of FaxListEntry.
	/// </summary>
	[UciService("uci.v30.requests.faxlist")]
	[RpcInterface("uci.v30.requests.faxlist")]
	[RpcValueTranslation(version = 30)]
	public interface UciFaxListRequests
	{
		/// <summary>
		/// endDate comes before startDate in the parameter list, the same order as
		/// UciCallListRequests.getCallList. Both are Date, so swapped arguments compile without
		/// error. The Signature records FaxListEntry as the element type that the raw List hides.
		/// </summary>
		[Signature("(Ljava/util/Date;Ljava/util/Date;Lde/cyteren/integration/uci/java/v30/values/FaxListEntryFolder;Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/values/FaxListEntryProperties;Lde/cyteren/integration/uci/java/v30/values/OrderDirection;II)Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FaxListEntry;>;")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		global::java.util.List getFaxList(global::java.util.Date endDate, global::java.util.Date startDate, FaxListEntryFolder folder, string groupRestriction, FaxListEntryProperties orderBy, OrderDirection orderDirection, int startOffset, int requestCount);

		/// <summary>
		/// The Signature shows that the raw list holds String fax list entry ids.
		/// </summary>
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteFaxListEntries(global::java.util.List faxListEntryIds);

		/// <summary>
		/// Moves every listed entry to the single folder given.
		/// </summary>
		[Signature("(Ljava/util/List<Ljava/lang/String;>;Lde/cyteren/integration/uci/java/v30/values/FaxListEntryFolder;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void moveFaxListEntries(global::java.util.List faxListEntryIds, FaxListEntryFolder folder);

		/// <summary>
		/// The URL of the fax document; UciFileDownloadRequests downloads it under this URL as its file id.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getFaxFileUrl(string faxListEntryId);
	}
}
