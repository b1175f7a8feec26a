/*
 * Callback contract that pushes connection-state changes and connection failures to a listener.
 */
namespace de.cyteren.integration.uci.v22.client
{
	[global::IKVM.Attributes.SourceFileAttribute("UciConnectionEvents.java")]
	public interface UciConnectionEvents
	{
		
		void receiveConnectionState(bool newState);
		
		
		void receiveConnectionError(UcpConnectionFailedException ucfe);
	}
}
