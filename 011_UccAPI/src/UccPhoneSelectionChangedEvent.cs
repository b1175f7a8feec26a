/*
 * Event reporting the current phone selection, the primary phone id plus the list of phone ids,
 * sent to clients that filter on own state and settings.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccPhoneSelectionChangedEvent")]
    public class UccPhoneSelectionChangedEvent : UccEventBase
    {
        #region Constructor

        internal UccPhoneSelectionChangedEvent(String primaryPhoneId, List<string> phoneIds)
        {
            PrimaryPhoneId = primaryPhoneId;
            // The list is kept by reference, so changes to the caller's list before delivery
            // appear in the serialized event; a null is stored as it is.
            PhoneIds = phoneIds;
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public string PrimaryPhoneId { get; set; }

        [DataMember]
        public List<string> PhoneIds { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccPhoneSelectionChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccOwnStateAndSettingsEvents; } set { } }

        #endregion // Properties
    }
}
