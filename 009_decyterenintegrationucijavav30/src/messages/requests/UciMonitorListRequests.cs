using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests on the monitor list (recorded calls) of the logged-in user.
	/// </summary>
	[UciService("uci.v30.requests.monitorlist")]
	[RpcInterface("uci.v30.requests.monitorlist")]
	[RpcValueTranslation(version = 30)]
	public interface UciMonitorListRequests
	{
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		MonitorList getMonitorList(global::java.util.Date endDate, global::java.util.Date startDate, MonitorListEntryProperties orderBy, OrderDirection orderDirection, int startOffset, int requestCount);

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void deleteMonitorListEntries(global::java.util.List monitorListEntryIds);

		/// <summary>
		/// The URL of the recording; UciFileDownloadRequests downloads it under this URL as its file id.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		string getMonitorFileUrl(string monitorListEntryId);
	}
}
