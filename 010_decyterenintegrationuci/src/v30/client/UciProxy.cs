namespace de.cyteren.integration.uci.v30.client
{
	/// <summary>
	/// What UciProxyFactory.createUciProxy hands out for one login: control of the connection to
	/// the UCP server and access to the UCI services it offers.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] {"de.cyteren.integration.uci.v30.client.UciConnectionRequests", "de.cyteren.integration.uci.v30.client.UciServiceRequests"})]
	public interface UciProxy : UciConnectionRequests, UciServiceRequests
	{
	}
}
