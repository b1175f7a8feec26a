/*
 * Event describing the connection status given to clients: the overall server connection state,
 * the SIP connection state, two separate connected flags, and an error message with a numeric
 * code. It is filtered under the server-connection bit together with UccTlsStateChangedEvent.
 */
#region Using Directives

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccServerConnectionStateEvent")]
    public class UccServerConnectionStateEvent : UccEventBase
    {
        #region Constructor

        /// <summary>
        /// The parameter order differs from the property layout, since errorCode comes last. The
        /// two connected flags are both plain bool, so swapping them at a call site compiles
        /// without error.
        /// </summary>
        internal UccServerConnectionStateEvent(UccServerConnectionState connectionState,
                                               UccSipConnectionState sipConnectionState,
                                               string errorMessage,
                                               bool uciConnected, 
                                               bool sipConnected, 
                                               int errorCode)
        {
            this.ConnectionState = connectionState;
            this.SipConnectionState = sipConnectionState;
            this.ErrorMessage = errorMessage;
            this.ErrorCode = errorCode;
            this.UciConnected = uciConnected;
            this.SipConnected = sipConnected;
        }

        #endregion // Constructor
        
        #region Properties

        [DataMember]
        public UccServerConnectionState ConnectionState { get; set; }

        [DataMember]
        public UccSipConnectionState SipConnectionState { get; set; }

        /// <summary>
        /// Text and code are passed through as given; the constructor does not check them against
        /// the connection states.
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Indicates, whether UCC API client is connected to server
        /// </summary>
        [DataMember]
        public bool UciConnected { get; set; }

        /// <summary>
        /// Indicates, whether UCC API client is connected to SIP registrar
        /// </summary>
        [DataMember]
        public bool SipConnected { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccServerConnectionStateEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccServerConnectionEvents; } set { } }

        #endregion // Properties
    }
}
