/*
 * Holds one selectable chat presence option: an XMPP presence state with its message, icon name
 * and default flag, all set by the constructor and writable afterwards.
 */
using de.cyteren.integration.uci.java.v30.types;
using NLog;
using java.lang;
using System.Runtime.Serialization;

namespace UccAPI
{
    [DataContract(Name = "UccChatState")]
    public class UccChatState
    {
        /// <summary>
        /// The constructor takes the values as given, with no validation.
        /// </summary>
        public UccChatState(UccXmppPresenceState xmppState, string message, string iconName, bool isDefault)
        {
            IsDefault = isDefault;
            XmppState = xmppState;
            Message = message;
            IconName = iconName;
        }

        public bool IsDefault
        {
            get;
            set;
        }

        public UccXmppPresenceState XmppState
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public string IconName
        {
            get;
            set;
        }
    }
}
