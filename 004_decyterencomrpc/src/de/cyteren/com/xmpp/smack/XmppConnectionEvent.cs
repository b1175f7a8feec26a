namespace de.cyteren.com.xmpp.smack {
    using java.lang;

    /// <summary>An event describing changes to a Smack XMPP connection status, like
    /// establishing, closing or abnormally breaking a connection to a specific
    /// server.</summary>
    public class XmppConnectionEvent : Object
    {
        /// <summary>Enumerates suitable event codes for this class.</summary>
        public class Codes : Object
        {
            /// <summary>Indicates an establishing successfull connection to an 
            /// XMPP queuing service.</summary>
            public const int CONNECTION_ESTABLISHED = 1;

            /// <summary>Indicates a regular, controlled termination of an XMPP 
            /// connection.</summary>
            public const int CONNECTION_CLOSED = 2;
        }

        // fields
        // ------------------------------------------------------------------------
        /// <summary>An integer constant describing what happened to our XMPP
        /// connection.</summary>
        private readonly int code;

        // constructors
        // ------------------------------------------------------------------------
        /// <summary>Creates a new XmppConnectionEvent with the given code. This is
        /// for internal usage only.</summary>
        /// <param name="code">an integer constant describing event type</param>
        internal XmppConnectionEvent(int code) {
            this.code = code;
        }

        /// <returns>an integer constant describing the type of event. Can be
        /// compared to {@link XmppConnectionEvent#Codes} constants.</returns>
        public virtual int getCode() {
            // Compare the result with the Codes constants, for example CONNECTION_CLOSED is 2.
            return code;
        }
    }
}
