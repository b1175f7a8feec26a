/*
 * Event bundling the local user's own status into one message: XMPP presence and its text,
 * telephony state, avatar hash, display name, and the do-not-disturb and redirect-always switches.
 * Every instance carries all seven values, so a consumer can replace its stored copy rather than
 * merge.
 */
#region Using Directives

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccOwnPresenceEvent")]
    public class UccOwnPresenceEvent : UccEventBase
    {
        #region Constructor

        /// <summary>
        /// All seven values are required. The two trailing bools can be swapped at a call site
        /// without any compile error, so their order matters.
        /// </summary>
        internal UccOwnPresenceEvent(UccXmppPresenceState ownPresence,
                                     string ownPresenceMessage,
                                     UccTelephonyUserState ownTelephonyState,
                                     string ownAvatarHash,
                                     string ownName,
                                     bool doNotDisturb,
                                     bool redirectAlways)
        {
            this.OwnPresence = ownPresence;
            this.OwnPresenceMessage = ownPresenceMessage;
            this.OwnTelephonyState = ownTelephonyState;
            this.OwnAvatarHash = ownAvatarHash;
            this.OwnName = ownName;
            this.DoNotDisturb = doNotDisturb;
            this.RedirectAlways = redirectAlways;
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public UccXmppPresenceState OwnPresence { get; set; }

        [DataMember]
        public string OwnPresenceMessage { get; set; }

        [DataMember]
        public UccTelephonyUserState OwnTelephonyState { get; set; }

        /// <summary>
        /// Only the hash travels in the event, not the image data.
        /// </summary>
        [DataMember]
        public string OwnAvatarHash { get; set; }

        [DataMember]
        public string OwnName { get; set; }

        [DataMember]
        public bool DoNotDisturb { get; set; }

        [DataMember]
        public bool RedirectAlways { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccOwnPresenceEvent; } set { } }

        /// <summary>
        /// Grouped under the own-state-and-settings bit together with
        /// UccPhoneSelectionChangedEvent.
        /// </summary>
        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccOwnStateAndSettingsEvents; } set { } }

        #endregion // Properties
    }
}
