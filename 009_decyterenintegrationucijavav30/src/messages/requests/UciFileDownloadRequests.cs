using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.services.filetransfer.common;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// The server's file download (the RPC library's RpcFileDownload under this service's name):
	/// an RpcFileDownloadAgent on this proxy downloads a file by the URL that a list's
	/// get...FileUrl gives.
	/// </summary>
	[UciService("uci.v30.requests.filedownload")]
	[RpcInterface("uci.v30.requests.filedownload")]
	[RpcValueTranslation]
	public interface UciFileDownloadRequests : RpcFileDownload
	{
	}
}
