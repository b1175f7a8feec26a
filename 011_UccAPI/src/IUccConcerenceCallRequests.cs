/*
 * Declares a session-based WCF contract for conference rooms. Room-wide operations take a room id,
 * while per-participant ones such as mute, listen, want-to-talk and hangup take a call id.
 * GetAllConferences returns a string list, and GetAllConferenceCallsInRoom returns the call
 * objects for one room id.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace UccAPI
{
    [ServiceContract(Namespace = "http://cyteren/ucclient", Name = "UccConcerenceCallRequests",
        SessionMode = SessionMode.Required)]
    public interface IUccConcerenceCallRequests
    {
        [OperationContract]
        void TransferToConference(string uciRoomId, string uciCallId);
        
        [OperationContract]
        void JoinToConference(string uciRoomId, string phoneId);

        [OperationContract]
        void MuteToConference(string uciCallId, bool mute);

        [OperationContract]
        void ListenToConference(string uciCallId, bool listen);
        
        [OperationContract]
        void WantToTalkToConference(string uciCallId);
        
        [OperationContract]
        void CallNumberToConference(string uciRoomId, string number);
        
        [OperationContract]
        void HangupConferenceCall(string uciCallId);

        [OperationContract]
        void LeaveConference(string uciRoomId);

        [OperationContract]
        void QuitConference(string uciRoomId);
        
        [OperationContract]
        List<string> GetAllConferences();
        
        [OperationContract]
        List<UccConferenceCall> GetAllConferenceCallsInRoom(string uciRoomId);

        [OperationContract]
        void AllHearInRoom(string uciRoomId);
        
        [OperationContract]
        void AllCanSpeakInRoom(string uciRoomId);
        
        /// <summary>
        /// Despite the room wording this takes a call id, so it names a participant rather than a
        /// room.
        /// </summary>
        [OperationContract]
        void OnlyOneCanSpeakInRoom(string uciCallId);
        
        [OperationContract]
        void StartManagedConferenceById(string uciRoomId, string phoneId);
    }
}
