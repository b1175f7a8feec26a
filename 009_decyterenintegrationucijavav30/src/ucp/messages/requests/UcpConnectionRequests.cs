using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{
	/// <summary>
	/// Session control at the UCP server. The login id and password travel in the transport token
	/// of each call, so login takes no arguments; false means the server refused the login.
	/// </summary>
	[UciService("ucp.v30.requests.connection")]
	[RpcInterface("ucp.v30.requests.connection")]
	public interface UcpConnectionRequests
	{
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool login();

		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		void logout();

		/// <summary>
		/// False when the server no longer holds this login.
		/// </summary>
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool keepAlive();
	}
}
