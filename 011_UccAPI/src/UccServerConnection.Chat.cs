/*
 * Implements the chat contract on the server connection by handing each call and its arguments
 * unchanged to m_chatClient. What that client returns is passed back as is, and any exception it
 * throws reaches the caller. This part adds no checks, locking or state of its own.
 */
using System.Collections.Generic;

namespace UccAPI
{
    /// <summary>
    /// The chat contract of the server connection: each operation is done by the chat client,
    /// which the connection logs in and out with the UC server when the settings ask for chat.
    /// </summary>
    public partial class UccServerConnection : IUccChatClient
    {
        public string CreateChatSession(string jabberId, bool showChatTab)
        {
            return m_chatClient.CreateOrFindChatSession(jabberId, showChatTab);
        }

        /// <summary>
        /// The session id comes back straight from the client's CreateNewMultiUserChatAsync call,
        /// with nothing awaited here.
        /// </summary>
        public string CreateMultiUserChatSession()
        {
            return m_chatClient.CreateNewMultiUserChatAsync();
        }

        /// <summary>
        /// This and the other void members drop any value the chat client call returns, so they
        /// report no outcome to the caller.
        /// </summary>
        public void LeaveChatSession(string sessionId)
        {
            m_chatClient.LeaveChatSessionAsync(sessionId);
        }

        public void InviteToMultiUserChat(string sessionId, string jabberId)
        {
            m_chatClient.InviteToMultiUserChatSessionAsync(sessionId, jabberId);
        }

        public string SendMessage(string sessionId, string messageText, bool showChatTab)
        {
            return m_chatClient.SendChatMessageToSession(sessionId, messageText, showChatTab);
        }

        public void SendTypingNotification(string sessionId, bool typing)
        {
            m_chatClient.SendTypingNotificationToSession(sessionId, typing);
        }

        public List<UccChatMessage> GetMessages(string sessionId)
        {
            return m_chatClient.GetMessagesForSession(sessionId);
        }

        /// <summary>
        /// GeSessionName returns the name the chat client gives for the session as its display
        /// name.
        /// </summary>
        public string GeSessionName(string sessionId)
        {
            return m_chatClient.GetDisplayNameForSession(sessionId);
        }

        public string GetJabberIdForSession(string sessionId)
        {
            return m_chatClient.GetJabberIdForSession(sessionId);
        }

        public void SendFile(string jabberId, string filePath)
        {
            m_chatClient.SendFileAsync(jabberId, filePath);
        }

        /// <summary>
        /// AcceptFile and RejectFile take the stream id of an offered file and answer that offer
        /// through the chat client.
        /// </summary>
        public void AcceptFile(string streamID)
        {
            m_chatClient.AcceptFile(streamID);
        }

        public void RejectFile(string streamID)
        {
            m_chatClient.RejectFile(streamID);
        }
    }
}
