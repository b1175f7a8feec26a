/*
 * Declares the session-based WCF contract for call control: listing call ids, reading one call's
 * state, placing calls from a phone or a number, and acting on existing calls by their string ids
 * with hold, resume, conference, forward, transfer, park, DTMF, voicemail and consultation
 * operations. Where an action needs a device, a separate phone id is passed alongside the call id.
 */
namespace UccAPI
{
    #region Using directives

    using System.Collections.Generic;
    using System.Drawing;
    using System.ServiceModel;

    #endregion

    /// <summary>
    /// SessionMode.Required means any binding that exposes this contract must support sessions; WCF
    /// refuses to open the host otherwise.
    /// </summary>
    [ServiceContract(Namespace = "http://cyteren/ucclient", Name = "UccCallRequests",
     SessionMode = SessionMode.Required)]
    public interface IUccCallRequests
    {
        [OperationContract]
        List<string> GetCallIds();

        [OperationContract]
        UccCall GetCallState(string uciCallId);

        [OperationContract]
        string PlaceCallWithPhone(string calledAddress, string phoneId, string callId);

        [OperationContract]
        string PlaceCallWithNumber(string calledAddress, string originatingNumber, string uciCallId);

        [OperationContract]
        void HangupCall(string uciCallId);

        [OperationContract]
        void Hold(string uciCallId);

        [OperationContract]
        void Resume(string uciCallId, string phoneId);

        [OperationContract]
        void Conference(List<string> uciCallIds, string phoneId);

        [OperationContract]
        void Forward(string uciCallId, string destination);

        /// <summary>
        /// Argument order matters: the first id names the active call and the second the call on
        /// hold.
        /// </summary>
        [OperationContract]
        void Transfer(string uciCallIdActive, string uciCallIdOnHold);

        [OperationContract]
        void SwitchPhone(string uciCallId);

        [OperationContract]
        void Monitor(string uciCallId);

        [OperationContract]
        void ParkAndOrbit(string uciCallId, string parkAndOrbitNumber, string phoneId);

        [OperationContract]
        void CallVoicemailBox(string phoneId);

        [OperationContract]
        void GrabVoicemailBoxCallerWithPhone(string uciCallId, string phoneId);

        [OperationContract]
        void TransferToVoicemailBox(string uciCallId, string mailboxId);

        /// <summary>
        /// Returns nothing, so any waiting state cannot come back through this call's return value.
        /// </summary>
        [OperationContract]
        void GetCurrentMessageWaitingState();

        [OperationContract]
        void PlayDtmf(string uciCallId, string dtmfDigits);

        [OperationContract]
        Image GetImageOfHash(string avatarHash);

        [OperationContract]
        string PlaceConsultationCallWithPhone(string destination, string phoneId, string requestedCallId, string uciCallId);

        [OperationContract]
        void TransferConsultationCall(string str);

        [OperationContract]
        void TransferToConferenceConsultationCall(string str);

    }
}
