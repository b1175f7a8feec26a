using System;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using NLog;
using UccWrapper.UccServiceReference;

namespace Cyteren.Tsp.Telephony
{
    /// <summary>
    /// A line's connection to its user's UC Client (the back end) at the pipe that the line's
    /// UccClientInformation carries. It sends the line's call requests and, as the back end's
    /// event callback, hands each call event to the line, and tells the line when the connection
    /// is lost.
    /// </summary>
    internal class CyterenConnector : UccServerConnectionCallback, IDisposable
    {
        private static Logger log = LogManager.GetLogger("CyterenConnector");

        /// <summary>
        /// The back end's event filter bits: server connection (2) and call (8) events.
        /// </summary>
        private const int EventFilter = 2 | 8;

        private Line m_Line;
        private UccServerConnection m_ServerConnection;
        private UccCallRequests m_CallRequests;
        private UccSoftPhone m_SoftPhone;
        private UccServerConnectionState m_ConnectionState = UccServerConnectionState.ConnectionStateLoggedOut;

        public CyterenConnector(Line line)
        {
            m_Line = line;
        }

        /// <summary>
        /// Connected to the UC Client, and the UC Client is logged in at its server.
        /// </summary>
        public bool ServiceAvailable
        {
            get
            {
                return m_ServerConnection != null && m_ConnectionState == UccServerConnectionState.ConnectionStateLoggedIn;
            }
        }

        /// <summary>
        /// Connects to the UC Client unless connected, and registers for its events. False when
        /// the UC Client can't be reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Start()
        {
            if (m_ServerConnection != null)
            {
                return true;
            }
            UccServerConnectionClient serverConnection = null;
            try
            {
                log.Trace("Start: Connecting {0} to UC Client at {1}", m_Line.Name, m_Line.WcInfo.NamedPipe);
                var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
                binding.Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;
                var address = new EndpointAddress(m_Line.WcInfo.NamedPipe);

                serverConnection = new UccServerConnectionClient(new InstanceContext(this), binding, address);
                serverConnection.InnerChannel.Faulted += OnChannelFaulted;
                serverConnection.RegisterCallback(EventFilter);
                m_ConnectionState = serverConnection.ConnectionState();
                m_CallRequests = new UccCallRequestsClient(binding, address);
                m_SoftPhone = new UccSoftPhoneClient(binding, address);
                m_ServerConnection = serverConnection;
                log.Trace("Start: Connected, UC Client state {0}", m_ConnectionState);
                return true;
            }
            catch (Exception ex)
            {
                log.ErrorException("Start: Could not connect to UC Client.", ex);
                try
                {
                    serverConnection?.Abort();
                }
                catch (Exception)
                {
                    // Mono's client builds its channel in Abort, which fails for a pipe there.
                }
                return false;
            }
        }

        /// <summary>
        /// Unregisters from the UC Client's events and drops the connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Stop()
        {
            UccServerConnection serverConnection = m_ServerConnection;
            object[] proxies = { m_ServerConnection, m_CallRequests, m_SoftPhone };
            m_ServerConnection = null;
            m_CallRequests = null;
            m_SoftPhone = null;
            if (serverConnection != null)
            {
                try
                {
                    serverConnection.UnRegisterCallback();
                }
                catch (Exception ex)
                {
                    log.WarnException("Stop: Could not unregister from UC Client.", ex);
                }
            }
            foreach (object proxy in proxies)
            {
                (proxy as ICommunicationObject)?.Abort();
            }
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {
            log.Info("Connection of {0} to UC Client lost.", m_Line.Name);
            Stop();
            m_Line.ConnectionLost();
        }

        public void OnUccEvent(UccEventBase uccEvent)
        {
            if (uccEvent is UccServerConnectionStateEvent connectionStateEvent)
            {
                m_ConnectionState = connectionStateEvent.ConnectionState;
                m_Line.ReceiveServiceState(ServiceAvailable);
            }
            else if (uccEvent is UccNewCallEvent newCallEvent)
            {
                UccCall call = newCallEvent.CallEventParams;
                m_Line.ReceiveCallState(ref call);
            }
            else if (uccEvent is UccCallStateChangedEvent callStateChangedEvent)
            {
                UccCall call = callStateChangedEvent.CallEventParams;
                m_Line.ReceiveCallState(ref call);
            }
            else if (uccEvent is UccCallRemovedEvent callRemovedEvent)
            {
                m_Line.ReceiveRemoveCall(callRemovedEvent.CallId);
            }
            else if (uccEvent is UccCallIdChangedEvent callIdChangedEvent)
            {
                m_Line.ReceiveCallIdChanged(callIdChangedEvent.OldCallId, callIdChangedEvent.NewCallId);
            }
        }

        /// <summary>
        /// Returns the UC Client's id of the new call; null when not connected.
        /// </summary>
        public string PlaceCall(string number)
        {
            log.Trace("PlaceCall: TSP   --->  UC Client # PlaceCall(number={0}) for {1}", number, m_Line.Name);
            UccCallRequests callRequests = m_CallRequests;
            return callRequests == null ? null : callRequests.PlaceCallWithPhone(number, null, null);
        }

        public bool CanAcceptCalls()
        {
            UccSoftPhone softPhone = m_SoftPhone;
            return softPhone != null && softPhone.CanAcceptCalls();
        }

        public bool AcceptCall(string callId)
        {
            UccSoftPhone softPhone = m_SoftPhone;
            log.Trace("AcceptCall: TSP   --->  UC Client # AcceptCall(id={0}) for {1}", callId, m_Line.Name);
            if (softPhone == null)
            {
                return false;
            }
            softPhone.AcceptCall(callId);
            return true;
        }

        public bool HangupCall(string callId)
        {
            return Request("HangupCall", callId, requests => requests.HangupCall(callId));
        }

        public bool HoldCall(string callId)
        {
            return Request("HoldCall", callId, requests => requests.Hold(callId));
        }

        public bool ResumeCall(string callId)
        {
            return Request("ResumeCall", callId, requests => requests.Resume(callId, null));
        }

        public bool TransferCall(string callId, string heldCallId)
        {
            return Request("TransferCall", callId, requests => requests.Transfer(callId, heldCallId));
        }

        public bool ForwardCall(string callId, string destination)
        {
            return Request("ForwardCall", callId, requests => requests.Forward(callId, destination));
        }

        public bool PlayDtmf(string callId, string digits)
        {
            return Request("PlayDtmf", callId, requests => requests.PlayDtmf(callId, digits));
        }

        /// <summary>
        /// Sends a call request; false when not connected. The UC Client's faults reach the
        /// caller as exceptions.
        /// </summary>
        private bool Request(string name, string callId, Action<UccCallRequests> request)
        {
            UccCallRequests callRequests = m_CallRequests;
            log.Trace("{0}: TSP   --->  UC Client # {0}(id={1}) for {2}", name, callId, m_Line.Name);
            if (callRequests == null)
            {
                return false;
            }
            request(callRequests);
            return true;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
