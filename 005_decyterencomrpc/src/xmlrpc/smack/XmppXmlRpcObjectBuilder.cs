/*
 * Collects the outcome of XML-RPC parsing as a Smack IQ packet. The parser calls one of the three
 * create methods, each of which overwrites the stored packet, and getBuildResult returns the last
 * packet built, or null if none was created.
 */
using System;
using de.cyteren.com.rpc.xmlrpc;
using org.jivesoftware.smack.packet;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
    public class XmppXmlRpcObjectBuilder : java.lang.Object, XmlRpcObjectBuilder
    {
        private IQ buildResult;
        public XmppXmlRpcObjectBuilder()
        {
        }

        public virtual void createIncomingRequest(string method, object[] @params)
        {
            this.buildResult = XmlRpcRequestPacket.createIncomingRequest(method, @params);
        }

        public virtual void createIncomingResponse(object returnValue)
        {
            this.buildResult = XmlRpcResponsePacket.createIncomingResponse(returnValue);
        }

        public virtual void createIncomingFaultResponse(int faultCode, string faultString)
        {
            this.buildResult = XmlRpcResponsePacket.createIncomingFaultResponse(faultCode, 
                faultString);
        }

        public virtual IQ getBuildResult()
        {
            return this.buildResult;
        }
    }
}
