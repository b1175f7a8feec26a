/*
 * Collects the result of XML-RPC parsing as a Smack IQ packet: each create call builds an incoming
 * request, response or fault packet and replaces the one held before. getBuildResult returns null
 * until a create call has run.
 */
using IKVM.Attributes;

using org.jivesoftware.smack.packet;

using de.cyteren.com.rpc.xmlrpc;

namespace de.cyteren.com.rpc.xmlrpc.smack
{

	[Implements(new string[]{"de.cyteren.com.rpc.xmlrpc.XmlRpcObjectBuilder"})]
	public class XmppXmlRpcObjectBuilder : java.lang.Object, XmlRpcObjectBuilder
	{
		private IQ buildResult;


		public virtual void createIncomingRequest(string method, object[] @params)
		{
			buildResult = XmlRpcRequestPacket.createIncomingRequest(method, @params);
		}

		public virtual void createIncomingResponse(object returnValue)
		{
			// A null returnValue makes the response constructor throw IllegalArgumentException, so
			// buildResult keeps its earlier value.
			buildResult = XmlRpcResponsePacket.createIncomingResponse(returnValue);
		}

		public virtual void createIncomingFaultResponse(int faultCode, string faultString)
		{
			// A null faultString is stored as an empty string.
			buildResult = XmlRpcResponsePacket.createIncomingFaultResponse(faultCode, faultString);
		}

		public virtual IQ getBuildResult()
		{
			return buildResult;
		}
	}

}
