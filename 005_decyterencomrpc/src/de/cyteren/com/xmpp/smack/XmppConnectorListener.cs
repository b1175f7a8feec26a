/*
 * Notifies a listener of an XMPP connector's connection events, and of connection failures with
 * their exception.
 */
namespace de.cyteren.com.xmpp.smack {
    public interface XmppConnectorListener {
        void onConnectionEvent(XmppConnector xc, XmppConnectionEvent xce);
        void onConnectionFailure(XmppConnector xc, XmppConnectionException xce);
    }
}
