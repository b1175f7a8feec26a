/*
 * Keeps the message history of one chat, either one-to-one or a multi-user room, and turns each
 * incoming or outgoing step into an event on UccEventQueue. For a room, the constructor registers
 * this object as the room's message, invitation-rejection and participant-status listener. The
 * room library then calls processPacket, joined and left, which split the sender's nickname into
 * an account id and a display name before recording a message or a participant change. In this
 * file the listeners are registered only for rooms, so a session without a room gets messages only
 * through the internal Add and notification methods. LeaveMultiUserChat and DestroyMultiUserChat
 * remove the same three listeners before leaving or destroying the room.
 */
using System;
using System.Collections.Generic;
using java.util;
using org.jivesoftware.smackx.muc;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack;
using org.jivesoftware.smack.filter;
using NLog;

namespace UccAPI
{
    public class UccChatSession : InvitationRejectionListener, ParticipantStatusListener, PacketListener
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        private UccChatClient m_chatClient;
        /// <summary>
        /// Full sender id of the last received message, resource included. It is reset to empty
        /// when an error or offline notice arrives from exactly that full id.
        /// </summary>
        public string LastReceivedJabberId;
        /// <summary>
        /// Set together with the next field by ComposingNotificationRequested, from the sender and
        /// packet that asked for typing notices.
        /// </summary>
        public string ComposingRequestedForPacketId;
        public string ComposingRequestedForJabberId;

        /// <summary>
        /// History in arrival order, appended by the three Add methods. GetChatMessages hands out
        /// copies of this list.
        /// </summary>
        private List<UccChatMessage> m_chatMessages;
        /// <summary>
        /// Holds parsed account ids added by joined and removed by left. Because it is a list, the
        /// same id can be held twice.
        /// </summary>
        private List<string> m_multiUserChatParticipants;
        /// <summary>
        /// Null for one-to-one sessions and after DestroyMultiUserChat, so it is checked before
        /// each use.
        /// </summary>
        private MultiUserChat m_multiUserChat;
        /// <summary>
        /// Fixed at construction from whether a room was passed. It stays true even after
        /// DestroyMultiUserChat clears the room reference.
        /// </summary>
        private bool m_isMultiUserChat;
        private bool m_isOwnMultiUserChat;
        /// <summary>
        /// Set once an offline notice arrives under this session's own room nickname. From then on
        /// SendMultiUserChatMessageInternal refuses to send.
        /// </summary>
        private bool m_isMultiUserChatClosed;
        /// <summary>
        /// Own nickname in the room. Messages, joins and leaves whose resource equals it are
        /// skipped, and in ReceivedOfflineNotification it is the only nickname that closes the
        /// room.
        /// </summary>
        private string m_ownMultiUserChatNickName;
        /// <summary>
        /// Domain appended in processPacket to a nickname that has neither an angle-bracket part
        /// nor an @.
        /// </summary>
        private string m_ownDomain;

        public string SessionId;
        public string JabberId;

        /// <summary>
        /// The own-room flag is forced to false when no room is passed, so DestroyMultiUserChat
        /// returns at once for one-to-one sessions whatever the caller passed.
        /// </summary>
        internal UccChatSession(UccChatClient chatClient, string sessionId, string jabberId, MultiUserChat multiUserChat, bool isOwnMultiUserChat, string ownMultiUserChatNickName, string ownDomain)
        {
            SessionId = sessionId;
            m_chatMessages = new List<UccChatMessage>();
            m_multiUserChatParticipants = new List<string>();

            m_chatClient = chatClient;
            JabberId = jabberId;
            m_multiUserChat = multiUserChat;
            m_isMultiUserChat = m_multiUserChat != null;
            m_isMultiUserChatClosed = false;
            m_isOwnMultiUserChat = m_isMultiUserChat ? isOwnMultiUserChat : false;
            m_ownMultiUserChatNickName = ownMultiUserChatNickName;
            m_ownDomain = ownDomain;

            // After these registrations the room library can call processPacket, joined and left
            // on this object; LeaveMultiUserChat and DestroyMultiUserChat undo exactly these
            // three.
            if (m_multiUserChat != null)
            {
                m_logger.Trace("Register callbacks");
                m_multiUserChat.addInvitationRejectionListener(this);
                m_multiUserChat.addMessageListener(this);
                m_multiUserChat.addParticipantStatusListener(this);
            }
        }

        public bool IsMultiUserChat
        {
            get
            {
                return m_isMultiUserChat;
            }
        }

        public bool IsOwnMultiUserChat
        {
            get
            {
                return m_isOwnMultiUserChat;
            }
        }

        /// <summary>
        /// Returns a new list holding the same message objects. Callers can add or remove entries
        /// without touching the history, but the message objects themselves are shared with it.
        /// </summary>
        public List<UccChatMessage> GetChatMessages()
        {
            List<UccChatMessage> chatMessages = new List<UccChatMessage>(m_chatMessages);
            return chatMessages;
        }

        /// <summary>
        /// Stores the message under the sender's id with the resource removed, and asks the chat
        /// client for a display name when none is given. It then queues a message event and
        /// afterwards a PeerStoppedTyping event for that bare id.
        /// </summary>
        internal void AddReceivedChatMessage(string jabberIdSender, string packetId, string messageText, DateTime timestamp, string displayName)
        {
            LastReceivedJabberId = jabberIdSender;
            string jabberIdPeer = UccUtils.RemoveResourceFromJabberId(jabberIdSender);
            string resource = UccUtils.GetResourceFromJabberId(jabberIdSender);

            if (string.IsNullOrEmpty(displayName))
            {
                displayName = m_chatClient.GetDisplayNameForJabberId(jabberIdSender);
            }
            
            UccChatMessage chatMessage = new UccChatMessage(jabberIdPeer, packetId, SessionId, messageText, false, timestamp, displayName);
            m_chatMessages.Add(chatMessage);

            // Where AddSentChatMessage passes its showChatTab flag, received messages always pass
            // true. The following false and 0 are the error flag and code that
            // AddReceivedChatMessageError fills in.
            UccChatMessageEvent eventInfo = new UccChatMessageEvent(chatMessage, true, false, 0, IsMultiUserChat);
            UccEventQueue.Enqueue(eventInfo);
            ReceiveComposingNotification(jabberIdPeer, packetId, false);
        }

        /// <summary>
        /// Follows the same steps as AddReceivedChatMessage, except that the display name always
        /// comes from the client lookup and the event carries true plus errorCode.
        /// LastReceivedJabberId is cleared only if it equals this full sender id.
        /// </summary>
        internal void AddReceivedChatMessageError(string jabberIdSender, string packetId, string messageText, DateTime timestamp, int errorCode)
        {
            if (LastReceivedJabberId == jabberIdSender)
            {
                LastReceivedJabberId = "";
            }
            string jabberIdPeer = UccUtils.RemoveResourceFromJabberId(jabberIdSender);
            string resource = UccUtils.GetResourceFromJabberId(jabberIdSender);
            string displayName = m_chatClient.GetDisplayNameForJabberId(jabberIdSender);

            UccChatMessage chatMessage = new UccChatMessage(jabberIdPeer, packetId, SessionId, messageText, false, timestamp, displayName);
            m_chatMessages.Add(chatMessage);

            UccChatMessageEvent eventInfo = new UccChatMessageEvent(chatMessage, true, true, errorCode, IsMultiUserChat);
            UccEventQueue.Enqueue(eventInfo);
            ReceiveComposingNotification(jabberIdPeer, packetId, false);
        }

        /// <summary>
        /// The message is stored with the session's JabberId as peer, Outbound true and an empty
        /// display name. Unlike the received paths, no typing event follows.
        /// </summary>
        internal void AddSentChatMessage(string packetId, string messageText, DateTime timestamp, bool showChatTab)
        {
            UccChatMessage chatMessage = new UccChatMessage(JabberId, packetId, SessionId, messageText, true, timestamp, "");
            m_chatMessages.Add(chatMessage);

            UccChatMessageEvent eventInfo = new UccChatMessageEvent(chatMessage, showChatTab, false, 0, IsMultiUserChat);
            UccEventQueue.Enqueue(eventInfo);
        }

        internal void ComposingNotificationRequested(string jabberIdSender, string packetId)
        {
            ComposingRequestedForJabberId = jabberIdSender;
            ComposingRequestedForPacketId = packetId;
        }

        /// <summary>
        /// Composing true maps to PeerStartedTyping and false to PeerStoppedTyping. The sender id
        /// goes into the event's peer slot and the display name is left empty.
        /// </summary>
        internal void ReceiveComposingNotification(string jabberIdSender, string packetId, bool composing)
        {
            UccChatSessionEvent eventInfo = new UccChatSessionEvent(
                SessionId, 
                composing ? UccChatSessionInfo.PeerStartedTyping : UccChatSessionInfo.PeerStoppedTyping,
                false, false, IsMultiUserChat, jabberIdSender, string.Empty);
            UccEventQueue.Enqueue(eventInfo);
        }

        /// <summary>
        /// A one-to-one session reports any offline notice as PeerWentOffline. A room session
        /// reacts only to a notice from the room's own id under its own nickname, marks the room
        /// closed and reports ModeratorClosedMultiUserChat. Any other sender in a room session
        /// yields no event.
        /// </summary>
        internal void ReceivedOfflineNotification(string jabberIdSender)
        {
            if (LastReceivedJabberId == jabberIdSender)
            {
                LastReceivedJabberId = "";
            }

            if (IsMultiUserChat)
            {
                string jabberIdPeer = UccUtils.RemoveResourceFromJabberId(jabberIdSender);
                if (jabberIdPeer == JabberId)
                {
                    string resource = UccUtils.GetResourceFromJabberId(jabberIdSender);
                    // Any nickname other than m_ownMultiUserChatNickName returns here without an
                    // event.
                    if (resource != m_ownMultiUserChatNickName)
                    {
                        return;
                    }

                    string displayName = string.Empty;
                    string accountName = string.Empty;
                    // A nickname such as "Ab <cd@ef>" is split at the first '<': index 3 gives
                    // display name "Ab" after trimming and, with length 10, Substring(4, 5) gives
                    // account "cd@ef". Any other nickname is used for both values.
                    if (resource.Contains("<") && resource.EndsWith(">"))
                    {
                        int indexOfOpeningMark = resource.IndexOf("<");
                        displayName = resource.Substring(0, indexOfOpeningMark).Trim();
                        accountName = resource.Substring(indexOfOpeningMark + 1, resource.Length - indexOfOpeningMark - 2).Trim();
                    }
                    else
                    {
                        accountName = resource;
                        displayName = resource;
                    }
                    // From here on SendMultiUserChatMessageInternal returns an empty id without
                    // sending.
                    m_isMultiUserChatClosed = true;
                    UccChatSessionEvent eventInfo = new UccChatSessionEvent(SessionId, UccChatSessionInfo.ModeratorClosedMultiUserChat, false, false, IsMultiUserChat, accountName, displayName);
                    UccEventQueue.Enqueue(eventInfo);
                }
            }
            else
            {
                UccChatSessionEvent eventInfo = new UccChatSessionEvent(
                    SessionId, UccChatSessionInfo.PeerWentOffline, false, false, IsMultiUserChat, jabberIdSender, string.Empty);
                UccEventQueue.Enqueue(eventInfo);
            }
        }


        internal void MultiUserChatPeerJoined(string jabberId, string displayName)
        {
            // List.Add accepts duplicates, and List.Remove in MultiUserChatPeerLeft drops only the
            // first match, so an id added twice must leave twice before it is gone.
            m_multiUserChatParticipants.Add(jabberId);
            UccChatSessionEvent eventInfo = new UccChatSessionEvent(
                SessionId, UccChatSessionInfo.PeerJoinedMultiUserChat, false, false, IsMultiUserChat, jabberId, displayName);
            UccEventQueue.Enqueue(eventInfo);
        }

        internal void MultiUserChatPeerLeft(string jabberId, string displayName)
        {
            m_multiUserChatParticipants.Remove(jabberId);
            UccChatSessionEvent eventInfo = new UccChatSessionEvent(
                SessionId, UccChatSessionInfo.PeerLeftMultiUserChat, false, false, IsMultiUserChat, jabberId, displayName);
            UccEventQueue.Enqueue(eventInfo);
        }

        #region interface InvitationRejectionListener

        /// <summary>
        /// This handler and the other empty ones in this region exist to satisfy the listener
        /// interfaces; these notices raise no event.
        /// </summary>
        public void invitationDeclined(string invitee, string reason)
        {
        }

        public void adminGranted(string str)
        {
        }

        public void adminRevoked(string str)
        {
        }

        public void banned(string str1, string str2, string str3)
        {
        }

        /// <summary>
        /// Called by the room library with the full occupant id. The resource part is the nickname,
        /// which is parsed into an id and a display name before MultiUserChatPeerJoined records it.
        /// </summary>
        public void joined(string jabberIdJoined)
        {
            m_logger.Trace("Multi user chat joined: {0}", jabberIdJoined);
            string jabberId = jabberIdJoined;
            string accountName = UccUtils.RemoveResourceFromJabberId(jabberId);
            string resource = UccUtils.GetResourceFromJabberId(jabberId);

            // Own joins are not reported as peers.
            if (resource == m_ownMultiUserChatNickName)
            {
                return;
            }

            string displayName = string.Empty;
            string jabberIdPeer = string.Empty;

            // Same "Ab <cd@ef>" split as in ReceivedOfflineNotification. Unlike processPacket, a
            // bare nickname is used as the id without appending m_ownDomain.
            if (resource.Contains("<") && resource.EndsWith(">"))
            {
                int indexOfOpeningMark = resource.IndexOf("<");
                displayName = resource.Substring(0, indexOfOpeningMark).Trim();
                jabberIdPeer = resource.Substring(indexOfOpeningMark + 1, resource.Length - indexOfOpeningMark - 2).Trim();
            }
            else
            {
                jabberIdPeer = resource;
                displayName = resource;
            }

            MultiUserChatPeerJoined(jabberIdPeer, displayName);
        }

        public void kicked(string str1, string str2, string str3)
        {
        }

        /// <summary>
        /// Mirror of joined: it skips the own nickname, parses the nickname the same way and
        /// reports PeerLeftMultiUserChat through MultiUserChatPeerLeft.
        /// </summary>
        public void left(string jabberIdLeft)
        {
            m_logger.Trace("Multi user chat left: {0}", jabberIdLeft);
            string jabberId = jabberIdLeft;
            string accountName = UccUtils.RemoveResourceFromJabberId(jabberId);
            string resource = UccUtils.GetResourceFromJabberId(jabberId);

            if (resource == m_ownMultiUserChatNickName)
            {
                return;
            }

            string displayName = string.Empty;
            string jabberIdPeer = string.Empty;

            if (resource.Contains("<") && resource.EndsWith(">"))
            {
                int indexOfOpeningMark = resource.IndexOf("<");
                displayName = resource.Substring(0, indexOfOpeningMark).Trim();
                jabberIdPeer = resource.Substring(indexOfOpeningMark + 1, resource.Length - indexOfOpeningMark - 2).Trim();
            }
            else
            {
                jabberIdPeer = resource;
                displayName = resource;
            }

            MultiUserChatPeerLeft(jabberIdPeer, displayName);
        }

        public void membershipGranted(string str)
        {
        }

        public void membershipRevoked(string str)
        {
        }

        public void moderatorGranted(string str)
        {
        }

        public void moderatorRevoked(string str)
        {
        }

        public void nicknameChanged(string str1, string str2)
        {
        }

        public void ownershipGranted(string str)
        {
        }

        public void ownershipRevoked(string str)
        {
        }

        public void voiceGranted(string str)
        {
        }

        public void voiceRevoked(string str)
        {
        }

        #endregion

        #region PacketListener

        /// <summary>
        /// Turns a room message into a stored message and event. Null packets, packets without body
        /// text and packets under the own nickname produce nothing. Any exception thrown while
        /// processing ends the packet with no event.
        /// </summary>
        public void processPacket(Packet receivedPacket)
        {
            if (receivedPacket == null)
            {
                return;
            }

            try
            {
                Message message = (Message)receivedPacket;

                if (message == null)
                {
                    return;
                }

                bool isError = false;
                int code = 0;

                // A missing error, or an error whose code is 0, is treated as a normal message.
                XMPPError xmppError = receivedPacket.getError();
                if (xmppError != null && xmppError.getCode() != 0)
                {
                    isError = true;
                    code = xmppError.getCode();
                    m_logger.Trace("received chat error: {0}", xmppError.getCode());
                }

                string messageText = message.getBody();

                // Packets without body text return here, whether or not they carry an error.
                if (string.IsNullOrEmpty(messageText))
                {
                    return;
                }

                string receivedPacketFrom = receivedPacket.getFrom();
                string accountName = UccUtils.RemoveResourceFromJabberId(receivedPacketFrom);
                string resource = UccUtils.GetResourceFromJabberId(receivedPacketFrom);

                if (resource == m_ownMultiUserChatNickName)
                {
                    return;
                }

                string displayName = string.Empty;
                string jabberIdPeer = string.Empty;

                // The nickname is resolved in this order: the "Ab <cd@ef>" form; a nickname
                // containing @ used as is; a bare nickname plus the own domain, so "xy" with
                // domain "dom" gives id "xy@dom" and display "xy"; otherwise the bare nickname for
                // both.
                if (resource.Contains("<") && resource.EndsWith(">"))
                {
                    int indexOfOpeningMark = resource.IndexOf("<");
                    displayName = resource.Substring(0, indexOfOpeningMark).Trim();
                    jabberIdPeer = resource.Substring(indexOfOpeningMark + 1, resource.Length - indexOfOpeningMark - 2).Trim();
                }
                else if (resource.Contains("@"))
                {
                    jabberIdPeer = resource;
                    displayName = resource;
                }
                else if (!string.IsNullOrEmpty(m_ownDomain))
                {
                    jabberIdPeer = resource + "@" + m_ownDomain;
                    displayName = resource;
                }
                else
                {
                    jabberIdPeer = resource;
                    displayName = resource;
                }

                m_logger.Trace("receivedPacket {0}", receivedPacketFrom);
                messageText = messageText.Replace("\n", "\r\n");
                // The timestamp is the local time of processing from DateTime.Now, not a time
                // taken from the packet.
                if (isError)
                {
                    AddReceivedChatMessageError(resource, message.getPacketID(), messageText, DateTime.Now, code);
                }
                else
                {
                    AddReceivedChatMessage(jabberIdPeer, message.getPacketID(), messageText, DateTime.Now, displayName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Defers the invite: the lambda captures jabberId and runs InviteToMultiUserChatSession
        /// when the chat client processes its action queue.
        /// </summary>
        internal void InviteToMultiUserChatSessionAsync(string jabberId)
        {
            m_chatClient.EnqueueAsyncChatSessionAction(() => InviteToMultiUserChatSession(jabberId), "InviteToMultiUserChatSessionAsync", false);
        }

        /// <summary>
        /// Does nothing for sessions without a room. Failures are logged and not rethrown.
        /// </summary>
        internal void InviteToMultiUserChatSession(string jabberId)
        {
            if (m_multiUserChat == null)
            {
                return;
            }

            try
            {
                m_logger.Info("Invite {0} to multi user chat.", jabberId);
                // The invite reason is the text UccUtils.GetString returns for key
                // ChatJoinChatRoomMessage.
                m_multiUserChat.invite(jabberId, UccUtils.GetString("ChatJoinChatRoomMessage"));
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not send invitation to multi user chat.", ex);
            }
        }

        /// <summary>
        /// Acts only for a room this session owns and still holds. The listeners are removed before
        /// destroy, so later room callbacks no longer reach this object.
        /// </summary>
        internal void DestroyMultiUserChat()
        {
            if (!m_isOwnMultiUserChat)
            {
                return;
            }

            if (m_multiUserChat == null)
            {
                return;
            }

            try
            {
                m_multiUserChat.removeInvitationRejectionListener(this);
                m_multiUserChat.removeMessageListener(this);
                m_multiUserChat.removeParticipantStatusListener(this);
                m_multiUserChat.destroy(UccUtils.GetString("ChatChatRoomClosing"), "");
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not destroy multi user chat.", ex);
            }
            // Cleared even when destroy threw, so a second call returns early.
            m_multiUserChat = null;
        }

        /// <summary>
        /// An owned room is destroyed instead of left; a joined room drops its listeners and then
        /// leaves. All exceptions are caught here, so callers never see one.
        /// </summary>
        internal void LeaveMultiUserChat()
        {
            try
            {
                if (!m_isMultiUserChat)
                {
                    return;
                }

                if (m_multiUserChat == null)
                {
                    return;
                }

                if (m_isOwnMultiUserChat)
                {
                    DestroyMultiUserChat();
                    return;
                }

                try
                {
                    m_multiUserChat.removeInvitationRejectionListener(this);
                    m_multiUserChat.removeMessageListener(this);
                    m_multiUserChat.removeParticipantStatusListener(this);
                    m_multiUserChat.leave();
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("Could not leave multi user chat.", ex);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns an empty string when the room is marked closed, when no room is held or when
        /// sending throws. Otherwise it returns the id read from smackMessage.
        /// </summary>
        internal string SendMultiUserChatMessageInternal(string messageText)
        {
            string packetId = "";

            try
            {
                if (m_isMultiUserChatClosed)
                {
                    m_logger.Warn("Do not send multi user chat message, session has been closed already. {0}", JabberId);
                    return packetId;
                }

                m_logger.Trace("Send multi user chat message to {0}", JabberId);
                if (m_multiUserChat != null)
                {
                    org.jivesoftware.smack.packet.Message smackMessage = new Message(JabberId, org.jivesoftware.smack.packet.Message.Type.groupchat);
                    smackMessage.setBody(messageText);

                    m_multiUserChat.sendMessage(messageText);
                    packetId = smackMessage.getPacketID();
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not sent multi user chat message", ex);
            }

            return packetId;
        }

        #endregion
    }
}
