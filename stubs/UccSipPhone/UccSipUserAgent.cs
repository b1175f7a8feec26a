// Stand-in for UccSipUserAgent of the UccSipPhone library, the managed wrapper of the pjsua SIP
// user agent. No SIP goes on the wire: an added account registers at once when its server address
// is this machine (the stand-in's registrar) and times out (408) otherwise; calls are kept in
// memory, and every change is reported through the events in order on a worker thread, as the
// stack reports from its own thread. Wave files are read for their format and played against the
// clock; there are no sound or video devices. The UC-server stand-in in the same process rings a
// registered soft phone through OfferCall and hears through CallAnswered when it is taken.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;

namespace UccSipPhone
{
    public class UccSipUserAgent
    {
        private const int CallStateDisconnected = 6;
        private const int StatusOk = 200;
        private const int StatusRequestTerminated = 487;
        private const int StatusRequestTimeout = 408;
        private const int AudioStateActive = 1;


        private static int s_nextCallId;
        /// <summary>
        /// The stand-in's registrar: the registered accounts by SIP user.
        /// </summary>
        private static readonly Dictionary<string, Tuple<UccSipUserAgent, int>> s_registrations = new Dictionary<string, Tuple<UccSipUserAgent, int>>();

        /// <summary>
        /// Raised with the UCI call id when an offered call is answered.
        /// </summary>
        public static event Action<string> CallAnswered;

        private readonly object m_lock = new object();
        private Task m_callbacks = Task.FromResult(0);
        private int m_nextAccountId;
        private readonly Dictionary<int, string> m_accountUsers = new Dictionary<int, string>();
        private readonly HashSet<int> m_tlsAccounts = new HashSet<int>();
        private readonly Dictionary<int, UccSipCallInfo> m_calls = new Dictionary<int, UccSipCallInfo>();
        private readonly Dictionary<string, WavePlayback> m_playbacks = new Dictionary<string, WavePlayback>();
        private readonly string m_userAgent;
        private string m_ownIp = string.Empty;
        private int m_microphoneId;
        private int m_speakersId;
        private int m_videoDeviceId;

        public UccSipUserAgent(int rtpStartPort, int rtpPortRange, int logLevel, bool logSipMessages, bool recordAudio, string userAgent)
        {
            m_userAgent = userAgent;
        }

        public event SipRegistrationStateChangedEventHandler SipRegistrationStateChangedEvent;
        public event Action<UccSipCallInfo> IncomingSipCallEvent;
        public event Action<UccSipCallInfo> SipCallStateChangedEvent;
        public event Action<string, int, bool> SipAudioStateChangedEvent;
        public event Action<string, string, uint> TlsStateChangedEvent;
        public event Action<string, int, int, int, bool, int, bool> SipVideoStateChangedEvent;
        public event Action<string> WavePlaybackStoppedEvent;

        public void ConfigureLogging(int logLevel, bool logSipMessages, bool recordAudio)
        {
        }

        #region Accounts

        public void SetOwnIp(string ownIp, bool useTls)
        {
            m_ownIp = ownIp ?? string.Empty;
        }

        public void AddAccount(string user, string server, string realm, string password, int port, ref int accountId, bool useTls)
        {
            int id;
            lock (m_lock)
            {
                id = ++m_nextAccountId;
                m_accountUsers[id] = user;
                if (useTls)
                {
                    m_tlsAccounts.Add(id);
                }
            }
            accountId = id;
            bool registered = IsThisMachine(server);
            if (registered)
            {
                lock (s_registrations)
                {
                    s_registrations[user] = Tuple.Create(this, id);
                }
            }
            Post(() => SipRegistrationStateChangedEvent?.Invoke(id, registered, registered ? StatusOk : StatusRequestTimeout, registered ? "OK" : "Request Timeout"));
        }

        private static bool IsThisMachine(string server)
        {
            try
            {
                IPAddress[] own = NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(networkInterface => networkInterface.GetIPProperties().UnicastAddresses)
                    .Select(unicast => unicast.Address).ToArray();
                return Dns.GetHostAddresses(server).Any(address => IPAddress.IsLoopback(address) || own.Contains(address));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void RemoveAccount(int accountId)
        {
            string user;
            List<UccSipCallInfo> calls = new List<UccSipCallInfo>();
            lock (m_lock)
            {
                if (!m_accountUsers.TryGetValue(accountId, out user))
                {
                    return;
                }
                m_accountUsers.Remove(accountId);
                lock (s_registrations)
                {
                    Tuple<UccSipUserAgent, int> registration;
                    if (s_registrations.TryGetValue(user, out registration) && registration.Item1 == this && registration.Item2 == accountId)
                    {
                        s_registrations.Remove(user);
                    }
                }
                m_tlsAccounts.Remove(accountId);
                foreach (UccSipCallInfo call in m_calls.Values)
                {
                    if (call.PjSuaAccId == accountId)
                    {
                        calls.Add(call);
                    }
                }
            }
            foreach (UccSipCallInfo call in calls)
            {
                Disconnect(call.PjSuaCallId, StatusOk, "Normal call clearing");
            }
            Post(() => SipRegistrationStateChangedEvent?.Invoke(accountId, false, StatusOk, "OK"));
        }
        public void PlaceCall(int accountId, string dialAddress, bool videoCall)
        {
            UccSipCallInfo report = NewCall(accountId, "<sip:" + dialAddress + ">", UccCallProcess.UccCallProcessConnecting).Copy();
            Post(() => SipCallStateChangedEvent?.Invoke(report));
        }

        public void AnswerIncomingCall(int accountId, int callId)
        {
            if (SetState(callId, UccCallProcess.UccCallProcessEstablished, StatusOk, "OK"))
            {
                string sipCallId;
                string uciCallId;
                bool srtp;
                lock (m_lock)
                {
                    UccSipCallInfo call = GetCall(callId);
                    if (call == null)
                    {
                        return;
                    }
                    sipCallId = call.SipCallId;
                    uciCallId = call.UciCallId;
                    srtp = m_tlsAccounts.Contains(call.PjSuaAccId);
                }
                Post(() => SipAudioStateChangedEvent?.Invoke(sipCallId, AudioStateActive, srtp));
                if (!string.IsNullOrEmpty(uciCallId))
                {
                    CallAnswered?.Invoke(uciCallId);
                }
            }
        }

        /// <summary>
        /// Rings the soft phone registered as the SIP user with a call that carries its UCI call id;
        /// false when no such phone is registered.
        /// </summary>
        public static bool OfferCall(string sipUser, string uciCallId, string callerNumber)
        {
            Tuple<UccSipUserAgent, int> registration;
            lock (s_registrations)
            {
                if (sipUser == null || !s_registrations.TryGetValue(sipUser, out registration))
                {
                    return false;
                }
            }
            UccSipUserAgent agent = registration.Item1;
            UccSipCallInfo report;
            lock (agent.m_lock)
            {
                UccSipCallInfo call = agent.NewCall(registration.Item2, "<sip:" + callerNumber + ">", UccCallProcess.UccCallProcessIncoming);
                call.UciCallId = uciCallId;
                report = call.Copy();
            }
            agent.Post(() => agent.IncomingSipCallEvent?.Invoke(report));
            return true;
        }

        public void HangupCall(int accountId, int callId)
        {
            UccSipCallInfo call = GetCall(callId);
            if (call == null)
            {
                return;
            }
            if (call.PjSuaCallState == UccCallProcess.UccCallProcessEstablished)
            {
                Disconnect(callId, StatusOk, "Normal call clearing");
            }
            else
            {
                Disconnect(callId, StatusRequestTerminated, "Request Terminated");
            }
        }

        public void Play2ndCallNotification(int accountId, int callId)
        {
        }

        public void PlayDtmf(int callId, string dtmfString)
        {
        }

        public void NextCallIsVideoCall(bool isVideoCall)
        {
        }

        private UccSipCallInfo NewCall(int accountId, string remoteUri, int state)
        {
            UccSipCallInfo call = new UccSipCallInfo();
            call.PjSuaAccId = accountId;
            call.PjSuaCallId = Interlocked.Increment(ref s_nextCallId);
            call.SipCallId = Guid.NewGuid().ToString("N") + "@" + m_ownIp;
            call.UciCallId = string.Empty;
            call.RemoteUri = remoteUri ?? string.Empty;
            call.RemoteContact = call.RemoteUri;
            call.PAssertedIdentity = string.Empty;
            call.CallReasonMessage = string.Empty;
            call.AsteriskHangupCause = string.Empty;
            call.TimestampCreated = DateTime.Now;
            call.PjSuaCallState = state;
            lock (m_lock)
            {
                m_calls[call.PjSuaCallId] = call;
            }
            return call;
        }

        private UccSipCallInfo GetCall(int callId)
        {
            lock (m_lock)
            {
                UccSipCallInfo call;
                return m_calls.TryGetValue(callId, out call) ? call : null;
            }
        }
        private bool SetState(int callId, int state, int reason, string reasonMessage)
        {
            UccSipCallInfo report;
            lock (m_lock)
            {
                UccSipCallInfo call;
                if (!m_calls.TryGetValue(callId, out call))
                {
                    return false;
                }
                call.PjSuaCallState = state;
                call.PjSuaCallReason = reason;
                call.CallReasonMessage = reasonMessage;
                if (state == CallStateDisconnected)
                {
                    call.Disconnected = true;
                    m_calls.Remove(callId);
                }
                report = call.Copy();
            }
            Post(() => SipCallStateChangedEvent?.Invoke(report));
            return true;
        }

        private void Disconnect(int callId, int reason, string reasonMessage)
        {
            SetState(callId, CallStateDisconnected, reason, reasonMessage);
        }

        #endregion

        #region Video

        public void AddVideo(int callId, int width, int height, int fpsNum, int fpsDenum, uint bpsAverage, uint bpsMax)
        {
            ReportNoVideo(callId);
        }

        public void RemoveVideo(int callId)
        {
            ReportNoVideo(callId);
        }

        // Without a camera or a far side nothing is sent or received.
        private void ReportNoVideo(int callId)
        {
            UccSipCallInfo call = GetCall(callId);
            if (call == null)
            {
                return;
            }
            int captureDevice = m_videoDeviceId;
            Post(() => SipVideoStateChangedEvent?.Invoke(call.SipCallId, 0, 0, 0, false, captureDevice, false));
        }

        public void GetAvailableVideoDevices(ref List<UccSipVideoDevice> videoDevices)
        {
            videoDevices = new List<UccSipVideoDevice>();
        }

        public void SetVideoDevice(int videoDeviceId)
        {
            m_videoDeviceId = videoDeviceId;
        }

        public void GetCurrentVideoDevice(ref int videoDeviceId)
        {
            videoDeviceId = m_videoDeviceId;
        }

        /// <summary>
        /// Returns the preview window handle; 0, as there is no camera to preview.
        /// </summary>
        public int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height)
        {
            return 0;
        }

        public void ClosePreviewWindow(int captureDeviceId)
        {
        }

        public void ClosePreviewWindow()
        {
        }

        #endregion

        #region Audio devices

        public void RefreshVoiceDevices()
        {
        }

        public void GetAvailableVoiceDevices(ref List<UccSipAudioDevice> audioDevices)
        {
            audioDevices = new List<UccSipAudioDevice>();
        }

        public void SetVoiceDevices(int microphoneId, int speakersId)
        {
            m_microphoneId = microphoneId;
            m_speakersId = speakersId;
        }

        public void GetCurrentVoiceDevices(ref int microphoneId, ref int speakersId)
        {
            microphoneId = m_microphoneId;
            speakersId = m_speakersId;
        }

        #endregion

        #region Wave playback

        private class WavePlayback
        {
            internal uint StartPosition;
            internal uint SizeBytes;
            internal uint BytesPerSecond;
            internal bool Loop;
            internal DateTime Started;
            internal Timer EndTimer;
        }

        /// <summary>
        /// Starts playing a PCM wave file from byte position startPosition and returns its format.
        /// Returns 0 on success, -1 when the file is missing or no wave file.
        /// </summary>
        public int PlayWaveFile(string guid, string fileName, int deviceId, bool loop, uint startPosition,
            ref uint sizeSamples, ref uint sizeBytes, ref uint clockRate, ref int channels, ref int bitsPerSample)
        {
            uint dataBytes, rate;
            int ch, bits;
            if (!ReadWaveFormat(fileName, out dataBytes, out rate, out ch, out bits))
            {
                return -1;
            }
            uint blockAlign = (uint)(ch * bits / 8);
            sizeBytes = dataBytes;
            sizeSamples = dataBytes / blockAlign;
            clockRate = rate;
            channels = ch;
            bitsPerSample = bits;

            WavePlayback playback = new WavePlayback();
            playback.StartPosition = Math.Min(startPosition, dataBytes);
            playback.SizeBytes = dataBytes;
            playback.BytesPerSecond = rate * blockAlign;
            playback.Loop = loop;
            playback.Started = DateTime.UtcNow;
            lock (m_lock)
            {
                StopWaveFile(guid);
                m_playbacks[guid] = playback;
                if (!loop)
                {
                    double seconds = (double)(dataBytes - playback.StartPosition) / playback.BytesPerSecond;
                    playback.EndTimer = new Timer(_ => OnWaveEnded(guid, playback), null, TimeSpan.FromSeconds(seconds), Timeout.InfiniteTimeSpan);
                }
            }
            return 0;
        }

        public uint GetWaveFilePos(string guid)
        {
            WavePlayback playback;
            lock (m_lock)
            {
                if (!m_playbacks.TryGetValue(guid, out playback))
                {
                    return 0;
                }
            }
            double played = (DateTime.UtcNow - playback.Started).TotalSeconds * playback.BytesPerSecond;
            ulong position = playback.StartPosition + (ulong)played;
            if (playback.Loop)
            {
                return (uint)(position % playback.SizeBytes);
            }
            return (uint)Math.Min(position, playback.SizeBytes);
        }

        public void StopWaveFile(string guid)
        {
            lock (m_lock)
            {
                WavePlayback playback;
                if (m_playbacks.TryGetValue(guid, out playback))
                {
                    m_playbacks.Remove(guid);
                    if (playback.EndTimer != null)
                    {
                        playback.EndTimer.Dispose();
                    }
                }
            }
        }

        private void OnWaveEnded(string guid, WavePlayback playback)
        {
            lock (m_lock)
            {
                WavePlayback current;
                if (!m_playbacks.TryGetValue(guid, out current) || current != playback)
                {
                    return;
                }
                m_playbacks.Remove(guid);
                playback.EndTimer.Dispose();
            }
            Post(() => WavePlaybackStoppedEvent?.Invoke(guid));
        }

        private static bool ReadWaveFormat(string fileName, out uint dataBytes, out uint rate, out int channels, out int bits)
        {
            dataBytes = 0;
            rate = 0;
            channels = 0;
            bits = 0;
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    if (new string(reader.ReadChars(4)) != "RIFF")
                    {
                        return false;
                    }
                    reader.ReadUInt32();
                    if (new string(reader.ReadChars(4)) != "WAVE")
                    {
                        return false;
                    }
                    while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                    {
                        string chunk = new string(reader.ReadChars(4));
                        uint size = reader.ReadUInt32();
                        long next = reader.BaseStream.Position + size + (size & 1);
                        if (chunk == "fmt ")
                        {
                            reader.ReadUInt16();
                            channels = reader.ReadUInt16();
                            rate = reader.ReadUInt32();
                            reader.ReadUInt32();
                            reader.ReadUInt16();
                            bits = reader.ReadUInt16();
                        }
                        else if (chunk == "data")
                        {
                            dataBytes = size;
                            return channels > 0 && bits >= 8 && rate > 0 && dataBytes > 0;
                        }
                        reader.BaseStream.Position = next;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return false;
        }

        #endregion

        // Callbacks run one after another on the thread pool, in the order they were posted.
        private void Post(Action callback)
        {
            lock (m_lock)
            {
                m_callbacks = m_callbacks.ContinueWith(_ => callback(), TaskScheduler.Default);
            }
        }
    }
}
