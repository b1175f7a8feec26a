/*
 * Links the application's call state to a headset SDK that listens on a local TCP port, with one
 * XML document per request or event. ConnectToSdkPort opens the socket and starts a receive loop;
 * its callback decodes each read and queues it for OnMessageReceived, which splits the text into
 * events and routes each by its root element name. The handshake runs through those events:
 * EvtSocketConnected with ReturnCode 0 enables sending and triggers ReqEstablishConnection, and
 * AckEstablishConnection supplies the soft phone id that later requests carry. The SetHeadset
 * methods turn ringing, connected and idle call states into request sequences. Calls accepted,
 * rejected or ended on the headset come back through three events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Xml;
using NLog;

namespace UccAPI
{
    /// <summary>
    /// Derives from UccSequentialActionProcessor so that connecting, terminating and message
    /// handling can be queued through its EnqueueSequentialAction. The SetHeadset methods are not
    /// queued and run on whatever thread calls them.
    /// </summary>
    internal class SennheiserDeviceWrapper : UccSequentialActionProcessor
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Size in bytes of the single receive buffer. A read returns at most this many bytes, so a
        /// longer event arrives over several reads and is joined through m_receivedText.
        /// </summary>
        private const int maxReceiveBuffer = 1024;

        /// <summary>
        /// Written first in every request. OnMessageReceived also searches incoming text for the
        /// start of a declaration to find where each event begins.
        /// </summary>
        private const string xmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        /// <summary>
        /// One IPv4 stream socket, created with the object, reused across reconnects via
        /// Disconnect(true), and set to null by TerminateSdkConnection.
        /// </summary>
        private Socket m_tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        /// <summary>
        /// Shared by every receive; its bytes are decoded into a string before the next
        /// BeginReceive is posted.
        /// </summary>
        private byte[] m_receiveBuffer = new byte[maxReceiveBuffer];
        /// <summary>
        /// Next request number. GetRequestIdTag hands out 1, 2, 3 and so on, one per request built,
        /// even when SendXmlString then does not send it.
        /// </summary>
        private int m_requestId = 1;

        /// <summary>
        /// Port currently connected to. 0 means no connection, which lets a later call with any
        /// port, the previous one included, connect again.
        /// </summary>
        private int m_tcpListenerPort;
        /// <summary>
        /// Set only when EvtSocketConnected arrives with ReturnCode 0, and checked by SendXmlString
        /// before any bytes go out.
        /// </summary>
        private bool m_socketConnectionEstablished;
        /// <summary>
        /// True from a non-empty SFID in AckEstablishConnection until termination. Every Send
        /// method except SendEstablishConnectionRequest and SendReqEnableLoggingRequest returns
        /// early while it is false.
        /// </summary>
        private bool m_softPhoneRegistered;
        private string m_softPhoneId = string.Empty; // unique soft phone identifier
        /// <summary>
        /// The call the headset was told is ringing, and below it the call it was told is in
        /// progress. An empty string means none.
        /// </summary>
        private string m_ringingCallId = string.Empty;
        private string m_connectedCallId = string.Empty;
        private string m_callerName = string.Empty;
        /// <summary>
        /// Mirrors whether m_connectedHeadsets is non-empty and is recomputed after each add or
        /// remove.
        /// </summary>
        private bool m_headsetConnected;
        /// <summary>
        /// Headsets are keyed by their HeadsetPath value, so a repeated connect event for the same
        /// path is not counted twice.
        /// </summary>
        private HashSet<string> m_connectedHeadsets = new HashSet<string>();
        /// <summary>
        /// The start of an event whose end has not arrived yet; the next read is appended to it.
        /// </summary>
        private string m_receivedText = string.Empty;

        internal SennheiserDeviceWrapper()
        {
        }

        /// <summary>
        /// True while at least one headset path is tracked as connected. It starts false and stays
        /// false until an EvtHeadsetConnected that carries a path arrives.
        /// </summary>
        internal bool IsHeadsetConnected
        {
            get { return m_headsetConnected; }
        }

        /// <summary>
        /// Queues ConnectToSdkPort with the port captured by the lambda, so the connect goes
        /// through the same queue as message handling and termination.
        /// </summary>
        internal void ConnectToSdkPortAsync(int port)
        {
            EnqueueSequentialAction(() => ConnectToSdkPort(port), "ConnectToSdkPort", true);
        }

        /// <summary>
        /// Connects to the SDK on the loopback address and starts the receive loop. The handshake
        /// continues only when the SDK later sends EvtSocketConnected. Any failure is logged and
        /// leaves m_tcpListenerPort at 0.
        /// </summary>
        internal void ConnectToSdkPort(int port)
        {
            try
            {
                m_logger.Trace("{0}", port);

                // Asking again for the port already connected does nothing. For example, a second
                // ConnectToSdkPort(5000) after a successful first one returns here.
                if (port == this.m_tcpListenerPort)
                {
                    m_logger.Trace("No change");
                    return;
                }

                // Cleared before any work, so that if the disconnect or connect below throws, the
                // next call with the same port is not skipped as unchanged.
                m_tcpListenerPort = 0;

                if (m_tcpSocket.Connected)
                {
                    try
                    {
                        // Disconnect with reuse set to true lets this same Socket object connect
                        // again below through the asynchronous connect methods. A failure here is
                        // ignored so the reconnect is still attempted.
                        m_tcpSocket.Disconnect(true);
                    }
                    catch (Exception) {}
                }

                m_logger.Trace("Connect to TCP port {0}", port);

                // Both flags are reset because the new connection must repeat the whole handshake.
                // Until EvtSocketConnected arrives, nothing can be sent.
                m_socketConnectionEstablished = false;
                m_softPhoneRegistered = false;

                m_tcpSocket.DontFragment = false;
                // Disabling Nagle's algorithm sends each small XML request at once instead of
                // waiting to coalesce it with later data.
                m_tcpSocket.NoDelay = true;
                // EndConnect blocks until the asynchronous connect finishes, so this is a waiting
                // connect that throws into the catch below when nothing listens on the port.
                m_tcpSocket.EndConnect(m_tcpSocket.BeginConnect("127.0.0.1", port, null, null));
                // The socket itself is passed as the state object, and OnReceivedData reads it
                // from there rather than from m_tcpSocket.
                m_tcpSocket.BeginReceive(m_receiveBuffer, 0, maxReceiveBuffer, SocketFlags.None,
                    new AsyncCallback(OnReceivedData), m_tcpSocket);

                // Recorded only after the connect and the first receive have both succeeded.
                m_tcpListenerPort = port;

                m_logger.Trace("Connected to TCP port {0}", port);
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
                m_tcpListenerPort = 0;
            }
        }

        /// <summary>
        /// Queues TerminateSdkConnection through the same queue as connects and received messages.
        /// </summary>
        internal void TerminateSdkConnectionAsync()
        {
            EnqueueSequentialAction(() => TerminateSdkConnection(), "TerminateSdkConnection", true);
        }

        /// <summary>
        /// Logs out and ends the registration, then closes and drops the socket, swallowing any
        /// error. Both requests go first because they need the open socket, and each is skipped
        /// when the soft phone is not registered. Afterwards m_tcpSocket is null and SendXmlString
        /// returns without sending.
        /// </summary>
        internal void TerminateSdkConnection()
        {
            try
            {
                SendReqSFLoggedOutRequest();
                // Must come after the logout, because it clears m_softPhoneRegistered, and the
                // logout request returns early while that flag is false.
                SendTerminateConnectionRequest();

                m_tcpListenerPort = 0;
                m_tcpSocket.Close();
                m_tcpSocket.Dispose();
                m_tcpSocket = null;
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Callback of each BeginReceive. It ends the read, posts the next one and then queues the
        /// decoded text, so the loop continues until the socket is closed, reports zero bytes, or
        /// throws.
        /// </summary>
        private void OnReceivedData(IAsyncResult asyncResult)
        {
            m_logger.Trace("");

            try
            {
                Socket socket = asyncResult.AsyncState as Socket;

                // A missing or disconnected socket ends the loop without posting another receive.
                if (socket == null)
                {
                    m_logger.Trace("null socket -> done");
                    return;
                }

                if (!socket.Connected)
                {
                    m_logger.Trace("socket not connected -> done");
                    return;
                }

                // A size of zero means the peer closed the connection, so the receive is not
                // started again.
                int receiveSize = socket.EndReceive(asyncResult);
                m_logger.Trace("Received bytes: {0}", receiveSize);
                if (receiveSize == 0)
                {
                    return;
                }

                string receivedClientMessage = string.Empty;
                if (receiveSize > 0)
                {
                    // Each receive, up to 1024 bytes, is decoded on its own; events split or
                    // joined across receives are separated when parsed.
                    receivedClientMessage = Encoding.UTF8.GetString(this.m_receiveBuffer, 0, receiveSize);
                    m_logger.Trace("Received message from Sennheiser SDK: {0}", receivedClientMessage);
                }

                // begin receive again
                socket.BeginReceive(m_receiveBuffer, 0, maxReceiveBuffer, SocketFlags.None, new AsyncCallback(OnReceivedData), socket);

                // Handling is queued rather than done here. The text is already a string, so the
                // buffer may already be filling with the next read.
                OnMessageReceivedAsync(receivedClientMessage);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Queues OnMessageReceived with the text of this read. m_receivedText is read and written
        /// only inside that handler.
        /// </summary>
        private void OnMessageReceivedAsync(string message)
        {
            EnqueueSequentialAction(() => OnMessageReceived(message), "OnMessageReceived", true);
        }

        /// <summary>
        /// Parses the received events, each starting with its XML declaration, and routes each by
        /// the name of its root element. Names not listed are logged and ignored.
        /// </summary>
        private void OnMessageReceived(string message)
        {
            // For example, a read ending in '<?xml ...?><EvtCallEnded><CallID>7' fails to parse
            // and is kept. The next read, '</CallID></EvtCallEnded>', is appended here to complete
            // it.
            message = m_receivedText + message;
            m_receivedText = string.Empty;
            // Matches the literal start of a declaration; the version value itself is not checked.
            int startIndex = message.IndexOf("<?xml version");
            // Text with no declaration at all, including a leftover fragment, is dropped here.
            if (startIndex == -1)
            {
                m_logger.Trace("No XML");
                return;
            }
            // Anything before the first declaration, such as a fragment whose start was lost, is
            // discarded.
            if (startIndex != 0)
            {
                message = message.Substring(startIndex);
            }
            // A further declaration starts the next event, which is handled after this one.
            int nextIndex = message.IndexOf("<?xml version", 1);
            string nextMessage = string.Empty;
            // For two events in one read, '<?xml..?><A/><?xml..?><B/>' becomes message
            // '<?xml..?><A/>' and nextMessage '<?xml..?><B/>'.
            if (nextIndex != -1)
            {
                nextMessage = message.Substring(nextIndex);
                message = message.Substring(0, nextIndex);
            }

            try
            {
                XmlDocument doc = new XmlDocument();

                if (doc == null)
                {
                    return;
                }

                // With no resolver, loading does not fetch any external DTD or entity that the
                // text refers to.
                doc.XmlResolver = null;
                // An event cut off at the read boundary throws XmlException here. The first catch
                // keeps it for the next read only when it is the last event in the text.
                doc.LoadXml(message);

                // Index 0 is the XML declaration, which every message starts with after the
                // trimming above, so index 1 is the root element whose name picks the handler.
                XmlNode mainNode = doc.ChildNodes[1];
                m_logger.Trace("Event: {0}", mainNode.Name);
                switch (mainNode.Name)
                {
                    case "EvtSocketConnected":
                        OnEvtSocketConnected(doc);
                        break;
                    case "AckEstablishConnection":
                        OnAckEstablishConnection(doc);
                        break;
                    case "AckTerminateConnection":
                        OnAckTerminateConnection(doc);
                        break;

                    case "EvtInCallAccepted":
                        OnInCallAccepted(doc);
                        break;
                    // Both acceptance variants go to the same handler and raise
                    // IncomingCallAccepted.
                    case "EvtInCallAcceptedOnOffhook":
                        OnInCallAccepted(doc);
                        break;
                    case "EvtInCallRejected":
                        OnInCallRejected(doc);
                        break;
                    case "EvtCallEnded":
                        OnCallEnded(doc);
                        break;

                    case "EvtHeadsetConnected":
                        OnHeadsetConnected(doc);
                        break;
                    case "EvtHeadsetDisconnected":
                        OnHeadsetDisconnected(doc);
                        break;

                    case "EvtOffHook":
                        OnHeadsetOffHook(doc);
                        break;
                    case "EvtOnHook":
                        OnHeadsetOnHook(doc);
                        break;

                    // EvtListenerClosed is recognised but triggers no action.
                    case "EvtListenerClosed":
                        break;
                    default:
                        m_logger.Trace("Don't care.");
                        break;
                }
            }
            catch (XmlException) when (nextIndex == -1)
            {
                // The last event of the read is incomplete: its rest comes with the next read.
                m_receivedText = message;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
            // Each further event is handled by a recursive call, one level per event left in the
            // text. A parse failure in an event that is not the last is logged, and only that
            // event is skipped.
            if (nextMessage.Length > 0)
            {
                OnMessageReceived(nextMessage);
            }
        }

        /// <summary>
        /// Returns the inner text of the element with this name, found at any depth. No match,
        /// several matches, or an exception give an empty string.
        /// </summary>
        private string GetValue(XmlDocument doc, string tagName)
        {
            string value = string.Empty;
            try
            {
                XmlNodeList nodeList = doc.GetElementsByTagName(tagName);

                if (nodeList != null && nodeList.Count == 1)
                {
                    value = nodeList.Item(0).InnerText;
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
            return value;
        }

        /// <summary>
        /// Returns -1 when the element is missing, repeated, empty or not an integer, so a caller
        /// cannot tell a real -1 from those cases.
        /// </summary>
        private int GetIntValue(XmlDocument doc, string tagName)
        {
            string text = GetValue(doc, tagName);
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }
            int i = 0;
            if (!int.TryParse(text, out i))
            {
                return -1;
            }
            return i;
        }

        private int GetReturnCode(XmlDocument doc)
        {
            return GetIntValue(doc, "ReturnCode");
        }

        /// <summary>
        /// Any code other than 0, including -1 for a missing ReturnCode, leaves sending disabled
        /// and sends nothing.
        /// </summary>
        private void OnEvtSocketConnected(XmlDocument doc)
        {
            int returnCode = GetReturnCode(doc);
            m_logger.Trace("{0}", returnCode);
            if (returnCode != 0)
            {
                return;
            }

            m_socketConnectionEstablished = true;

            // The flag must be set first, because SendXmlString drops everything until it is true.
            // The name comes from UccUtils.GetString and the icon path is empty.
            SendEstablishConnectionRequest(UccUtils.GetString("ApplicationName"), "");
        }

        private void OnEvtListenerClosed(XmlDocument doc)
        {
            m_logger.Trace("");

            m_socketConnectionEstablished = false;
            m_softPhoneRegistered = false;

            TerminateSdkConnectionAsync();
        }
 
        /// <summary>
        /// Second handshake step: stores the soft phone id, then asks the SDK to log to a file and
        /// reports the soft phone as logged in.
        /// </summary>
        private void OnAckEstablishConnection(XmlDocument doc)
        {
            try
            {
                m_softPhoneId = GetValue(doc, "SFID");
                m_logger.Trace("SoftPhone ID: {0}", m_softPhoneId);

                // An empty or missing SFID leaves the soft phone unregistered, so every later call
                // to the guarded Send methods returns early.
                if (string.IsNullOrEmpty(m_softPhoneId))
                {
                    m_logger.Error("Did not receive a SoftPhone ID.");
                    return;
                }
                // Must be set before SendReqSFLoggedInRequest, which returns early while it is
                // false.
                m_softPhoneRegistered = true;

                {
                    string loggingBase = UccNlog.NLogConfigurator.GetLoggingBase("UccClient", true);
                    // The SDK writes its log to Sennheiser.log under the base folder returned by
                    // the NLog configurator for the client.
                    string loggingPath = Path.Combine(loggingBase, "Sennheiser.log");

                    SendReqEnableLoggingRequest(loggingPath);
                }

                SendReqSFLoggedInRequest();
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Receives the CallID from the headset event, or an empty string when the event had none
        /// or had several.
        /// </summary>
        internal delegate void SennheiserHookbuttonHandler(string callId);

        /// <summary>
        /// Raised for EvtInCallAccepted and EvtInCallAcceptedOnOffhook, from within the queued
        /// message handling.
        /// </summary>
        internal event SennheiserHookbuttonHandler IncomingCallAccepted;

        /// <summary>
        /// Raised for EvtInCallRejected.
        /// </summary>
        internal event SennheiserHookbuttonHandler IncomingCallRejected;

        /// <summary>
        /// Raised for EvtCallEnded.
        /// </summary>
        internal event SennheiserHookbuttonHandler CallEnded;

        private void OnInCallAccepted(XmlDocument doc)
        {
            try
            {
                string callId = GetValue(doc, "CallID");
                m_logger.Trace("Call ID: {0}", callId);

                // The delegate is copied first, so the invoked list cannot become null between the
                // check and the call.
                SennheiserHookbuttonHandler handler = IncomingCallAccepted;
                if (handler != null)
                {
                    // A handler that throws is caught below and logged.
                    handler.Invoke(callId);
                }
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private void OnInCallRejected(XmlDocument doc)
        {
            try
            {
                string callId = GetValue(doc, "CallID");
                m_logger.Trace("Call ID: {0}", callId);

                SennheiserHookbuttonHandler handler = IncomingCallRejected;
                if (handler != null)
                {
                    handler.Invoke(callId);
                }
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Every off-hook event is answered with return code 1, echoing the event's IDForResponse.
        /// The reply goes out only while the soft phone is registered.
        /// </summary>
        private void OnHeadsetOffHook(XmlDocument doc)
        {
            try
            {
                string idForResponse = GetValue(doc, "IDForResponse");
                m_logger.Trace("ID for response: {0}", idForResponse);

                int returnCode = 1; // Out of call -> block off hook

                m_logger.Trace("Reject 'out of call' off hook event");
                SendRespOffHookRequest(idForResponse, returnCode);
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private void OnHeadsetOnHook(XmlDocument doc)
        {
        }

        /// <summary>
        /// Passes the ended call's id on to subscribers. m_connectedCallId is not changed here.
        /// </summary>
        private void OnCallEnded(XmlDocument doc)
        {
            try
            {
                string callId = GetValue(doc, "CallID");
                m_logger.Trace("Call ID: {0}", callId);

                SennheiserHookbuttonHandler handler = CallEnded;
                if (handler != null)
                {
                    handler.Invoke(callId);
                }
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Tracks connected headsets by HeadsetPath; the name and type are only logged. An event
        /// without a path changes nothing.
        /// </summary>
        private void OnHeadsetConnected(XmlDocument doc)
        {
            try
            {
                string headsetName = GetValue(doc, "HeadsetName");
                string headsetType = GetValue(doc, "HeadsetType");
                string headsetPath = GetValue(doc, "HeadsetPath");
                m_logger.Trace("Headset connected: {0}, {1}, {2}", headsetName, headsetType, headsetPath);

                if (string.IsNullOrEmpty(headsetPath))
                {
                    return;
                }

                // A duplicate connect for one path is ignored with a warning, so a single later
                // disconnect is enough to remove that path.
                if (m_connectedHeadsets.Contains(headsetPath))
                {
                    m_logger.Warn("Headset was already connected: {0}", headsetPath);
                    return;
                }

                m_connectedHeadsets.Add(headsetPath);
                m_logger.Trace("Connected headsets: {0}", m_connectedHeadsets.Count);
                // For example, paths P1 and P2 connect and the count is 2. P1 then disconnects,
                // the count drops to 1, and the flag stays true.
                m_headsetConnected = (m_connectedHeadsets.Count > 0);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Mirror of OnHeadsetConnected. A path that is not tracked is ignored with a warning, and
        /// the flag is left as it was.
        /// </summary>
        private void OnHeadsetDisconnected(XmlDocument doc)
        {
            try
            {
                string headsetName = GetValue(doc, "HeadsetName");
                string headsetType = GetValue(doc, "HeadsetType");
                string headsetPath = GetValue(doc, "HeadsetPath");
                m_logger.Trace("Headset disconnected: {0}, {1}, {2}", headsetName, headsetType, headsetPath);

                if (string.IsNullOrEmpty(headsetPath))
                {
                    return;
                }

                if (!m_connectedHeadsets.Contains(headsetPath))
                {
                    m_logger.Warn("Headset was not known to be connected: {0}", headsetPath);
                    return;
                }

                m_connectedHeadsets.Remove(headsetPath);
                m_logger.Trace("Connected headsets: {0}", m_connectedHeadsets.Count);
                m_headsetConnected = (m_connectedHeadsets.Count > 0);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Clears the id and the registration, so guarded requests stop and GetSoftPhoneIdTag
        /// writes an empty SFID.
        /// </summary>
        private void OnAckTerminateConnection(XmlDocument doc)
        {
            try
            {
                m_logger.Trace("");

                m_softPhoneId = string.Empty;
                m_softPhoneRegistered = false;
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Post-increment: the tag uses the current number and the counter then moves on. The first
        /// call gives &lt;ReqID&gt;1&lt;/ReqID&gt; and the second gives
        /// &lt;ReqID&gt;2&lt;/ReqID&gt;.
        /// </summary>
        private string GetRequestIdTag()
        {
            return string.Format("<ReqID>{0}</ReqID>", m_requestId++);
        }

        /// <summary>
        /// Uses the id stored from the last AckEstablishConnection. Before that, or after
        /// termination, it is empty.
        /// </summary>
        private string GetSoftPhoneIdTag()
        {
            return string.Format("<SFID>{0}</SFID>", m_softPhoneId);
        }

        /// <summary>
        /// First request after the socket event. It is not guarded by registration, because its
        /// acknowledgement is what registers the soft phone. It declares off-hook, mute, hold and
        /// redial support as No.
        /// </summary>
        private void SendEstablishConnectionRequest(string name, string iconPath)
        {
            try
            {
                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqEstablishConnection xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<SFName>{0}</SFName>", name));
                writer.WriteLine(string.Format("<SFIconImage>{0}</SFIconImage>", iconPath));
                writer.WriteLine("<OffHookSupport>No</OffHookSupport>");
                writer.WriteLine("<MuteSupport>No</MuteSupport>");
                writer.WriteLine("<HoldSupport>No</HoldSupport>");
                writer.WriteLine("<RedialSupport>No</RedialSupport>");
                writer.WriteLine("</ReqEstablishConnection>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Asks the SDK to write its log to loggingPath. It does not check registration, and it is
        /// called only right after registration succeeds.
        /// </summary>
        private void SendReqEnableLoggingRequest(string loggingPath)
        {
            try
            {
                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqEnableLogging xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(string.Format("<LogFileName>{0}</LogFileName>", loggingPath));
                writer.WriteLine("</ReqEnableLogging>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Clears registration after sending, so no guarded request goes out until a new
        /// AckEstablishConnection arrives.
        /// </summary>
        private void SendTerminateConnectionRequest()
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqTerminateConnection xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine("</ReqTerminateConnection>");

                SendXmlString(writer.ToString());

                m_softPhoneRegistered = false;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Reports the soft phone as logged in. The SFID tag comes before ReqID here, the reverse
        /// of the order in ReqEnableLogging.
        /// </summary>
        private void SendReqSFLoggedInRequest()
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqSFLoggedIn xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine("</ReqSFLoggedIn>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private void SendReqSFLoggedOutRequest()
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqSFLoggedOut xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine("</ReqSFLoggedOut>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Tells the headset a call is ringing. The caller name passes through
        /// SecurityElement.Escape, which replaces characters such as &lt; and &amp; with entities
        /// so the name keeps the XML well formed.
        /// </summary>
        private void SendReqIncomingCallRequest(string callId, string callerName)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqIncomingCall xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine(string.Format("<CallerName>{0}</CallerName>", System.Security.SecurityElement.Escape(callerName)));
                writer.WriteLine("</ReqIncomingCall>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Tells the headset that the ringing call was answered in the application.
        /// </summary>
        private void SendReqIncomingCallAcceptedRequest(string callId)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqInCallAccepted xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine("</ReqInCallAccepted>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Sent for the call in progress when another call replaces it or the headset goes
        /// inactive.
        /// </summary>
        private void SendReqCallEndedRequest(string callId)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqCallEnded xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine("</ReqCallEnded>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Sent for the ringing call when another call rings or connects, or when the headset goes
        /// inactive.
        /// </summary>
        private void SendReqInCallRejectedRequest(string callId)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqInCallRejected xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine("</ReqInCallRejected>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Together with ReqOutCallAccepted, this is how SetHeadsetConnected reports a call that
        /// never rang on the headset.
        /// </summary>
        private void SendReqOutgoingCallRequest(string callId, string callerName)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqOutgoingCall xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine(string.Format("<CallerName>{0}</CallerName>", System.Security.SecurityElement.Escape(callerName)));
                writer.WriteLine("</ReqOutgoingCall>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private void SendReqOutCallAcceptedRequest(string callId, string callerName)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqOutCallAccepted xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine("</ReqOutCallAccepted>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private void SendReqOutCallRejectedRequest(string callId, string callerName)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqOutCallRejected xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine("</ReqOutCallRejected>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private void SendReqCallFailedRequest(string callId, string reason)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<ReqCallFailed xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(GetRequestIdTag());
                writer.WriteLine(string.Format("<CallID>{0}</CallID>", callId));
                writer.WriteLine(string.Format("<Reason>{0}</Reason>", reason));
                writer.WriteLine("</ReqCallFailed>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Answer to an off-hook event. It carries the event's IDForResponse instead of a new
        /// ReqID, so it does not advance the request counter.
        /// </summary>
        private void SendRespOffHookRequest(string idForResponse, int returnCode)
        {
            try
            {
                if (!m_softPhoneRegistered)
                {
                    m_logger.Trace("SoftPhone not registered.");
                    return;
                }

                StringWriter writer = new StringWriter();
                writer.WriteLine(xmlHeader);
                writer.WriteLine("<RespOffHook xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                writer.WriteLine(GetSoftPhoneIdTag());
                writer.WriteLine(string.Format("<IDForResponse>{0}</IDForResponse>", idForResponse));
                writer.WriteLine(string.Format("<ReturnCode>{0}</ReturnCode>", returnCode));
                writer.WriteLine("</RespOffHook>");

                SendXmlString(writer.ToString());
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Sends one request string. The text is parsed first, so malformed text throws and is
        /// logged instead of being sent, and the bytes sent are the document as re-serialized by
        /// XmlTextWriter with UTF-8 encoding. Nothing goes out before EvtSocketConnected, after
        /// TerminateSdkConnection, or while the socket is disconnected.
        /// </summary>
        private void SendXmlString(string xmlString)
        {
            try
            {
                if (!m_socketConnectionEstablished)
                {
                    m_logger.Trace("Socket not connected to listener port");
                    return;
                }

                m_logger.Trace("{0}", xmlString);

                MemoryStream memStream = new MemoryStream();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlString);

                XmlTextWriter xmlWriter = new XmlTextWriter(memStream, Encoding.UTF8);
                doc.Save(xmlWriter);

                byte[] sendBytes = memStream.ToArray();

                if (m_tcpSocket == null)
                {
                    return;
                }

                if (!m_tcpSocket.Connected)
                {
                    return;
                }

                // Blocking send on the calling thread. An error is logged and the request is
                // dropped.
                int sentSize = m_tcpSocket.Send(sendBytes);
                m_logger.Trace("Written: {0}", sentSize);
            }

            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Makes callId the one ringing call. A different call already ringing is rejected and any
        /// call in progress is ended before ReqIncomingCall is sent. For example, with A ringing,
        /// SetHeadsetRinging(B) sends ReqInCallRejected A, then ReqIncomingCall B.
        /// </summary>
        internal void SetHeadsetRinging(string callId, string callerName)
        {
			// Repeating the current ringing call sends nothing.
			if (callId == m_ringingCallId)
			{
				return;
			}

			if (!String.IsNullOrEmpty(m_ringingCallId))
            {
                SendReqInCallRejectedRequest(m_ringingCallId);
                m_ringingCallId = string.Empty;
            }

            if (!String.IsNullOrEmpty(m_connectedCallId))
            {
                SendReqCallEndedRequest(m_connectedCallId);
                m_connectedCallId = string.Empty;
            }

			SendReqIncomingCallRequest(callId, callerName);
            // The tracked state is updated even when the soft phone is not registered and the
            // requests above returned early.
            m_ringingCallId = callId;
            m_callerName = callerName;
        }

        /// <summary>
        /// Makes callId the call in progress. If it is the ringing call, it is reported as accepted
        /// and moved from ringing to connected. Otherwise any other ringing call is rejected, any
        /// call in progress is ended, and callId is reported as an outgoing call that was accepted.
        /// </summary>
        internal void SetHeadsetConnected(string callId, string callerName)
        {
			if (callId == m_connectedCallId)
			{
				return;
			}

			if (!String.IsNullOrEmpty(m_ringingCallId))
			{
				// For example, with B ringing, SetHeadsetConnected(B) sends only ReqInCallAccepted
				// B. SetHeadsetConnected(C) instead sends ReqInCallRejected B, ReqOutgoingCall C
				// and ReqOutCallAccepted C.
				if (callId == m_ringingCallId)
				{
					SendReqIncomingCallAcceptedRequest(callId);
					m_connectedCallId = m_ringingCallId;
					m_ringingCallId = string.Empty;
					return;
				}
				else
				{
					SendReqInCallRejectedRequest(m_ringingCallId);
					m_ringingCallId = string.Empty;
				}
			}

            if (!String.IsNullOrEmpty(m_connectedCallId))
            {
                SendReqCallEndedRequest(m_connectedCallId);
                m_connectedCallId = string.Empty;
            }

			SendReqOutgoingCallRequest(callId, callerName);
            SendReqOutCallAcceptedRequest(callId, callerName);
            m_connectedCallId = callId;
        }

        /// <summary>
        /// Clears both tracked calls, rejecting a ringing call and ending a call in progress. With
        /// neither set, it sends nothing.
        /// </summary>
        internal void SetHeadsetInactive()
        {
            if (!String.IsNullOrEmpty(m_ringingCallId))
            {
                SendReqInCallRejectedRequest(m_ringingCallId);
                m_ringingCallId = string.Empty;
            }

            if (!String.IsNullOrEmpty(m_connectedCallId))
            {
                SendReqCallEndedRequest(m_connectedCallId);
                m_connectedCallId = string.Empty;
            }
        }
    }
}
