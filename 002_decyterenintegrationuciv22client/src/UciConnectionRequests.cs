/*
 * Contract for connecting synchronously or asynchronously, disconnecting, querying the state, and
 * managing the UciConnectionEvents listeners.
 */
namespace de.cyteren.integration.uci.v22.client
{
	public interface UciConnectionRequests
	{
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		void  connect();
		void  connectAsync();
		void  disconnect();
		bool getConnectionState();
		void  addConnectionEventListener(UciConnectionEvents uce);
		void  removeConnectionEventListener(UciConnectionEvents uce);
	}
}
