namespace de.cyteren.com.rpc.xmlrpc.smack {
    using System;

    using de.cyteren.com.rpc;

    using org.apache.commons.logging;

    using org.jivesoftware.smack;
    using org.jivesoftware.smack.filter;
    using org.jivesoftware.smack.packet;

    /// <summary>An XmlRpcOutgoingRequestProcessor for sending XML-RPC calls over 
    /// XMPP.</summary>
    public class XmppXmlRpcOutgoingRequestProcessor
    : XmlRpcOutgoingRequestProcessor {

        // fields
        // ------------------------------------------------------------------------

        /// <summary>The static logger instance for this class.</summary>	
        private static readonly Log log = LogFactory
                .getLog(typeof(XmppXmlRpcOutgoingRequestProcessor));

        /// <summary>The XMPP connection to use.</summary>
        private readonly Connection connection;
    
        /// <summary>The XMPP packet to send.</summary>
        private XmlRpcRequestPacket packet;

        // constructors
        // ---------------------------------------------------------------------
        /// <summary>Creates an XmppXmlRpcOutgoingRequestProcessor instance, using
        /// the given Smack {@link Connection} instance. The Connection must already
        /// be connected and logged in.
        /// </summary>
        /// <param name="connection">the Connection used to communicate with the model </param>
        internal XmppXmlRpcOutgoingRequestProcessor(Connection connection)
        {
            this.connection = connection;
        }
    

        // methods (protected)
        // ---------------------------------------------------------------------

        /// <summary>Creates an XmlRpcCallPacket for the current request, using
        /// request-provided parameters and target JID and the MC JID for the
        /// connection.
        /// </summary>
        /// <exception cref="RpcException">if the target JID isn't a valid one.</exception>
        private void createOutgoingPacket() {
            /* get and convert target JID directly in the chain, to uncouple this
            * method from concrete request implementations and have the request
            * return a meaningful exception if no JID can be generated from its
            * preferred transport token. */
            JID targetJID = (JID)request.getTargetTransportToken();

            /*create an outgoing XML-RPC packet with the from JID and to JID set*/
            this.packet = XmlRpcRequestPacket.createOutgoingRequest(
                    request.getRpcMethodName(), request.getParameters());
            // The sender is the connection's own user, so the connection must already be logged in
            // before a call is processed.
            this.packet.setFrom(connection.getUser());
            this.packet.setTo(targetJID.toString());
        }

        /// <summary>Processes the wrapped request using the underlying XMPP connection.</summary>
        /// <exception cref="RpcException">if the transaction fails for any reason</exception>
        protected internal override void processRequest() {
            // create the outgoing packet
            createOutgoingPacket();
            /* create above a filter for the packet, filters on packet ID and
             * packet type
             */
            PacketFilter filter = new AndFilter(new PacketFilter[] {
                new PacketIDFilter(packet.getPacketID()),
                new PacketTypeFilter(typeof(IQ))});
    
            // The XML is built only when tracing is on, so no serialisation cost is paid
            // otherwise.
            if (log.isTraceEnabled()) {
                log.trace("Sending XML-RPC call: " + packet.toXML());
            }

            /* create a packet collector to collect the reply and enable the
             * filter*/
            PacketCollector collector;
            try {
                // The collector is created before the packet is sent so that a reply arriving
                // quickly is not missed; swapping these two calls could lose the response.
                collector = connection.createPacketCollector(filter);
                connection.sendPacket(packet);
            }
            catch (global::System.Exception ex1) {
                // Any failure while registering the collector or sending is wrapped as
                // RpcException -8, keeping the original as the cause.
                log.debug("Could not send XML-RPC call over XMPP", ex1);
                throw new RpcException(-8,
                        "Could not send XML-RPC call over XMPP", ex1);
            }

            // Blocks for at most the call's timeout; a null result here means no matching IQ
            // arrived in time, which is reported below as error -9.
            IQ result = (IQ)collector
                    .nextResult(getTimeoutForCall());
            if (result != null && log.isTraceEnabled()) {
                log.trace("Received XML-RPC reslut: " + result.toXML());
            }
            /* cancel the packet collector*/
            collector.cancel();
            // if the result is an XML-RPC call packet, process it
            if (result is de.cyteren.com.rpc.xmlrpc.XmlRpcResponse) {
                XmlRpcResponse rpcResult = (XmlRpcResponse)result;
                // throw an exception in case of a fault
                throwExceptionOnXmlRpcFault(rpcResult);
                // else set the result value to the request
                request.setReturnValue(rpcResult.getResult());
            } else {
                // Error -9 covers a timeout with no reply; -8 covers send failures, XMPP error
                // replies and replies of an unexpected IQ class.
                if (result == null)
                    throw new RpcException(-9,
                                           "No response from XML-RPC server.");
                else if (result.getType() == IQ.Type.ERROR)
                    throw new RpcException(-8,
                            "XMPP error while sending XMl-RPC call: "
                                    + result.getError());
                else
                    throw new RpcException(-8,
                            "XMPP response type "
                                    + java.lang.Object.instancehelper_getClass(result).getName()
                                    + " unexpected.");
            }
        }
    }

}
