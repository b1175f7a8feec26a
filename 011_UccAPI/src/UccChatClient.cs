/*
 * Runs the XMPP side of the client on top of the Smack library: it logs in and out, tracks
 * one-to-one and multi-user chat sessions, relays typing and offline events, and sends and
 * receives files. Work that talks to the server is mostly wrapped in delegates and handed to the
 * inherited sequential action queue, while the Smack listener callbacks run directly on Smack's
 * threads. Chat sessions are kept in two maps, by peer or room address and by generated session
 * id, and one lock on the address map guards both. Results reach the rest of the program only as
 * events pushed onto UccEventQueue, or through the CustomUccChatMessageEvent delegate for
 * property-only messages. Login must succeed before most calls do anything, because they check the
 * connection field first and return quietly when it is null.
 */
using System;
using java.util;

using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smackx;
using org.jivesoftware.smackx.muc;
using org.jivesoftware.smackx.filetransfer;
using java.io;

namespace UccAPI
{
    /// <summary>
    /// The instance is its own Smack listener and packet filter, so Login registers `this` for
    /// every callback and Logout must remove the same registrations.
    /// </summary>
    internal class UccChatClient : UccSequentialActionProcessor, ConnectionListener, PacketListener, PacketFilter, MessageEventNotificationListener, MessageEventRequestListener, InvitationListener, FileTransferListener
    {
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();
        private const string ChatRoomServiceName = "chatrooms";
        private UccConnectionSettings m_connectionSettings;
        private XMPPConnection m_xmppConnection;
        private MessageEventManager m_xmppMessageEventManager;
        private string m_multiUserChatNickName;
        private string m_ownDomain;
        /// <summary>
        /// Session by peer or room address; processPacket and the notification handlers key it by
        /// the sender with its resource removed, while CreateOrFindChatSession uses the address
        /// exactly as given.
        /// </summary>
        private Dictionary<string, UccChatSession> m_jabberIdToChatSessions;
        /// <summary>
        /// Session by generated GUID string; every insert and removal in this class touches both
        /// maps together, under the lock on m_jabberIdToChatSessions.
        /// </summary>
        private Dictionary<string, UccChatSession> m_sessionIdToChatSessions;
        private List<UccRosterEntry> m_rosterEntries;
        /// <summary>
        /// Roster lookups by display name and by roster user address, rebuilt from scratch on each
        /// login by CacheRosterEntries; with duplicate display names the last entry read wins.
        /// </summary>
        private ConcurrentDictionary<string, UccRosterEntry> m_displayNameToRosterEntry;
        private ConcurrentDictionary<string, UccRosterEntry> m_jabberIdToRosterEntry;
        private FileTransferManager m_fileTransferManager;
        /// <summary>
        /// Outgoing files waiting for a DoSendFile task; each SendFile call adds exactly one item
        /// and starts exactly one task, and the queue object is also its own lock.
        /// </summary>
        private Queue<UccFileTransmitInfo> m_fileTransmitQueue = new Queue<UccFileTransmitInfo>();
        /// <summary>
        /// Incoming transfer offers keyed by stream id, held until AcceptFile or RejectFile takes
        /// them or Logout rejects them all; the dictionary is its own lock.
        /// </summary>
        private Dictionary<string, FileTransferRequest> m_pendingFiletransferRequestes = new Dictionary<string, FileTransferRequest>();
        /// <summary>
        /// Serialises Login and Logout so connection setup and teardown never interleave.
        /// </summary>
        private object m_xmppConnectionLock = new object();
        /// <summary>
        /// Kept even while disconnected, so the last requested state survives and is reported by
        /// OwnPresenceState.
        /// </summary>
        private UccXmppPresenceState m_ownPresenceState;
        private string m_ownPresenceMessage = String.Empty;
        private string m_ownUserName = String.Empty;
        /// <summary>
        /// Invoked from processPacket with the sender address and the string properties of a
        /// body-less message flagged with IsCustomUccClientMessage.
        /// </summary>
        internal CustomUccChatMessageEventHandler CustomUccChatMessageEvent;

        /// <summary>
        /// Only builds empty collections and strings; no connection exists until a queued Login
        /// runs.
        /// </summary>
        internal UccChatClient()
        {
            m_logger.Trace("()");
            m_jabberIdToChatSessions = new Dictionary<string, UccChatSession>();
            m_sessionIdToChatSessions = new Dictionary<string, UccChatSession>();
            m_multiUserChatNickName = string.Empty;
            m_ownUserName = string.Empty;
            m_ownDomain = string.Empty;
            m_rosterEntries = new List<UccRosterEntry>();
            m_displayNameToRosterEntry = new ConcurrentDictionary<string, UccRosterEntry>();
            m_jabberIdToRosterEntry = new ConcurrentDictionary<string, UccRosterEntry>();
        }

        /// <summary>
        /// Adds nothing of its own and passes straight to the base class.
        /// </summary>
        public void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Queues the login instead of running it, so it runs in order with other queued actions;
        /// isEssential is false here.
        /// </summary>
        internal void LoginAsync(UccConnectionSettings settings, UccXmppPresenceState ownPresenceState, string ownPresenceMessage, string ownUserName)
        {
            m_logger.Trace("");
            EnqueueSequentialAction(delegate
            {
                Login(settings, ownPresenceState, ownPresenceMessage, ownUserName);
            }, "Chat Login", false);
        }

        /// <summary>
        /// Either keeps the current connection and only refreshes presence, or tears everything
        /// down and builds a new connection: configure, connect, log in, publish presence, register
        /// listeners, enable file transfer, then load the roster. Any exception part way through
        /// triggers Logout, so a half-built connection never stays in the fields.
        /// </summary>
        private void Login(UccConnectionSettings settings, UccXmppPresenceState ownPresenceState, string ownPresenceMessage, string ownUserName)
        {
            lock (m_xmppConnectionLock)
            {
                m_logger.Trace("");
                try
                {
                    // Reuse needs a live, authenticated connection and identical host, login id,
                    // password and SSL flag; the port is not among the compared values, so a
                    // change of port alone keeps the old connection.
                    if (m_xmppConnection != null
                        && m_xmppConnection.isConnected()
                        && m_xmppConnection.isAuthenticated()
                        && settings.NetworkHost == m_connectionSettings.NetworkHost
                        && settings.LoginId == m_connectionSettings.LoginId
                        && settings.Password == m_connectionSettings.Password
                        && settings.UseSslForXmpp == m_connectionSettings.UseSslForXmpp)
                    {
                        m_logger.Info("Keep chat session running, just update own presence");
                        SetOwnPresence(ownPresenceState, ownPresenceMessage);
                        return;
                    }

                    // Runs even when nothing is connected; Logout copes with null fields and
                    // resets queues and pending transfers.
                    Logout();

                    m_connectionSettings = settings;
                    m_ownPresenceState = ownPresenceState;
                    m_ownPresenceMessage = ownPresenceMessage;
                    string host = m_connectionSettings.NetworkHost;
                    int port = m_connectionSettings.UciPort;
                    string loginId = m_connectionSettings.LoginId;
                    string password = m_connectionSettings.Password;
                    bool useSslForXmpp = m_connectionSettings.UseSslForXmpp;
                    m_ownUserName = ownUserName;
                    // The host is only a first guess at the domain; it is replaced by the server's
                    // service name after login.
                    m_ownDomain = host;
                    // Nickname format is the user name followed by loginId@domain in angle
                    // brackets; it is built again below once the real domain is known.
                    m_multiUserChatNickName = String.Format("{0} <{1}@{2}>", m_ownUserName, loginId, m_ownDomain);

                    m_logger.Info("Login as chat client. Host: {0}:{1}, loginID: {2}, useSSL: {3}", host, port, loginId, useSslForXmpp);

                    ConnectionConfiguration configuration = new ConnectionConfiguration(host, port);
                    // The SSL setting only switches the connection security mode between enabled
                    // and disabled; the following lines set the certificate checks, SASL and
                    // domain matching.
                    configuration.setSecurityMode(useSslForXmpp ? ConnectionConfiguration.SecurityMode.enabled : ConnectionConfiguration.SecurityMode.disabled);
                    configuration.setSelfSignedCertificateEnabled(true);
                    configuration.setVerifyChainEnabled(false);
                    configuration.setVerifyRootCAEnabled(false);
                    configuration.setSASLAuthenticationEnabled(false);
                    configuration.setNotMatchingDomainCheckEnabled(false);
                    configuration.setExpiredCertificatesCheckEnabled(false);

                    // A constructor never yields null, so the two null checks below always pass;
                    // connection work starts at connect().
                    m_xmppConnection = new XMPPConnection(configuration);
                    if (m_xmppConnection != null)
                    {
                        m_xmppMessageEventManager = new MessageEventManager(m_xmppConnection);
                        if (m_xmppMessageEventManager != null)
                        {
                            m_logger.Info("Connect to chat server");
                            // connect and login block this queued action until the server answers
                            // or throws, which the catch below handles.
                            m_xmppConnection.connect();

                            m_logger.Info("Login on chat server");
                            // The resource carries a fixed marker prefix plus the Windows user and
                            // machine name; SendFile and SendCustomUccClientMessage look for that
                            // marker in other users' resources to spot peers running this client.
                            string resource = "CyterenUcClient-" + Environment.UserName + "-" + Environment.MachineName;
                            m_xmppConnection.login(loginId, password, resource);
                            // The server's service name can differ from the network host, and room
                            // addresses and the nickname must use the service name.
                            m_ownDomain = m_xmppConnection.getServiceName();
                            m_multiUserChatNickName = String.Format("{0} <{1}@{2}>", m_ownUserName, loginId, m_ownDomain);
                            m_logger.Info("Domain: {0}", m_ownDomain);
                            m_logger.Info("Multi User Chat Nickname: {0}", m_multiUserChatNickName);
                            // Presence is published before the listeners are added, so nothing
                            // received in that short gap reaches this class.
                            SetOwnPresence(m_ownPresenceState, m_ownPresenceMessage);

                            m_logger.Trace("Register callbacks");
                            // The same object is passed as listener and as filter, so accept
                            // decides which packets processPacket gets.
                            m_xmppConnection.addConnectionListener(this);
                            m_xmppConnection.addPacketListener(this, this);
                            m_xmppMessageEventManager.addMessageEventNotificationListener(this);
                            m_xmppMessageEventManager.addMessageEventRequestListener(this);
                            // Room invitations arrive through invitationReceived from here on.
                            MultiUserChat.addInvitationListener(m_xmppConnection, this);

                            // The negotiator must be enabled on this connection or file transfer
                            // offers are neither sent nor answered.
                            m_fileTransferManager = new FileTransferManager(m_xmppConnection);
                            m_fileTransferManager.addFileTransferListener(this);
                            FileTransferNegotiator.setServiceEnabled(m_xmppConnection, true);

                            // Roster loading runs on a thread-pool task, not on the sequential
                            // queue, so login returns before the address book is filled.
                            CacheRosterEntriesAsync();
                            m_logger.Info("done");
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("Login as chat client failed.", ex);
                    // Resets every field to null so a later call starts clean and other methods
                    // see "not connected".
                    Logout();
                }
            }
        }

        /// <summary>
        /// Returns at once when never connected; otherwise queues the logout with isEssential set
        /// to true.
        /// </summary>
        internal void LogoutAsync()
        {
            lock (m_xmppConnectionLock)
            {
                // The lock only makes the null check consistent with Login and Logout; the queued
                // Logout checks again when it runs.
                if (m_xmppConnection == null)
                    return;
            }

            EnqueueSequentialAction(delegate
            {
                Logout();
            }, "Chat Logout", true);
        }

        /// <summary>
        /// Teardown order: drop queued outgoing files, reject every pending incoming offer, leave
        /// rooms, remove each listener added in Login, then disconnect. The fields are nulled after
        /// the try/catch, so they are cleared even when a step throws.
        /// </summary>
        private void Logout()
        {
            lock (m_xmppConnectionLock)
            {
                try
                {
                    // A DoSendFile task already started will then find the queue empty and return
                    // without sending.
                    lock (m_fileTransmitQueue)
                    {
                        m_fileTransmitQueue.Clear();
                    }

                    // Senders get an explicit rejection instead of waiting for an answer that will
                    // never come.
                    lock (m_pendingFiletransferRequestes)
                    {
                        foreach (FileTransferRequest ftr in m_pendingFiletransferRequestes.Values)
                        {
                            ftr.reject();
                        }
                        m_pendingFiletransferRequestes.Clear();
                    }

                    if (m_xmppConnection != null)
                    {
                        m_logger.Info("Logout as chat client");
                        // Takes the session lock while holding the connection lock; other code
                        // that takes both must keep this order.
                        LeaveMultiUserChats();

                        if (m_fileTransferManager != null)
                        {
                            m_fileTransferManager.removeFileTransferListener(this);
                        }
                        // Switched off before disconnecting, in mirror order to Login.
                        FileTransferNegotiator.setServiceEnabled(m_xmppConnection, false);

                        MultiUserChat.removeInvitationListener(m_xmppConnection, this);
                        m_xmppMessageEventManager.removeMessageEventNotificationListener(this);
                        m_xmppMessageEventManager.removeMessageEventRequestListener(this);
                        m_xmppConnection.removeConnectionListener(this);
                        m_xmppConnection.removePacketListener(this);
                        // Each removal here matches one registration in Login; adding a listener
                        // there needs a matching removal here.
                        m_xmppConnection.disconnect();
                    }
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("", ex);
                }
                // Clearing these makes every other method treat the client as disconnected.
                m_xmppConnection = null;
                m_xmppMessageEventManager = null;
                m_fileTransferManager = null;
            }
        }

        /// <summary>
        /// Tells listeners that every session closed and then empties both session maps; the chat
        /// server is not told, since rooms are not left here.
        /// </summary>
        internal void ClearChatSessionsWithEvent()
        {
            lock (m_jabberIdToChatSessions)
            {
                try
                {
                    foreach (UccChatSession chatSession in m_jabberIdToChatSessions.Values)
                    {
                        // One SessionClosed event per session; if enqueuing throws, the remaining
                        // events are skipped but the finally block still clears the maps.
                        UccEventQueue.Enqueue(new UccChatSessionEvent(chatSession.SessionId, UccChatSessionInfo.SessionClosed,
                                                                      false, false, chatSession.IsMultiUserChat,
                                                                      chatSession.JabberId, string.Empty));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Both maps are cleared together so no session id can point at a session
                    // without an address entry or the other way round.
                    m_sessionIdToChatSessions.Clear();
                    m_jabberIdToChatSessions.Clear();
                }
            }
        }

        /// <summary>
        /// Records the state and cleaned message before checking the connection, so a call while
        /// offline still updates OwnPresenceState and OwnPresenceMessage.
        /// </summary>
        internal void SetOwnPresence(UccXmppPresenceState presenceState, string presenceMessage)
        {
            m_ownPresenceState = presenceState;
            // The stored message goes through UccUtils.CleanChatPresenceStateMessae; the packet
            // below is given the presenceMessage argument as passed.
            m_ownPresenceMessage = UccUtils.CleanChatPresenceStateMessae(presenceMessage);

            // Without a connection nothing is sent; the stored values are all that changes.
            if (m_xmppConnection == null)
                return;

            try
            {
                // Defaults used when ConvertPresence leaves the ref arguments unchanged:
                // unavailable and away.
                Presence.Type type = Presence.Type.unavailable;
                Presence.Mode mode = Presence.Mode.away;
                UccUtils.ConvertPresence(presenceState, ref type, ref mode);

                m_logger.Info("Set own presente state: {0}, {1}", presenceState, presenceMessage);
                Presence presence = new Presence(type);
                presence.setStatus(presenceMessage);
                presence.setMode(mode);
                // Fixed priority 5 for every presence this client sends.
                presence.setPriority(5);

                // The packet is built now but sent later by the queue, so it goes out in order
                // after any earlier queued actions, such as a pending Login.
                EnqueueSequentialAction(delegate
                {
                    m_xmppConnection.sendPacket(presence);
                }, "sendPacket Presence", false);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not set own presence state.", ex);
            }
        }

        internal UccXmppPresenceState OwnPresenceState
        {
            get { return m_ownPresenceState; }
        }

        internal string OwnPresenceMessage
        {
            get { return m_ownPresenceMessage; }
        }

        /// <summary>
        /// Returns the session's own message list for a known id and a new empty list for an
        /// unknown one, never null.
        /// </summary>
        internal List<UccChatMessage> GetMessagesForSession(string sessionId)
        {
            lock (m_jabberIdToChatSessions)
            {
                UccChatSession chatSession = null;
                if (m_sessionIdToChatSessions.TryGetValue(sessionId, out chatSession))
                {
                    return chatSession.GetChatMessages();
                }
            }
            return new List<UccChatMessage>();
        }

        /// <summary>
        /// Returns the packet id of the sent message, or an empty string when the session id is
        /// unknown or sending failed. The map lock is held only for the lookup, so the network send
        /// does not block other session work.
        /// </summary>
        internal string SendChatMessageToSession(string sessionId, string messageText, bool showChatTab)
        {
            string packetId = string.Empty;
            UccChatSession chatSession = null;

            lock (m_jabberIdToChatSessions)
            {
                if (!m_sessionIdToChatSessions.TryGetValue(sessionId, out chatSession))
                {
                    return string.Empty;
                }
            }

            // Room messages go through the session's MultiUserChat; only one-to-one messages use
            // SendChatMessageInternal.
            if (chatSession.IsMultiUserChat)
            {
                packetId = chatSession.SendMultiUserChatMessageInternal(messageText);
            }
            else
            {
                // Replies go to the full address the peer last wrote from, when known, and fall
                // back to the session address otherwise.
                string jabberId = !String.IsNullOrEmpty(chatSession.LastReceivedJabberId) ? chatSession.LastReceivedJabberId : chatSession.JabberId;
                packetId = SendChatMessageInternal(jabberId, messageText);
            }

            // Only messages that got a packet id are recorded, so an empty id means nothing was
            // added to the history.
            if (!String.IsNullOrEmpty(packetId))
            {
                chatSession.AddSentChatMessage(packetId, messageText, DateTime.Now, showChatTab);
            }

            return packetId;
        }

        /// <summary>
        /// Builds a chat message and queues its sending, returning the packet id right away; with
        /// no connection it returns an empty string and sends nothing.
        /// </summary>
        private string SendChatMessageInternal(string jabberId, string messageText)
        {
            string packetId = "";
            if (m_xmppConnection != null)
            {
                try
                {
                    m_logger.Trace("Send chat message to {0}", jabberId);
                    Message message = new Message(jabberId, Message.Type.chat);
                    message.setBody(messageText);
                    // Asks the receiver for offline, delivered, displayed and composing events for
                    // this message, which come back through the notification listener methods.
                    MessageEventManager.addNotificationsRequests(message, true, true, true, true);
                    // The id is read before queueing so the caller can store it with the sent
                    // message and later match events that carry this id.
                    packetId = message.getPacketID();
                    // Queued with isEssential set to true, unlike presence updates.
                    EnqueueSequentialAction(delegate
                    {
                        m_xmppConnection.sendPacket(message);
                    }, "sendPacket Message", true);
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("Could not send chat message.", ex);
                }
            }
            return packetId;
        }

        /// <summary>
        /// Queues SendCustomUccClientMessage with isEssential false, so the roster lookup and sends
        /// run on the queue, not on the caller's thread.
        /// </summary>
        internal void SendCustomUccClientMessageAsync(string jabberId, Dictionary<string, string> propertyBag)
        {
            EnqueueSequentialAction(delegate
            {
                SendCustomUccClientMessage(jabberId, propertyBag);
            }, "SendCustomUccClientMessageAsync", false);
        }

        /// <summary>
        /// Sends a body-less chat message whose content lives only in packet properties. A full
        /// address with a resource gets one message; a bare address gets one message per online
        /// resource carrying this client's marker, and none if no such resource is online.
        /// </summary>
        internal void SendCustomUccClientMessage(string jabberId, Dictionary<string, string> propertyBag)
        {
            if (m_xmppConnection == null)
                return;

            List<string> recipientList = new List<string>();
            try
            {
                m_logger.Trace("Send custom message to {0}", jabberId);

                // A full address is trusted as given; no presence check is made.
                if (UccUtils.JabberIdContainsResource(jabberId))
                {
                    recipientList.Add(jabberId);
                }
                else
                {
                    // Scans every presence the roster holds for this bare address, so two
                    // logged-in sessions of this client both get the message.
                    java.util.Iterator iter = m_xmppConnection.getRoster().getPresences(jabberId);
                    while (iter.hasNext())
                    {
                        Presence presence = (Presence)iter.next();
                        string fromJid = presence.getFrom();
                        string fromRes = UccUtils.GetResourceFromJabberId(fromJid);
                        // Substring match on the marker prefix set at login in Login.
                        if (fromRes.Contains("CyterenUcClient"))
                        {
                            recipientList.Add(fromJid);
                            m_logger.Info("Found logged in UC client with jabber id {0}", fromJid);
                        }
                    }
                }

                foreach (string recipient in recipientList)
                {
                    Message message = new Message(recipient, Message.Type.chat);
                    // The flag is set before the bag is copied, so a bag key with the same name
                    // replaces the value "1".
                    message.setProperty("IsCustomUccClientMessage", "1");
                    foreach (string key in propertyBag.Keys)
                    {
                        message.setProperty(key, propertyBag[key]);
                    }
                    // Sent directly, not through the queue; SendCustomUccClientMessageAsync
                    // supplies the queueing.
                    m_xmppConnection.sendPacket(message);
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not send message.", ex);
            }
        }

        /// <summary>
        /// Returns the session id for this address, creating the session if needed. A new session
        /// raises SessionCreated and an existing one raises SessionReOpened, both with showChatTab
        /// passed through.
        /// </summary>
        internal string CreateOrFindChatSession(string jabberId, bool showChatTab)
        {
            m_logger.Trace("({0})", jabberId);
            UccChatSession chatSession = null;

            lock (m_jabberIdToChatSessions)
            {
                try
                {
                    // The lookup uses the address exactly as given; incoming messages key sessions
                    // by the address with its resource removed.
                    if (!m_jabberIdToChatSessions.TryGetValue(jabberId, out chatSession))
                    {
                        var sessionId = System.Guid.NewGuid().ToString();
                        // A one-to-one session: no room object, multi-user flag false, no
                        // nickname.
                        chatSession = new UccChatSession(this, sessionId, jabberId, null, false, string.Empty, m_ownDomain);
                        m_logger.Trace("Created new chat session with id {0}", chatSession.SessionId);
                        m_jabberIdToChatSessions[jabberId] = chatSession;
                        m_sessionIdToChatSessions[chatSession.SessionId] = chatSession;

                        // The session is in both maps before the event is raised, so a handler
                        // reacting to the event can already look it up.
                        UccEventQueue.Enqueue(new UccChatSessionEvent(chatSession.SessionId, UccChatSessionInfo.SessionCreated, true, showChatTab,
                                                                      chatSession.IsMultiUserChat, jabberId, string.Empty));
                    }
                    else
                    {
                        m_logger.Trace("Found existing chat session with id {0}", chatSession.SessionId);
                        UccEventQueue.Enqueue(new UccChatSessionEvent(chatSession.SessionId, UccChatSessionInfo.SessionReOpened, true, showChatTab,
                                                                      chatSession.IsMultiUserChat, jabberId, string.Empty));
                    }
                }
                catch (Exception)
                {
                }
            }
            // Read outside the lock; the id of a session never changes after creation.
            return chatSession.SessionId;
        }

        /// <summary>
        /// Generates the session id now and returns it before the room exists, so the caller can
        /// refer to the session right away. If room creation fails, no session with that id ever
        /// appears.
        /// </summary>
        internal string CreateNewMultiUserChatAsync()
        {
            string sessionId = System.Guid.NewGuid().ToString();
            EnqueueSequentialAction(delegate
            {
                CreateNewMultiUserChat(sessionId);
            }, "CreateNewMultiUserChatAsync", false);
            // Returned before the queued creation has run.
            return sessionId;
        }

        /// <summary>
        /// Creates a new room on the server, joins it under the own nickname and registers it as a
        /// session with the id chosen earlier. The session lock is held across the network calls.
        /// </summary>
        private void CreateNewMultiUserChat(string newSessionId)
        {
            if (m_xmppConnection == null)
                return;

            // Holding the lock across create and configure means incoming packets and callbacks
            // that need sessions wait until the room is set up.
            lock (m_jabberIdToChatSessions)
            {
                try
                {
                    m_logger.Info("Create new multi user chat");

                    Guid id = Guid.NewGuid();
                    // Room address is a fresh GUID at the chatrooms subdomain of the own domain,
                    // so two calls never pick the same room.
                    string jabberId = id.ToString() + "@chatrooms." + m_ownDomain;
                    m_logger.Info("JabberId: {0}", jabberId);
                    MultiUserChat chatRoom = new MultiUserChat(m_xmppConnection, jabberId);
                    string chatRoomUserName = m_multiUserChatNickName;
                    m_logger.Info("Create chat room with friendly name {0}", chatRoomUserName);
                    // create makes the room and joins it with this nickname; it throws if the room
                    // cannot be created, and the catch then skips registration.
                    chatRoom.create(chatRoomUserName);
                    m_logger.Info("Configure chat room");
                    // Submitting an empty form of type "submit" accepts the server's default room
                    // configuration, which the server requires before the new room can be used.
                    chatRoom.sendConfigurationForm(new Form("submit"));

                    // The multi-user flag is true here, so SendChatMessageToSession routes
                    // messages through the room.
                    UccChatSession chatSession = new UccChatSession(this, newSessionId, jabberId, chatRoom, true, m_multiUserChatNickName, m_ownDomain);
                    m_jabberIdToChatSessions[jabberId] = chatSession;
                    m_sessionIdToChatSessions[chatSession.SessionId] = chatSession;
                    UccEventQueue.Enqueue(new UccChatSessionEvent(chatSession.SessionId, UccChatSessionInfo.SessionCreated, true, true,
                                                                  chatSession.IsMultiUserChat, chatSession.JabberId, string.Empty));

                    m_logger.Trace("Created new multi user chat session with id {0}", chatSession.SessionId);
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("Could not create multi user chat.", ex);
                }
            }
        }

        /// <summary>
        /// Queued with isEssential set to true, so the leave runs in order after earlier actions
        /// such as sends to the same room.
        /// </summary>
        internal void LeaveChatSessionAsync(string sessionId)
        {
            EnqueueSequentialAction(delegate
            {
                LeaveChatSession(sessionId);
            }, "LeaveChatSessionAsync", true);
        }

        /// <summary>
        /// Leaves and forgets multi-user sessions only; unknown ids and one-to-one sessions are
        /// ignored and stay in the maps.
        /// </summary>
        private void LeaveChatSession(string sessionId)
        {
            UccChatSession chatSession = null;

            lock (m_jabberIdToChatSessions)
            {
                try
                {
                    if (!m_sessionIdToChatSessions.TryGetValue(sessionId, out chatSession))
                    {
                        return;
                    }

                    // One-to-one sessions have no server-side state to leave.
                    if (!chatSession.IsMultiUserChat)
                        return;

                    chatSession.LeaveMultiUserChat();
                    // SessionClosed is raised before the session is removed from the maps, all
                    // inside the lock.
                    UccEventQueue.Enqueue(new UccChatSessionEvent(sessionId, UccChatSessionInfo.SessionClosed,
                                                                  false, false, chatSession.IsMultiUserChat,
                                                                  chatSession.JabberId, string.Empty));
                    m_jabberIdToChatSessions.Remove(chatSession.JabberId);
                    m_sessionIdToChatSessions.Remove(chatSession.SessionId);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Queues the invite with isEssential false; an empty session id makes it create a new room
        /// first.
        /// </summary>
        internal void InviteToMultiUserChatSessionAsync(string sessionId, string jabberId)
        {
            EnqueueSequentialAction(delegate
            {
                InviteToMultiUserChatSession(sessionId, jabberId);
            }, "InviteToMultiUserChatSessionAsync", false);
        }

        /// <summary>
        /// With an empty session id a room is created synchronously on the current queue action,
        /// then the invite goes to it. If creation fails the lookup below misses and the invite is
        /// dropped without any event.
        /// </summary>
        private void InviteToMultiUserChatSession(string sessionId, string jabberId)
        {
            UccChatSession chatSession = null;

            // The generated id only becomes a real session if CreateNewMultiUserChat succeeds.
            if (String.IsNullOrEmpty(sessionId))
            {
                // create new multi user chat session
                Guid id = Guid.NewGuid();
                sessionId = id.ToString();
                CreateNewMultiUserChat(sessionId);
            }

            // Taken after CreateNewMultiUserChat has released the same lock, so the two never nest
            // here.
            lock (m_jabberIdToChatSessions)
            {
                try
                {
                    if (!m_sessionIdToChatSessions.TryGetValue(sessionId, out chatSession))
                    {
                        return;
                    }

                    chatSession.InviteToMultiUserChatSession(jabberId);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Leaves every room but keeps all sessions in the maps; ClearChatSessionsWithEvent is what
        /// empties them.
        /// </summary>
        private void LeaveMultiUserChats()
        {
            lock (m_jabberIdToChatSessions)
            {
                try
                {
                    // The try wraps the whole loop, so an exception from one session ends the loop
                    // for the rest.
                    foreach (UccChatSession chatSession in m_sessionIdToChatSessions.Values)
                    {
                        if (chatSession.IsMultiUserChat)
                        {
                            chatSession.LeaveMultiUserChat();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Queues recipient resolution and the file check, with isEssential false; the transfer
        /// itself then runs on a thread-pool task.
        /// </summary>
        internal void SendFileAsync(string jabberId, string filePath)
        {
            EnqueueSequentialAction(delegate
            {
                SendFile(jabberId, filePath);
            }, "SendFileAsync", false);
        }

        /// <summary>
        /// Picks a full address for a bare one, checks the file exists, queues it and starts one
        /// sender task. Resolution order: the address the session last received from, then the
        /// first online resource with this client's marker, then the first presence with any
        /// resource, else the bare address as given.
        /// </summary>
        private void SendFile(string jabberId, string filePath)
        {
            try
            {
                if (m_xmppConnection == null)
                    return;

                m_logger.Info("Send file to {0}. File path: {1}", jabberId, filePath);

                string firstUcSuiteJabberId = "";
                // File transfer needs a full address, so a bare one is resolved first.
                if (!UccUtils.JabberIdContainsResource(jabberId))
                {
                    UccChatSession chatSession = null;
                    // A known last sender wins over any presence scan.
                    if (m_jabberIdToChatSessions.TryGetValue(jabberId, out chatSession) && !String.IsNullOrEmpty(chatSession.LastReceivedJabberId))
                    {
                        jabberId = chatSession.LastReceivedJabberId;
                    }
                    else
                    {
                        bool uccFound = false;
                        // Stops at the first marker match; a non-marker resource is only kept as a
                        // fallback, and only the first one seen.
                        java.util.Iterator iter = m_xmppConnection.getRoster().getPresences(jabberId);
                        while (iter.hasNext())
                        {
                            Presence presence = (Presence)iter.next();
                            string fromJid = presence.getFrom();
                            string fromRes = UccUtils.GetResourceFromJabberId(fromJid);
                            if (fromRes.Contains("CyterenUcClient"))
                            {
                                jabberId = fromJid;
                                m_logger.Info("Found logged in UC client. Send file to {0}. File path: {1}", jabberId, filePath);
                                uccFound = true;
                                break;
                            }
                            else if (String.IsNullOrEmpty(firstUcSuiteJabberId) && UccUtils.JabberIdContainsResource(fromJid))
                            {
                                // Remembered only the first time, so later non-marker resources
                                // never replace it.
                                firstUcSuiteJabberId = fromJid;
                            }
                        }

                        // When neither a marker resource nor any resourced presence exists,
                        // jabberId stays bare and the transfer is attempted as is.
                        if (!uccFound && !String.IsNullOrEmpty(firstUcSuiteJabberId))
                        {
                            jabberId = firstUcSuiteJabberId;
                            m_logger.Info("Found no logged in UC client. Fallback to first client in presence list. Send file to {0}. File path: {1}", jabberId, filePath);
                        }
                    }
                }

                // Checked only now, after resolution, so a missing file is dropped quietly and
                // raises no event.
                if (!System.IO.File.Exists(filePath))
                {
                    m_logger.Info("File not found. Ignore file transfer request.");
                    return;
                }

                m_logger.Info("Start worker thread for file transfer");
                var transferRequest = new UccFileTransmitInfo(jabberId, filePath);
                // Shared with Logout, which clears the queue under the same lock.
                lock (m_fileTransmitQueue)
                {
                    m_fileTransmitQueue.Enqueue(transferRequest);
                }

                // Runs on a thread-pool task so the sequential queue is not blocked for the length
                // of the transfer.
                Task.Factory.StartNew(DoSendFile, CancellationToken.None);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("SendFile failed.", ex);
            }
        }

        /// <summary>
        /// Takes one queued file, sends it through Smack and polls once a second until the transfer
        /// finishes or IsTerminating becomes true. The final status goes out as a
        /// UccFileTransmitEvent with true as its third argument; the receive path passes false.
        /// </summary>
        private void DoSendFile()
        {
            UccFileTransmitInfo uccFileTransmitInfo = null;
            try
            {
                // Tasks do not keep their own item; each dequeues the oldest, so files leave in
                // queue order even if tasks start out of order.
                lock (m_fileTransmitQueue)
                {
                    if (m_fileTransmitQueue.Count > 0)
                    {
                        uccFileTransmitInfo = m_fileTransmitQueue.Dequeue();
                    }
                }

                // Happens when Logout cleared the queue before this task ran.
                if (uccFileTransmitInfo == null)
                {
                    m_logger.Info("DoSendFile: nothing to transmit, ignore request.");
                    return;
                }

                m_logger.Info("Open file {0}", uccFileTransmitInfo.FilePath);
                
                FileInfo fileInfo = new FileInfo(uccFileTransmitInfo.FilePath)     ;
                long sizeInBytes = fileInfo.Length;
                java.io.File theFile = new java.io.File(uccFileTransmitInfo.FilePath);

                m_logger.Info("Create file transfer for recipient {0}", uccFileTransmitInfo.Recipient);
                // Uses the manager created in Login; a Logout that already ran leaves it null,
                // which throws into the catch below.
                OutgoingFileTransfer transfer = m_fileTransferManager.createOutgoingFileTransfer(uccFileTransmitInfo.Recipient);

                m_logger.Info("sendFile {0}, {1}, {2}", uccFileTransmitInfo.FilePath, sizeInBytes, fileInfo.Name);
                // sendFile returns before the data is sent; the transfer runs in Smack and is
                // watched by the loop below.
                transfer.sendFile(theFile, fileInfo.Name);
                // Polls the status each second only to log progress; no timeout exists besides
                // IsTerminating.
                while (!transfer.isDone())
                {
                    // Leaving early here still sends a result event, built from whatever status
                    // the transfer has at that moment.
                    if (IsTerminating)
                    {
                        break;
                    }

                    var status = transfer.getStatus();
                    var ratio = transfer.getProgress();
                    var bytesWritten = transfer.getAmountWritten();
                    m_logger.Trace("Sending file. Status: {0}, written: {1}/{2}", status, bytesWritten, sizeInBytes);
                    // Blocks this pool thread for a second between polls; this does not hold up
                    // the sequential queue.
                    System.Threading.Thread.Sleep(1000);
                }

                m_logger.Info("File transfer done. Status: {0}", transfer.getStatus());
                // Casts the Smack status ordinal, so UccFileTransferResult must list its values in
                // the same order as Smack's status enum; ordinal 3, for example, becomes the
                // fourth UccFileTransferResult value.
                UccFileTransferResult result = (UccFileTransferResult)transfer.getStatus().ordinal();
                // Raised once per dequeued file, whatever the outcome.
                UccEventQueue.Enqueue(new UccFileTransmitEvent(uccFileTransmitInfo.FilePath, uccFileTransmitInfo.Recipient, true, result));
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not send file.", ex);
                // Any exception from opening, creating or sending reports Error for this file.
                UccEventQueue.Enqueue(new UccFileTransmitEvent(uccFileTransmitInfo.FilePath, uccFileTransmitInfo.Recipient, true, UccFileTransferResult.Error));
            }
        }

        /// <summary>
        /// Tells the peer typing started or stopped, but only for one-to-one sessions whose peer
        /// asked for composing events; otherwise nothing is sent.
        /// </summary>
        internal void SendTypingNotificationToSession(string sessionId, bool typing)
        {
            UccChatSession chatSession = null;
            lock (m_jabberIdToChatSessions)
            {
                if (!m_sessionIdToChatSessions.TryGetValue(sessionId, out chatSession))
                {
                    return;
                }
            }

            // Rooms do not use composing events here.
            if (chatSession.IsMultiUserChat)
                return;

            // The packet id comes from composingNotificationRequested, and the event must
            // reference the message that asked for it.
            if (String.IsNullOrEmpty(chatSession.ComposingRequestedForPacketId))
                return;

            // Answers the exact address that asked, falling back to the session address.
            string jabberId = !String.IsNullOrEmpty(chatSession.ComposingRequestedForJabberId) ? chatSession.ComposingRequestedForJabberId : chatSession.JabberId;

            // The packet id is read from the session when the queued action runs, not now, so a
            // newer request made in between is the one answered.
            EnqueueSequentialAction(delegate
            {
                SendComposingNotification(jabberId, chatSession.ComposingRequestedForPacketId, typing);
            }, "SendComposingNotification", false);
        }

        /// <summary>
        /// Sends composing when true and cancelled when false; after Logout the manager is null and
        /// the call does nothing.
        /// </summary>
        private void SendComposingNotification(string jabberId, string packetId, bool composing)
        {
            if (m_xmppMessageEventManager == null)
                return;

            if (composing)
            {
                m_xmppMessageEventManager.sendComposingNotification(jabberId, packetId);
            }
            else
            {
                m_xmppMessageEventManager.sendCancelledNotification(jabberId, packetId);
            }
        }

        #region interface ConnectionListener

        /// <summary>
        /// The connection callbacks only log; no reconnection or state reset is done here, so
        /// session and login state are left unchanged when the connection drops.
        /// </summary>
        public void connectionClosed()
        {
            m_logger.Trace("");
        }

        public void connectionClosedOnError(java.lang.Exception e)
        {
            m_logger.ErrorException("connectionClosedOnError", e);
        }

        public void reconnectingIn(int i)
        {
            m_logger.Trace("reconnectingIn {0}", i);
        }

        public void reconnectionSuccessful()
        {
            m_logger.Trace("");
        }

        public void reconnectionFailed(java.lang.Exception e)
        {
            m_logger.ErrorException("reconnectionFailed", e);
        }

        #endregion // interface ConnectionListener

        #region interface PacketListener

        /// <summary>
        /// Handles the packets accept let through. Plain messages are appended to the sender's
        /// one-to-one session, created if missing; body-less messages flagged with
        /// IsCustomUccClientMessage are turned into a property dictionary for
        /// CustomUccChatMessageEvent. All exceptions are swallowed so one bad packet does not reach
        /// Smack.
        /// </summary>
        public void processPacket(Packet receivedPacket)
        {
            if (receivedPacket == null)
                return;

            try
            {
                var receivedMessagePacket = receivedPacket as Message;
                // Presence packets also pass the filter but stop here; their only effect happens
                // inside accept.
                if (receivedMessagePacket == null)
                    return;

                bool isXmppError = false;
                int errorCode = 0;
                var error = receivedPacket.getError();
                // A code of 0 counts as no error, so such a message is stored as a normal message.
                if (error != null && error.getCode() != 0)
                {
                    isXmppError = true;
                    errorCode = error.getCode();
                    m_logger.Trace("received chat error: {0}", error.getCode());
                }

                string body = receivedMessagePacket.getBody();
                // An empty body means either a flagged property message or something ignored.
                if (string.IsNullOrEmpty(body))
                {
                    // check for custom uc client message
                    try
                    {
                        m_logger.Trace("Got empty chat message");
                        // Unflagged body-less messages are dropped without an event.
                        var val = receivedMessagePacket.getProperty("IsCustomUccClientMessage");
                        if (val == null)
                            return;

                        // Every property is copied, the flag itself included.
                        var properties = receivedMessagePacket.getPropertyNames();
                        Dictionary<string,string> messageProperties = new Dictionary<string, string>();
                        var iter = properties.iterator();
                        while (iter.hasNext())
                        {
                            try
                            {
                                string key = (string) iter.next();
                                // An empty key stops the copy altogether, while an empty or
                                // non-string value only skips that one entry.
                                if (string.IsNullOrEmpty(key))
                                    break;
                                var propertyValue = receivedMessagePacket.getProperty(key) as string;
                                // Non-string values become null through the as cast and are
                                // skipped like empty ones.
                                if (string.IsNullOrEmpty(propertyValue))
                                    continue;
                                messageProperties.Add(key, propertyValue);
                            }
                            catch (Exception ex)
                            {
                                m_logger.ErrorException("", ex);
                            }
                        }

                        // Copied into a local first so the null check and the call see the same
                        // delegate even if it is changed from another thread.
                        var handler = CustomUccChatMessageEvent;
                        if (handler == null)
                            return;
                        handler(receivedMessagePacket.getFrom(), messageProperties);
                        return;
                    }
                    catch (Exception)
                    {
                        m_logger.Trace("No custom client message");
                    }

                    return;
                }

                // Sessions are keyed by the sender address with its resource removed, while the
                // full address stays with the stored message so replies can target that resource.
                string jabberIdSender = receivedPacket.getFrom();
                string jabberId = UccUtils.RemoveResourceFromJabberId(jabberIdSender);
                string jabberResource = UccUtils.GetResourceFromJabberId(jabberIdSender);
                m_logger.Trace("receivedPacket {0}", jabberIdSender);

                UccChatSession chatSession = null;
                // Lookup and creation happen under one lock so two packets from the same peer
                // cannot create two sessions.
                lock (m_jabberIdToChatSessions)
                {
                    // An incoming message from someone without a session opens one, raising
                    // SessionCreated with showChatTab true.
                    if (!m_jabberIdToChatSessions.TryGetValue(jabberId, out chatSession))
                    {
                        var sessionId = System.Guid.NewGuid().ToString();
                        chatSession = new UccChatSession(this, sessionId, jabberId, null, false, string.Empty, m_ownDomain);
                        m_jabberIdToChatSessions[jabberId] = chatSession;
                        m_sessionIdToChatSessions[chatSession.SessionId] = chatSession;
                        m_logger.Trace("Created new session with id {0}", chatSession.SessionId);

                        UccEventQueue.Enqueue(new UccChatSessionEvent(chatSession.SessionId, UccChatSessionInfo.SessionCreated, false, true,
                                                                      chatSession.IsMultiUserChat, chatSession.JabberId, string.Empty));
                    }

                    // A room address found in the map belongs to a room session, whose messages
                    // are not handled on this path.
                    if (chatSession.IsMultiUserChat)
                        return;
                }

                // Line breaks are turned into Windows style, so "a\nb" becomes "a\r\nb" in the
                // stored text.
                body = body.Replace("\n", "\r\n");
                // Error messages go to a separate session method that also records the error code.
                if (isXmppError)
                {
                    chatSession.AddReceivedChatMessageError(jabberIdSender, receivedPacket.getPacketID(), body, DateTime.Now, errorCode);
                }
                else
                {
                    chatSession.AddReceivedChatMessage(jabberIdSender, receivedPacket.getPacketID(), body, DateTime.Now, string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion // interface PacketListener

        #region interface PacketFilter

        /// <summary>
        /// Filter for the packet listener; it also acts on presence here. Returns true for all
        /// presence packets, messages with a body, and body-less messages flagged with
        /// IsCustomUccClientMessage; everything else, including other packet types, gives false.
        /// </summary>
        public bool accept(Packet receivedPacket)
        {
            if (receivedPacket == null)
                return false;

            try
            {
                // An exact class-name match, so subclasses of Presence or Message fall through to
                // false.
                var packetClassName = ((java.lang.Object)receivedPacket).getClass().getCanonicalName();
                if (packetClassName == "org.jivesoftware.smack.packet.Presence")
                {
                    var receivedPresencePacket = (Presence)receivedPacket;
                    // An unavailable presence is handled right here as an offline notice, because
                    // processPacket ignores non-message packets.
                    if (!receivedPresencePacket.isAvailable())
                    {
                        ReceivedOfflineNotification(receivedPacket.getFrom(), receivedPacket.getPacketID());
                    }
                    // Accepting presence only routes it to processPacket, which then returns
                    // without doing anything.
                    return true;
                }
                else if (packetClassName == "org.jivesoftware.smack.packet.Message")
                {
                    // Cannot be null after the class-name match; the check only guards the cast.
                    var receivedMessagePacket = receivedPacket as Message;
                    if (receivedMessagePacket == null)
                        return true;

                    string body = receivedMessagePacket.getBody();
                    // Same flag test processPacket repeats, so only flagged body-less messages get
                    // through.
                    if (string.IsNullOrEmpty(body))
                    {
                        // accept messages with empty body if 'IsCustomUccClientMessage' property is set
                        try
                        {
                            // Only presence of the flag matters; its value is not checked.
                            var val = receivedMessagePacket.getProperty("IsCustomUccClientMessage");
                            if (val == null)
                                return false;
                            return true;
                        }
                        catch (Exception ex)
                        {
                            m_logger.ErrorException("Could not get property from message", ex);
                        }
                        return false;
                    }
                    return true;
                }
                
            }
            catch (System.InvalidCastException)
            {
            }

            // Reached for other packet types and for a failed cast.
            return false;
        }

        #endregion // interface PacketFilter

        #region interface MessageEventNotificationListener

        /// <summary>
        /// Delivered and displayed events are requested on every sent message but are not acted on.
        /// </summary>
        public void deliveredNotification(string jabberId, string packetId)
        {
        }

        public void displayedNotification(string jabberId, string packetId)
        {
        }

        /// <summary>
        /// The peer reported the message as stored offline; handled the same way as an unavailable
        /// presence in accept.
        /// </summary>
        public void offlineNotification(string jabberId, string packetId)
        {
            ReceivedOfflineNotification(jabberId, packetId);
        }

        /// <summary>
        /// Composing and cancelled differ only in the flag passed on.
        /// </summary>
        public void composingNotification(string jabberId, string packetId)
        {
            ReceivedComposingNotification(jabberId, packetId, true);
        }

        public void cancelledNotification(string jabberId, string packetId)
        {
            ReceivedComposingNotification(jabberId, packetId, false);
        }

        /// <summary>
        /// Passes a typing start or stop to the sender's existing session; senders without a
        /// resource and addresses without a session are ignored, and no session is created.
        /// </summary>
        private void ReceivedComposingNotification(string jabberIdSender, string packetId, bool composing)
        {
            string jabberId = UccUtils.RemoveResourceFromJabberId(jabberIdSender);
            string jabberResource = UccUtils.GetResourceFromJabberId(jabberIdSender);

            // Only events from a specific resource are used, since the session tracks which
            // resource is typing.
            if (string.IsNullOrEmpty(jabberResource))
                return;
            
            UccChatSession chatSession = null;
            lock (m_jabberIdToChatSessions)
            {
                // The lock covers only the lookup; the session call runs outside it.
                if (!m_jabberIdToChatSessions.TryGetValue(jabberId, out chatSession))
                {
                    return;
                }
            }
            // Receives the full address so the session can tell which of the peer's resources is
            // typing.
            chatSession.ReceiveComposingNotification(jabberIdSender, packetId, composing);
        }

        /// <summary>
        /// Handles both unavailable presence and offline message events for an existing session.
        /// Clearing the typing state first stops a typing indicator from staying on after the peer
        /// has left.
        /// </summary>
        private void ReceivedOfflineNotification(string jabberIdSender, string packetId)
        {
            string jabberId = UccUtils.RemoveResourceFromJabberId(jabberIdSender);
            string jabberResource = UccUtils.GetResourceFromJabberId(jabberIdSender);

            UccChatSession chatSession = null;
            lock (m_jabberIdToChatSessions)
            {
                if (!m_jabberIdToChatSessions.TryGetValue(jabberId, out chatSession))
                {
                    return;
                }
            }
            // Composing false here uses the same path as a cancelled event.
            chatSession.ReceiveComposingNotification(jabberIdSender, packetId, false);
            chatSession.ReceivedOfflineNotification(jabberIdSender);
        }

        #endregion // interface MessageEventNotificationListener

        #region interface MessageEventRequestListener

        /// <summary>
        /// Stores the asking address and packet id in the existing session;
        /// SendTypingNotificationToSession reads them to know whether and whom to tell about
        /// typing. Requests from addresses without a session are ignored.
        /// </summary>
        public void composingNotificationRequested(string jabberIdSender, string packetId, MessageEventManager mem)
        {
            string jabberId = UccUtils.RemoveResourceFromJabberId(jabberIdSender);
            string jabberResource = UccUtils.GetResourceFromJabberId(jabberIdSender);

            UccChatSession chatSession = null;

            lock (m_jabberIdToChatSessions)
            {
                if (!m_jabberIdToChatSessions.TryGetValue(jabberId, out chatSession))
                {
                    return;
                }
            }
            chatSession.ComposingNotificationRequested(jabberIdSender, packetId);
        }


        /// <summary>
        /// Delivered, displayed and offline requests are left unanswered; only composing requests
        /// are acted on.
        /// </summary>
        public void deliveredNotificationRequested(string jabberIdSender, string packetId, MessageEventManager mem)
        {
        }

        public void displayedNotificationRequested(string jabberIdSender, string packetId, MessageEventManager mem)
        {
        }

        public void offlineNotificationRequested(string jabberIdSender, string packetId, MessageEventManager mem)
        {
        }

        #endregion // interface MessageEventRequestListener

        #region interface InvitationListener

        /// <summary>
        /// Accepts an invitation to a room this client is not in: queues the join, registers a
        /// session right away and raises SessionCreated with showChatTab true. The session exists
        /// before the join has run, and a failed join does not remove it.
        /// </summary>
        public void invitationReceived(Connection connection, string room, string inviter, string reason, string password, Message message)
        {
            if (m_xmppConnection == null)
                return;

            lock (m_jabberIdToChatSessions)
            {
                try
                {
                    UccChatSession chatSession = null;
                    // A repeat invitation for a known room is ignored, so each room has at most
                    // one session.
                    if (m_jabberIdToChatSessions.TryGetValue(room, out chatSession))
                    {
                        m_logger.Trace("Received invitation for chat room where we already participate: {0}", room);
                        return;
                    }

                    // Built now, but joining needs the network and is queued.
                    MultiUserChat multiUserChat = new MultiUserChat(m_xmppConnection, room);
                    // The password from the invitation is passed through as received.
                    EnqueueSequentialAction(delegate
                    {
                        multiUserChat.join(m_multiUserChatNickName, password);
                    }, "join multi user chat", false);

                    // The session id is a fresh GUID, unrelated to the room address.
                    var sessionId = System.Guid.NewGuid().ToString();
                    chatSession = new UccChatSession(this, sessionId, room, multiUserChat, false, m_multiUserChatNickName, m_ownDomain);
                    // Keyed by the room address, which is how room packets and later invitations
                    // find it.
                    m_jabberIdToChatSessions[room] = chatSession;
                    m_sessionIdToChatSessions[chatSession.SessionId] = chatSession;
                    UccEventQueue.Enqueue(new UccChatSessionEvent(chatSession.SessionId, UccChatSessionInfo.SessionCreated, false, true,
                                                                  chatSession.IsMultiUserChat, room, string.Empty));

                }
                catch (Exception)
                {
                }
            }
        }

        #endregion // interface InvitationListener

        #region interface FileTransferListener

        /// <summary>
        /// Keeps the offer by stream id and raises a UccFileReceiveRequestEvent so the rest of the
        /// program can answer with AcceptFile or RejectFile. A repeated stream id replaces the
        /// earlier offer.
        /// </summary>
        public void fileTransferRequest(FileTransferRequest ftr)
        {
            try
            {
                m_logger.Info("fileTransferRequest {0}, {1}, {2}", ftr.getFileName(), ftr.getStreamID(), ftr.getRequestor());
                lock (m_pendingFiletransferRequestes)
                {
                    // The event is enqueued inside the same lock, so the offer is stored before
                    // anyone can react to the event.
                    m_pendingFiletransferRequestes[ftr.getStreamID()] = ftr;
                    m_logger.Info("Enqueue event");
                    UccEventQueue.Enqueue(new UccFileReceiveRequestEvent(ftr.getFileName(), ftr.getDescription(), ftr.getStreamID(), ftr.getRequestor()));
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not enqueue file transfer request", ex);
            }
        }

        /// <summary>
        /// Takes the offer out of the pending map and receives it on a thread-pool task. Empty or
        /// unknown ids, including ones already accepted or rejected, do nothing.
        /// </summary>
        internal void AcceptFile(String streamID)
        {
            if (String.IsNullOrEmpty(streamID))
                return;

            FileTransferRequest ftr = null;
            m_logger.Info("AcceptFile {0}", streamID);
            try
            {
                lock (m_pendingFiletransferRequestes)
                {
                    if (!m_pendingFiletransferRequestes.TryGetValue(streamID, out ftr))
                    {
                        return;
                    }
                    m_logger.Info("Remove from pending transfer list {0}", streamID);
                    // Removing it first keeps Logout from rejecting an offer that is being
                    // accepted and makes a second accept for the same id find nothing.
                    m_pendingFiletransferRequestes.Remove(streamID);
                }

                m_logger.Info("Start worker thread");
                // Receiving blocks while polling, so it runs on a pool thread, not on the
                // sequential queue.
                Task.Factory.StartNew(() => AcceptFileTransferRequest(ftr));
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not start async file transfer receiver", ex);
            }
        }

        /// <summary>
        /// Same lookup and removal as AcceptFile, but the rejection is queued on the sequential
        /// queue.
        /// </summary>
        internal void RejectFile(String streamID)
        {
            if (String.IsNullOrEmpty(streamID))
                return;

            FileTransferRequest ftr = null;
            m_logger.Info("RejectFile {0}", streamID);
            try
            {
                lock (m_pendingFiletransferRequestes)
                {
                    if (!m_pendingFiletransferRequestes.TryGetValue(streamID, out ftr))
                    {
                        return;
                    }
                    m_logger.Info("Remove from pending transfer list {0}", streamID);
                    m_pendingFiletransferRequestes.Remove(streamID);
                }

                m_logger.Info("Reject");
                // The lambda captures the offer found above, so the rejection still goes out after
                // it left the map.
                EnqueueSequentialAction( () => ftr.reject(), "reject file transfer", false);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not reject file transfer request", ex);
            }
        }

        /// <summary>
        /// Saves an accepted file into a fixed download folder under the sender's file name without
        /// its path, polling once a second until done or terminating. Every outcome after
        /// acceptance raises a UccFileTransmitEvent with false as its third argument; a missing
        /// folder rejects the offer and raises nothing.
        /// </summary>
        private void AcceptFileTransferRequest(FileTransferRequest ftr)
        {
            m_logger.Info("AcceptFileTransferRequest");

            // Fixed download location; it is created on first use.
            string filePath = @"c:\My Received Files";
            if (!Directory.Exists(filePath))
            {
                m_logger.Info("Create download directory {0}", filePath);
                Directory.CreateDirectory(filePath);
            }
            
            // Checked again because CreateDirectory may not have produced the folder; only then is
            // the offer rejected.
            if (!Directory.Exists(filePath))
            {
                m_logger.Info("Download directory {0} does not exist. Reject file transfer request.", filePath);
                ftr.reject();
                return;
            }

            m_logger.Info("Accept file transfer");
            String newFilePath = "";
            String requestor = "";
            try
            {
                // The file name and requestor are saved after accept, so if accept throws the
                // error event carries empty strings.
                IncomingFileTransfer incomingTransfer = ftr.accept();
                // Path.GetFileName drops any folder part of the offered name, so "docs\a.txt" is
                // saved as "a.txt" in the download folder.
                newFilePath = filePath + @"\" + Path.GetFileName(ftr.getFileName());
                requestor = ftr.getRequestor();
                m_logger.Info("Create local file {0}", newFilePath);
                java.io.File theFile = new java.io.File(newFilePath);
                // Creates the target file before the transfer writes into it.
                theFile.createNewFile();
                m_logger.Info("Receive file {0}", newFilePath);
                incomingTransfer.recieveFile(theFile);
                // Like the send loop, stopping on IsTerminating still reports the status the
                // transfer has reached by then.
                while (!incomingTransfer.isDone())
                {
                    if (IsTerminating)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }

                incomingTransfer.getAmountWritten();
                // Same ordinal cast as the send path, relying on the two enums listing their
                // values in the same order.
                UccFileTransferResult result = (UccFileTransferResult)incomingTransfer.getStatus().ordinal();
                m_logger.Info("Receiving file {0} completed with state {1}", newFilePath, result);
                UccEventQueue.Enqueue(new UccFileTransmitEvent(newFilePath, ftr.getRequestor(), false,  result));
            }
            catch (Exception ex)
            {
                // Uses whatever path and requestor were set before the failure, which may be empty
                // strings.
                UccEventQueue.Enqueue(new UccFileTransmitEvent(newFilePath, requestor, false, UccFileTransferResult.Error));
                m_logger.ErrorException("Could not accept file transfer request.", ex);
            }
        }

        #endregion // interface FileTransferListener

        #region Address book members

        /// <summary>
        /// Maps a session to a roster display name through its address; unknown sessions and
        /// addresses missing from the roster both give an empty string.
        /// </summary>
        internal string GetDisplayNameForSession(string sessionId)
        {
            lock (m_jabberIdToChatSessions)
            {
                UccChatSession chatSession = null;
                string displayName = string.Empty;
                if (m_sessionIdToChatSessions.TryGetValue(sessionId, out chatSession))
                {
                    return GetDisplayNameForJabberId(chatSession.JabberId);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the address a session was created for, or an empty string for an unknown id.
        /// </summary>
        internal string GetJabberIdForSession(string sessionId)
        {
            lock (m_jabberIdToChatSessions)
            {
                UccChatSession chatSession = null;
                if (m_sessionIdToChatSessions.TryGetValue(sessionId, out chatSession))
                {
                    return chatSession.JabberId;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the roster name for an address, or an empty string when the roster has no entry
        /// or is not loaded yet.
        /// </summary>
        internal string GetDisplayNameForJabberId(string jabberId)
        {
            // The roster stores bare addresses, so the resource is removed before the lookup.
            string jabberId2 = UccUtils.RemoveResourceFromJabberId(jabberId);
            string displayName = string.Empty;
            try
            {
                UccRosterEntry rosterEntry;
                if (!m_jabberIdToRosterEntry.TryGetValue(jabberId2, out rosterEntry))
                    return displayName;

                displayName = rosterEntry.m_displayName;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not get display name for jabber id", ex);
            }
            return displayName;
        }

        /// <summary>
        /// Needs an exact match of the roster name; it returns an empty string when no entry has
        /// that name.
        /// </summary>
        internal string GetJabberIdForDisplayName(string displayName)
        {
            string jabberId = string.Empty;
            try
            {
                UccRosterEntry rosterEntry;
                if (!m_displayNameToRosterEntry.TryGetValue(displayName, out rosterEntry))
                    return jabberId;

                jabberId = rosterEntry.m_jabberId;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("Could not get jabber id for display name", ex);
            }
            return jabberId;
        }

        /// <summary>
        /// Starts CacheRosterEntries on a pool thread and logs any exception it lets through.
        /// </summary>
        private void CacheRosterEntriesAsync()
        {
            m_logger.Trace("");

            // Runs outside the sequential queue, so it can overlap with queued actions such as a
            // Logout.
            Task.Factory.StartNew(delegate
            {
                try
                {
                    CacheRosterEntries();
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("CacheRosterEntriesAsync", ex);
                }
            });
        }

        /// <summary>
        /// Clears all three roster stores and fills them again from the connection's current
        /// roster. It stops early when IsTerminating is set, and an entry that throws is skipped
        /// without stopping the rest.
        /// </summary>
        private void CacheRosterEntries()
        {
            m_logger.Trace("");
            try
            {
                // Read once into a local so a Logout that clears the field while this runs does
                // not turn later calls into null dereferences.
                XMPPConnection tc = m_xmppConnection;
                if (tc == null)
                    return;

                java.util.Collection entries = tc.getRoster().getEntries();
                // Only the clearing is under the lock; the adds below are made without it.
                lock (m_rosterEntries)
                {
                    m_rosterEntries.Clear();
                    m_displayNameToRosterEntry.Clear();
                    m_jabberIdToRosterEntry.Clear();
                }

                java.util.Iterator iter = entries.iterator();
                while (iter.hasNext())
                {
                    // Stopping here leaves the lookups holding only the entries read so far.
                    if (IsTerminating)
                    {
                        break;
                    }

                    try
                    {
                        RosterEntry entry = (RosterEntry)iter.next();
                        // Entries are added to the list first, then the name map, then the address
                        // map, so a failing step leaves later maps without that entry.
                        if (entry == null)
                            continue;

                        string name = entry.getName();
                        string user = entry.getUser();

                        UccRosterEntry uccRosterEntry = new UccRosterEntry();
                        uccRosterEntry.m_jabberId = user;
                        uccRosterEntry.m_displayName = name;
                        m_rosterEntries.Add(uccRosterEntry);
                        // A duplicate display name replaces the earlier entry, so name lookup
                        // returns the last one read.
                        m_displayNameToRosterEntry[uccRosterEntry.m_displayName] = uccRosterEntry;
                        m_jabberIdToRosterEntry[uccRosterEntry.m_jabberId] = uccRosterEntry;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion // Address book members

        /// <summary>
        /// Gives other classes, such as the sessions created here with `this`, access to the same
        /// sequential queue; isEssential is passed through unchanged.
        /// </summary>
        internal void EnqueueAsyncChatSessionAction(Action action, string info, bool isEssential)
        {
            EnqueueSequentialAction(action, info, isEssential);
        }
    }
}
