/*
 * Contract for connecting synchronously, where failure raises UcpConnectionFailedException, or
 * asynchronously. It also covers disconnecting, reading the state and managing UciConnectionEvents
 * listeners.
 */
namespace de.cyteren.integration.uci.v30.client
{
	[global::IKVM.Attributes.SourceFileAttribute("UciConnectionRequests.java")]
	public interface UciConnectionRequests
	{
		
		[global::IKVM.Attributes.Throws(new string[] {"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"})]
		void connect();
		
		
		void connectAsync();
		
		
		void disconnect();
		
		
		bool getConnectionState();
		
		
		void addConnectionEventListener(UciConnectionEvents uce);
		
		
		void removeConnectionEventListener(UciConnectionEvents uce);
	}
}
