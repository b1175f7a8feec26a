/*
 * Callback contract for connection-state changes and connection failures sent to a listener.
 */
namespace de.cyteren.integration.uci.v30.client
{
	[global::IKVM.Attributes.SourceFileAttribute("UciConnectionEvents.java")]
	public interface UciConnectionEvents
	{
		
		void receiveConnectionState(bool newState);
		
		
		void receiveConnectionError(UcpConnectionFailedException ucfe);
	}
}
