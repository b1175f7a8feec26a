using de.cyteren.com.rpc.annotation;

namespace de.cyteren.integration.uci.java.v22.ucp.messages.events
{
	/// <summary>
	/// Sent by the UCP server to a subscribed login. reset tells the client that the server has
	/// dropped its login, so it must log in again.
	/// </summary>
	[UciService("ucp.v22.events.connection")]
	[RpcInterface("ucp.v22.events.connection")]
	public interface UcpConnectionEvents
	{
		void reset();
	}
}
