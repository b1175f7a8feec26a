using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.services.filetransfer.common;

namespace de.cyteren.integration.uci.java.v30.messages.requests
{
	/// <summary>
	/// The server's file upload (the RPC library's RpcFileUpload under this service's name): an
	/// RpcFileUploadAgent on this proxy uploads a file, whose id a request such as sendFax takes.
	/// </summary>
	[UciService("uci.v30.requests.fileupload")]
	[RpcInterface("uci.v30.requests.fileupload")]
	[RpcValueTranslation]
	public interface UciFileUploadRequests : RpcFileUpload
	{
	}
}
