// Stand-in for the call record of the UccSipPhone library (the managed wrapper of the pjsua SIP
// user agent). UccSipUserAgent hands a fresh copy of it to every call callback.
using System;

namespace UccSipPhone
{
    public class UccSipCallInfo
    {
        public int PjSuaAccId { get; set; }

        public int PjSuaCallId { get; set; }

        public string SipCallId { get; set; }

        /// <summary>
        /// UCI call the server tagged the INVITE with; empty when untagged.
        /// </summary>
        public string UciCallId { get; set; }

        public string RemoteUri { get; set; }

        public string RemoteContact { get; set; }

        public string PAssertedIdentity { get; set; }

        public bool AutoAnswer { get; set; }

        public bool Accepted { get; set; }

        public DateTime TimestampCreated { get; set; }

        public int PjSuaCallState { get; set; }

        public int PjSuaCallReason { get; set; }

        public string CallReasonMessage { get; set; }

        public int AsteriskHangupCauseCode { get; set; }

        public string AsteriskHangupCause { get; set; }

        public bool Disconnected { get; set; }

        public int PjSuaAudioState { get; set; }

        public bool IsUsingSrtp { get; set; }

        public int PeerVideoWindowHandle { get; set; }

        public int PeerVideoWidth { get; set; }

        public int PeerVideoHeight { get; set; }

        public bool ReceivingVideo { get; set; }

        public int VideoCaptureDevice { get; set; }

        public bool TransmittingVideo { get; set; }

        /// <summary>
        /// Takes over the state of a newer report of the same call. Ids, the UCI link and the
        /// audio and video values set by their own callbacks stay.
        /// </summary>
        public void Update(UccSipCallInfo newer)
        {
            RemoteUri = newer.RemoteUri;
            RemoteContact = newer.RemoteContact;
            PAssertedIdentity = newer.PAssertedIdentity;
            PjSuaCallState = newer.PjSuaCallState;
            PjSuaCallReason = newer.PjSuaCallReason;
            CallReasonMessage = newer.CallReasonMessage;
            AsteriskHangupCauseCode = newer.AsteriskHangupCauseCode;
            AsteriskHangupCause = newer.AsteriskHangupCause;
            Disconnected = newer.Disconnected;
        }

        internal UccSipCallInfo Copy()
        {
            return (UccSipCallInfo)MemberwiseClone();
        }
    }
}
