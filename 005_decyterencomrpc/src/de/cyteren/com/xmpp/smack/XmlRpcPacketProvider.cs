/*
 * Parses an incoming IQ child element by running the XML-RPC object parser with a builder, then
 * returns whichever request, response or fault packet that builder recorded, or null if it
 * recorded none.
 */
using System;
using org.jivesoftware.smack.packet;
using de.cyteren.com.rpc.xmlrpc.smack;
using de.cyteren.com.rpc.xmlrpc;
using org.jivesoftware.smack.provider;
using org.xmlpull.v1;
using java.lang.reflect;

namespace de.cyteren.com.xmpp.smack
{
    public class XmlRpcPacketProvider : java.lang.Object, IQProvider
    {
        public XmlRpcPacketProvider()
        {
        }

        public virtual IQ parseIQ(XmlPullParser pullParser)
        {
            XmppXmlRpcObjectBuilder buildObj = new XmppXmlRpcObjectBuilder();
            XmlRpcObjectParser parser = new XmlRpcObjectParser(buildObj, "query");
            parser.parse(pullParser);
            return buildObj.getBuildResult();
        }        
    }

}
