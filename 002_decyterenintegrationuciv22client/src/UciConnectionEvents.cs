/*
 * Callbacks reporting a connection's up/down state and its failures.
 */
namespace de.cyteren.integration.uci.v22.client
{
	public interface UciConnectionEvents
	{
		void  receiveConnectionState(bool b);
		void  receiveConnectionError(UcpConnectionFailedException ucfe);
	}
}
