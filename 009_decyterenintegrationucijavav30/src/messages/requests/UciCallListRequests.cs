/*
 * Remote request interface bound to the service name uci.v30.requests.calllist; each of its
 * methods declares UciException.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests on the call list (call detail records) of the logged-in user.
	/// </summary>
	[UciService("uci.v30.requests.calllist")]
	[RpcInterface("uci.v30.requests.calllist")]
	[RpcValueTranslation(version = 30)]
	public interface UciCallListRequests
	{
		/// <summary>
		/// endDate comes before startDate, and both are Date, so swapped arguments still compile.
		/// The answer is a CallList rather than a plain list.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		CallList getCallList(global::java.util.Date endDate, global::java.util.Date startDate, CallListEntryDirection direction, CallListEntryResult result, string groupId, CallListEntryProperties orderBy, OrderDirection orderDirection, int startOffset, int requestCount);

		/// <summary>
		/// Starts a call from a call list entry rather than from a number, taking the same phoneId
		/// and callId arguments as placeCallWithPhone.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string placeCallbackCallWithPhone(string callListEntryId, string phoneId, string callId);

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteCallListEntry(string callListEntryId);

		/// <summary>
		/// Bulk form of deleteCallListEntry; the Signature shows that the raw list holds String
		/// entry ids.
		/// </summary>
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteCallListEntries(global::java.util.List callListEntryIds);
	}
}
