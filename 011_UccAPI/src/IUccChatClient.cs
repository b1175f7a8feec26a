/*
 * Declares a session-based WCF contract for chat: one-to-one and multi-user sessions are created
 * and return string ids, the messaging, typing, history, naming and leave operations take a
 * sessionId, and file transfer is keyed by jabber id or stream id instead.
 */
namespace UccAPI
{
    #region UCC6

    using System.Collections.Generic;
    using System.ServiceModel;

    #endregion

    [ServiceContract(Namespace = "http://cyteren/ucclient", Name = "UccChatClient",
     SessionMode = SessionMode.Required)]
    public interface IUccChatClient
    {
        [OperationContract]
        string CreateChatSession(string jabberId, bool showChatTab);

        [OperationContract]
        string CreateMultiUserChatSession();

        [OperationContract]
        void LeaveChatSession(string sessionId);

        [OperationContract]
        void InviteToMultiUserChat(string sessionId, string jabberId);

        [OperationContract]
        string SendMessage(string sessionId, string messageText, bool showChatTab);
        
        [OperationContract]
        void SendTypingNotification(string sessionId, bool typing);

        [OperationContract]
        List<UccChatMessage> GetMessages(string sessionId);

        [OperationContract]
        string GeSessionName(string sessionId);

        [OperationContract]
        string GetJabberIdForSession(string sessionId);

        /// <summary>
        /// SendFile is keyed by a jabber id and a file path rather than by a session, while
        /// AcceptFile and RejectFile take a stream id.
        /// </summary>
        [OperationContract]
        void SendFile(string jabberId, string filePath);

        [OperationContract]
        void AcceptFile(string streamID);

        [OperationContract]
        void RejectFile(string streamID);
    }
}
