namespace de.cyteren.com.xmpp.smack {
    using de.cyteren.com.rpc.xmlrpc;
    using de.cyteren.com.rpc.xmlrpc.smack;

    using org.jivesoftware.smack.packet;
    using org.jivesoftware.smack.provider;
    using org.xmlpull.v1;

    /// <summary>IQProvider implementation to create XML-RPC Smack XMPP packets from
    /// incoming XML streams.
    /// </summary>
    public class XmlRpcPacketProvider : java.lang.Object, IQProvider
    {
        /// <summary>Parses the “query” XML element delivered by the pull parser, and
        /// creates a corresponding object according to the specifications of the
        /// XmlRpcObjectParser.
        /// </summary>
        /// <returns>
        /// an IQ representing an XML-RPC call
        /// </returns>
        /// <param name="pullParser">
        /// a pull-based XML parser positioned on the start tag of an XML-RPC call element
        /// </param>
        public virtual IQ parseIQ(XmlPullParser pullParser) {
            // A fresh builder and parser are made per IQ, so no parse state carries over between
            // packets.
            XmppXmlRpcObjectBuilder builder = new XmppXmlRpcObjectBuilder();
            // The parser is bound to the "query" element, which must be the element the pull
            // parser is positioned on.
            XmlRpcObjectParser parser = new XmlRpcObjectParser(builder, "query");
            /* call the parser to parse the incoming XML packet and let the builder
             * build an Object out of it*/
            parser.parse(pullParser);
            // ask the builder for the result
            return builder.getBuildResult();
        }
    }
}
