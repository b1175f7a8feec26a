using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.types;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// Requests on the faxes of the logged-in user.
	/// </summary>
	[UciService("uci.v30.requests.fax")]
	[RpcInterface("uci.v30.requests.fax")]
	[RpcValueTranslation(version = 30)]
	public interface UciFaxRequests
	{
		/// <summary>
		/// Sends the uploaded PDF (and the uploaded cover text, or null) to the number; the fax's
		/// states follow through UciFaxEvents.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		Fax sendFax(string calledNumber, string faxId, string pdfFileId, string textFileId);
	}
}
