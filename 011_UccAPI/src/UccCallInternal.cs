/*
 * Keeps a changing snapshot of one call as the UCI server reports it, merged with SIP-side details
 * from the local phone. The constructor resets the fields through Init and then runs the Call
 * overload of Update. That overload copies caller, called, forwarder, conference, recording and
 * channel data, derives the peer number and its converted forms, and reports whether the peer's
 * name or number changed. Other Update overloads fold in the CCBS state, the SIP hangup reason and
 * the video state. While the CCBS-available flag set by the CcbsCall overload is on, later Call
 * updates keep the earlier party data. Readers get the result through the internal properties or
 * through a UccCall built by GetCallEventParams.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UccSipPhone;
using de.cyteren.integration.uci.java.v30.types;
using NLog;
using System.Linq;
using System.Text;
using java.lang;

namespace UccAPI
{
    /// <summary>
    /// One instance lives per UCI call and is updated in place, so every property reflects the most
    /// recent successful update rather than a single event.
    /// </summary>
    internal class UccCallInternal
    {        
        /// <summary>
        /// The converter, local device id and TAPI format are stored before Init and Update because
        /// Update reads all three and Init does not touch them. Init must run before Update so the
        /// sets it clears and the strings it compares are not null. The peerChanged result of this
        /// first update is discarded.
        /// </summary>
        internal UccCallInternal(Call uciCall, UccPhoneNumberConverter phoneNumberConverter, string localSipDeviceId, UccPhoneNumberFormat tapiPhoneNumberFormat)
        {
            m_phoneNumberConverter = phoneNumberConverter;
            m_localSipDeviceId = localSipDeviceId;
            m_tapiPhoneNumberFormat = tapiPhoneNumberFormat;
            
            Init();
            
            bool peerChanged;
            Update(uciCall, out peerChanged);
        }

        /// <summary>
        /// Sets the flag only when the CCBS state is AVAILABLE; any other state clears it. While
        /// the flag is set, the Call overload of Update stops overwriting avatar, Jabber id, caller
        /// role, names and numbers.
        /// </summary>
        internal void Update(CcbsCall ccbsCall)
        {
            // busy and ccbs possible?
            de.cyteren.integration.uci.java.v30.values.CcbsCallState ccbsCallState = ccbsCall.getCcbsCallState();
            if (ccbsCallState == de.cyteren.integration.uci.java.v30.values.CcbsCallState.AVAILABLE)
            {
                m_isBusyAndCcbsPossible = true;
            }
            else
            {
                m_isBusyAndCcbsPossible = false;
            }
        }

        /// <summary>
        /// Copies the UCI call into this object. It sets peerChanged when the name or number of the
        /// far side differs from before: the called party when this side is the caller, otherwise
        /// the caller. Any exception is logged and swallowed, so fields assigned before the failing
        /// step keep their new values and peerChanged may stay false.
        /// </summary>
        internal void Update(Call uciCall, out bool peerChanged)
        {
            peerChanged = false;

            try
            {
                // These previous values are compared at the end to set peerChanged, and they let
                // the number conversion be skipped when the peer or forwarder number has not
                // changed.
                string oldCalledName = m_calledName;
                string oldCalledNumber = m_calledNumber;
                string oldCallerName = m_callerName;
                string oldCallerNumber = m_callerNumber;
                string oldPeerNumer = m_peerNumber;
                string oldForwarderNumber = m_forwarderNumber;

                // The state is converted before the ignore check because the CCBS branch below
                // tests for the outgoing state.
                m_callState = UccUtils.ConvertCallState(uciCall.getState());

                // on ucm 6.5 the request "Call" calls twice on outgoing, once with "isCaller = false", the second one with the correct "isCaller = true"
                // that's why we ignore the call when it's an outgoing CCBS with called name and called number empty
                bool ignoreCall = false;

                // A busy call with CCBS available keeps its party fields from earlier updates;
                // state, forwarder, conference, channel and recording data below are still
                // refreshed.
                if (m_isBusyAndCcbsPossible)
                {
                    ignoreCall = true;
                }
                else if (m_isCcbsCall && m_callState == UccCallState.CallStateOutgoing)
                {
                    string tmpCalledNumber = uciCall.getCalledNumber();
                    if (string.IsNullOrEmpty(tmpCalledNumber))
                    {
                        ignoreCall = true;

                        m_logger.Warn("Outgoing CCBS Call without called number");
                    }
                }

                // Only this block is skipped on an ignored update; everything after it runs on
                // every update.
                if (!ignoreCall)
                {
                    m_avatarHash = uciCall.getAvatarHash();

                    m_peerJabberId = uciCall.getJabberId();

                    m_isCaller = uciCall.isCaller().booleanValue();

                    m_calledName = uciCall.getCalledName();
                    m_calledNumber = uciCall.getCalledNumber();

                    m_callerName = uciCall.getCallerName();
                    m_callerNumber = uciCall.getCallerNumber();
                }

                // The peer number is derived after the guarded block, so on an ignored update it
                // comes from the previous names and numbers. Example: if this side is the caller
                // and the called number is "200", the peer number is "200".
                if (m_isCaller)
                {
                    m_peerNumber = m_calledNumber;
                }
                else
                {
                    m_peerNumber = m_callerNumber;
                }

                // The parked state overrides the choice above even when this side is the caller.
                if (m_callState == UccCallState.CallStateParked)
                {
                    // parked calls are outbound calls with correct caller number and no called number
                    m_peerNumber = m_callerNumber;
                }

                // A null or empty peer clears all three converted forms. A changed non-empty
                // number is passed once to the converter, which fills all three. An unchanged
                // number keeps the earlier results, so the converter does not run on every update.
                if ((string.IsNullOrEmpty(m_peerNumber)))
                {
                    m_peerNumberWithoutPublicAccessPrefix = string.Empty;
                    m_peerNumberWithoutOwnCountryCode = string.Empty;
                    m_peerNumberCanonical = string.Empty;
                }
                else if (m_peerNumber != oldPeerNumer)
                {
                    m_phoneNumberConverter.ConvertPhoneNumber(m_peerNumber, UccPhoneNumberSource.IsUciCallerId, out m_peerNumberWithoutPublicAccessPrefix, out m_peerNumberWithoutOwnCountryCode, out m_peerNumberCanonical);
                }

                // Selects which converted form is exposed as the TAPI peer number. A format not
                // listed here leaves m_peerNumberTapi at whatever it held before.
                switch (m_tapiPhoneNumberFormat)
                {
                    case UccPhoneNumberFormat.PhoneNumberCanonical:
                        {
                            m_peerNumberTapi = m_peerNumberCanonical;
                            break;
                        }

                    case UccPhoneNumberFormat.PhoneNumberInternational:
                        {
                            m_peerNumberTapi = m_peerNumberWithoutPublicAccessPrefix;
                            break;
                        }

                    case UccPhoneNumberFormat.PhoneNumberNational:
                        {
                            m_peerNumberTapi = m_peerNumberWithoutOwnCountryCode;
                            break;
                        }
                }

                // Forwarder data is read on every update, including ignored ones, unlike the
                // caller and called fields.
                m_forwarderName = uciCall.getForwarderCallerIdName();
                m_forwarderNumber = uciCall.getForwarderCallerIdNumber();

                m_forwardType = UccUtils.ConvertForwardType(uciCall.getForwardType());


                // This uses the same empty, changed and unchanged rule as the peer number above,
                // compared against the forwarder number from before this update.
                if ((string.IsNullOrEmpty(m_forwarderNumber)))
                {
                    m_forwarderNumberWithoutPublicAccessPrefix = string.Empty;
                    m_forwarderNumberWithoutOwnCountryCode = string.Empty;
                    m_forwarderNumberCanonical = string.Empty;
                }
                else if (m_forwarderNumber != oldForwarderNumber)
                {
                    m_phoneNumberConverter.ConvertPhoneNumber(m_forwarderNumber, UccPhoneNumberSource.IsUciCallerId, out m_forwarderNumberWithoutPublicAccessPrefix, out m_forwarderNumberWithoutOwnCountryCode, out m_forwarderNumberCanonical);
                }

                // This mirrors the peer mapping, so the peer and forwarder TAPI numbers always use
                // the same format.
                switch (m_tapiPhoneNumberFormat)
                {
                    case UccPhoneNumberFormat.PhoneNumberCanonical:
                        {
                            m_forwarderNumberTapi = m_forwarderNumberCanonical;
                            break;
                        }

                    case UccPhoneNumberFormat.PhoneNumberInternational:
                        {
                            m_forwarderNumberTapi = m_forwarderNumberWithoutPublicAccessPrefix;
                            break;
                        }

                    case UccPhoneNumberFormat.PhoneNumberNational:
                        {
                            m_forwarderNumberTapi = m_forwarderNumberWithoutOwnCountryCode;
                            break;
                        }
                }

                m_doorlineCamUrl = uciCall.getDoorlineCamUrl();
                m_doorlineDtmfCode = uciCall.getDoorlineDtmfCode();

                // The image provider id is read only when a camera URL is present. A failed cast
                // or call leaves the earlier id in place, which is 0 after Init.
                if (!string.IsNullOrEmpty(m_doorlineCamUrl))
                {
                    try
                    {
                        m_doorlineImageProviderId = ((java.lang.Number)uciCall.getDoorlineImageProviderId()).intValue();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                
                m_groupId = uciCall.getGroupId();

                m_isGroupCall = uciCall.isGroupCall();

                m_uciCallId = uciCall.getId();

                m_referenceCallForConsultation = uciCall.getReferenceOfConsultation();
                m_isConsultationCall = uciCall.isConsultationCall();

                m_conferenceRoomId = uciCall.getConferenceRoomId();
                // The flag is sticky: once a conference room id has been seen, it stays true even
                // after later updates bring an empty id.
                m_isOrWasConferenceCall = m_isOrWasConferenceCall || !string.IsNullOrEmpty(m_conferenceRoomId);
                m_isConferenceAdmin = uciCall.isConferenceAdmin();

                // The SIP call id set is rebuilt from scratch on each update, skipping empty and
                // repeated entries; a null list leaves the set empty.
                java.util.List sipCallIds = (java.util.List)uciCall.getSipCallIds();
                m_sipCallIds.Clear();
                if (sipCallIds != null)
                {
                    for (int i = 0; i < sipCallIds.size(); i++)
                    {
                        string tmp = (string)sipCallIds.get(i);
                        if (!string.IsNullOrEmpty(tmp))
                        {
                            if (!m_sipCallIds.Contains(tmp))
                            {
                                m_sipCallIds.Add(tmp);
                            }
                        }
                    }
                }

                // Unlike the SIP ids, channel names and their trace string are rebuilt only when
                // the list is non-null; a null list keeps the previous values. The trace string
                // joins the non-empty names with ", ", so "a", "", "b" gives "a, b".
                java.util.List channelNames = uciCall.getChannelNames();
                if (channelNames != null)
                {
                    m_channelNames.Clear();
                    m_channelNamesForTrace = string.Empty;
                    for (int i = 0; i < channelNames.size(); i++)
                    {
                        string tmp = (string)channelNames.get(i);
                        if (!string.IsNullOrEmpty(tmp))
                        {
                            if (string.IsNullOrEmpty(m_channelNamesForTrace))
                            {
                                m_channelNamesForTrace = tmp;
                            }
                            else
                            {
                                m_channelNamesForTrace = m_channelNamesForTrace + ", " + tmp;
                            }

                            m_channelNames.Add(tmp);
                        }
                    }
                }

                // The local channel is found by a substring search in the joined trace string, so
                // the device id matching anywhere inside any channel name counts. An empty local
                // device id always yields false.
                m_hasLocalChannel = !string.IsNullOrEmpty(m_localSipDeviceId) && m_channelNamesForTrace.Contains(m_localSipDeviceId);

                // Peer names follow the same rule as channel names: they are rebuilt only for a
                // non-null list, with empty entries skipped and a comma-joined trace string.
                java.util.List peerNames = uciCall.getPeerNames();
                if (peerNames != null)
                {
                    m_phoneNames.Clear();
                    m_phoneNamesForTrace = string.Empty;
                    for (int i = 0; i < peerNames.size(); i++)
                    {
                        string tmp = (string)peerNames.get(i);
                        if (!string.IsNullOrEmpty(tmp))
                        {
                            if (string.IsNullOrEmpty(m_phoneNamesForTrace))
                            {
                                m_phoneNamesForTrace = tmp;
                            }
                            else
                            {
                                m_phoneNamesForTrace = m_phoneNamesForTrace + ", " + tmp;
                            }

                            m_phoneNames.Add(tmp);
                        }
                    }
                }

                // booleanValue unboxes the Java Boolean objects returned here.
                m_isRecorded = uciCall.isRecorded().booleanValue();
                m_isRecorder = uciCall.isRecorder().booleanValue();
                m_isRecordOwner = uciCall.isRecordOwner().booleanValue();

                DateTime tmpConnectedTimeStamp = UccUtils.ConvertTimestamp(uciCall.getConnectedTimestamp());
                DateTime stateTimeStamp = UccUtils.ConvertTimestamp(uciCall.getTimestamp());
                
                // The duration in seconds is computed only for the trace line, by integer
                // division: 65432 ms gives 65 s.
                long callDurationInMsec = uciCall.getDuration();
                long callDurationSec = callDurationInMsec / 1000;

                m_logger.Trace("connectedTimestamp = {0}, stateTimestamp = {1}, duration (sec) = {2}", tmpConnectedTimeStamp, stateTimeStamp, callDurationSec);

                // The connected timestamp is fixed once, on the first update in any of the states
                // below; later updates never move it, and WasConnected stays true afterwards.
                if (!m_wasConnected)
                {
                    switch (m_callState)
                    {
                        case UccCallState.CallStateConnected:
                        case UccCallState.CallStateConferenceActive:
                        case UccCallState.CallStateLoginLogout:
                        case UccCallState.CallStateVoicemailMain:
                        case UccCallState.CallStateConsult:
                        case UccCallState.CallStateConferenceConsult:
                        case UccCallState.CallStateConferenceInactive:
                            {
                                m_wasConnected = true;

                                // UCC changed in non-connected states connectedTimestamp to current timestamp. Workaround: calculate by duration
                                m_connectedTimestamp = System.DateTime.Now;

                                // Example: on a first connected update at 10:00:00 local time that
                                // reports 65000 ms, the timestamp becomes 09:58:55.
                                long duration = uciCall.getDuration();

                                // A zero or negative duration leaves the timestamp at the current
                                // local time.
                                if (duration > 0)
                                {
                                    TimeSpan callTimeSoFar = TimeSpan.FromMilliseconds(duration);
                                    m_connectedTimestamp -= callTimeSoFar;
                                }

                                break;
                            }
                    }
                }

                // The CCBS flag is sticky and is set after the ignore check, so it only affects
                // the outgoing-without-number check on later updates.
                if (m_callState == UccCallState.CallStateCCBS)
                {
                    m_isCcbsCall = true;
                }

                // The comparison uses string equality, so a change between null and empty also
                // counts as a peer change.
                if (m_isCaller)
                {
                    if (oldCalledName != m_calledName)
                    {
                        peerChanged = true;
                    }

                    if (oldCalledNumber != m_calledNumber)
                    {
                        peerChanged = true;
                    }
                }
                else
                {
                    if (oldCallerName != m_callerName)
                    {
                        peerChanged = true;
                    }

                    if (oldCallerNumber != m_callerNumber)
                    {
                        peerChanged = true;
                    }
                }

                // Logging runs only after every field has been updated, so the log line shows the
                // final state of this update.
                Trace();
            }
            catch (System.Exception e)
            {
                m_logger.ErrorException("Caught exception", e);
            }
        }

        /// <summary>
        /// Any non-empty id makes IsRingingOnLocalSipPhone true; passing null or empty clears it
        /// again.
        /// </summary>
        internal void SetRingingSipCallId(string sipId)
        {
            m_logger.Info("UCI Call: {0}, ringing SIP Call: {1}", m_uciCallId, sipId);
            m_ringingSipCallId = sipId;
        }

        /// <summary>
        /// Copies the hangup cause and call reason from the SIP side and then refreshes the video
        /// state from the same object.
        /// </summary>
        internal void Update(UccSipCallInfo sipCallInfo)
        {
            m_asteriskCause = sipCallInfo.AsteriskHangupCauseCode;
            m_callReason = sipCallInfo.PjSuaCallReason;

            m_logger.Trace("Update UCI call {0} with properties from SIP call {1}. Call reason: {2}, asterisk cause: {3}", UciCallId, sipCallInfo.SipCallId, m_callReason, m_asteriskCause);

            UpdateVideoMediaState(sipCallInfo.PeerVideoWindowHandle, sipCallInfo.PeerVideoWidth, sipCallInfo.PeerVideoHeight, sipCallInfo.ReceivingVideo, sipCallInfo.VideoCaptureDevice, sipCallInfo.TransmittingVideo);
        }

        /// <summary>
        /// Overwrites all six video fields together. The message is logged at Info while video
        /// flows in either direction and at Trace otherwise, so idle updates stay out of the normal
        /// log.
        /// </summary>
        internal void UpdateVideoMediaState(int hWndPeer, int width, int height, bool receivingVideo, int captureDevice, bool transmittingVideo)
        {
            m_hWndPeerVideo = hWndPeer;
            m_videoWidth = width;
            m_videoHeight = height;
            m_receivingVideo = receivingVideo;
            m_videoCaptureDevice = captureDevice;
            m_transmittingVideo = transmittingVideo;

            // The placeholder indexes do not follow the argument order: width and height are
            // arguments 4 and 5.
            string logMessage = string.Format("Peer video window handle: {0}, w: {4}, h: {5}, receiving: {1}, capture device: {2}, transmitting: {3}", m_hWndPeerVideo, m_receivingVideo, m_videoCaptureDevice, m_transmittingVideo, m_videoWidth, m_videoHeight);

            if (m_receivingVideo || m_transmittingVideo)
            {
                m_logger.Info(logMessage);
            }
            else
            {
                m_logger.Trace(logMessage);
            }
        }

        /// <summary>
        /// Writes the main call fields and related SIP ids at Info level, and avatar and recording
        /// details at Trace level.
        /// </summary>
        private void Trace()
        {
            m_logger.Info("{0} state: {1}, IsCaller: {2}, Caller: {3} / {4}, Called: {5} / {6}, is consultation call: {7}, Reference: {8}, Conference: {9}, Forward type: {10}, Forwarded by {11} / {12}", m_uciCallId, m_callState, m_isCaller, m_callerNumber, m_callerName, m_calledNumber, m_calledName, m_isConsultationCall, m_referenceCallForConsultation, m_conferenceRoomId, m_forwardType, m_forwarderNumber, m_forwarderName);
            m_logger.Info("Is ringing on local SIP phone: {0}", m_ringingSipCallId);
            m_logger.Info("Has local channel: {0}, {1}", m_hasLocalChannel, m_channelNamesForTrace);

            if ((m_sipCallIds != null) && (m_sipCallIds.Count > 0))
            {
                m_logger.Info("Related SIP Calls:");
                foreach (string sipCallId in m_sipCallIds)
                {
                    m_logger.Info(sipCallId);
                }
            }

            m_logger.Trace("Avatar: {0}, JabberId: {1}", m_avatarHash, m_peerJabberId);

            m_logger.Trace("Is recorded: {0}, is recorder: {1}, is record owner: {2}", m_isRecorded, m_isRecorder, m_isRecordOwner);
        }

        /// <summary>
        /// Gives the party, number, doorline, group and conference fields empty strings and creates
        /// fresh sets, so Update and Trace can compare, join and clear them without null checks.
        /// The video capture device starts at -1, while the other numeric fields start at 0.
        /// </summary>
        private void Init()
        {
            m_conferenceCalls = new List<UccConferenceCallInternal>();

            m_avatarHash = string.Empty;

            m_calledName = string.Empty;
            m_calledNumber = string.Empty;
            m_isCaller = false;
            m_callerName = string.Empty;
            m_callerNumber = string.Empty;
            m_forwarderName = string.Empty;
            m_forwarderNumber = string.Empty;
            m_forwardType = UccForwardType.NONE;
            m_peerNumber = string.Empty;

            m_peerNumberWithoutPublicAccessPrefix = string.Empty;
            m_peerNumberWithoutOwnCountryCode = string.Empty;
            m_peerNumberCanonical = string.Empty;

            // new DateTime() is DateTime.MinValue, which ConnectedTimestamp returns until the call
            // first reaches a connected state.
            m_connectedTimestamp = new DateTime();

            m_wasConnected = false;

            m_isCcbsCall = false;
            m_isBusyAndCcbsPossible = false;

            m_callReason = 0;
            m_asteriskCause = 0;

            m_doorlineCamUrl = string.Empty;
            m_doorlineDtmfCode = string.Empty;
            m_doorlineImageProviderId = 0;

            m_groupId = string.Empty;
            m_isGroupCall = false;

            m_uciCallId = string.Empty;
            m_conferenceRoomId = string.Empty;
            m_isOrWasConferenceCall = false;
            m_isConferenceAdmin = false;

            m_peerJabberId = string.Empty;

            m_isRecorded = false;
            m_isRecorder = false;
            m_isRecordOwner = false;

            m_callState = UccCallState.CallStateNone;

            m_sipCallIds = new HashSet<string>();

            m_channelNames = new HashSet<string>();
            m_channelNamesForTrace = string.Empty;
            m_phoneNames = new HashSet<string>();

            m_hasLocalChannel = false;

            m_hWndPeerVideo = 0;
            m_videoWidth = 0;
            m_videoHeight = 0;
            m_receivingVideo = false;
            m_videoCaptureDevice = -1;
            m_transmittingVideo = false;

            HangupCalled = false;
            
            m_referenceCallForConsultation = string.Empty;
            m_isConsultationCall = false;
        }

        /// <summary>
        /// Looks up a localized label through UccUtils.GetString with a fixed key per state.
        /// CallStateNone and any unlisted state give an empty string.
        /// </summary>
        internal string FriendlyCallState
        {
            get
            {
                switch (m_callState)
                {
                    case UccCallState.CallStateIncoming: return UccUtils.GetString("FriendlyCallStateIncoming");
                    case UccCallState.CallStateRinging: return UccUtils.GetString("FriendlyCallStateRinging");
                    case UccCallState.CallStateOutgoing: return UccUtils.GetString("FriendlyCallStateOutgoing");
                    case UccCallState.CallStateRingback: return UccUtils.GetString("FriendlyCallStateRingback");
                    case UccCallState.CallStateConnected: return UccUtils.GetString("FriendlyCallStateConnected");
                    case UccCallState.CallStateLoginLogout: return UccUtils.GetString("FriendlyCallStateLoginLogout");
                    case UccCallState.CallStateVoicemailMain: return UccUtils.GetString("FriendlyCallStateVoicemailMain");
                    case UccCallState.CallStateVoicemailLinked: return UccUtils.GetString("FriendlyCallStateVoicemailLinked");
                    case UccCallState.CallStateConferenceActive: return UccUtils.GetString("FriendlyCallStateConferenceActive");
                    case UccCallState.CallStateConferenceInactive: return UccUtils.GetString("FriendlyCallStateConferenceInactive");
                    case UccCallState.CallStateParked: return UccUtils.GetString("FriendlyCallStateParked");
                    case UccCallState.CallStateConferenceConsult: return UccUtils.GetString("FriendlyCallStateConferenceConsult");
                    case UccCallState.CallStateConsult: return UccUtils.GetString("FriendlyCallStateConsult");
                    case UccCallState.CallStateCCBS: return UccUtils.GetString("FriendlyCallStateCCBS");
                    case UccCallState.CallStateHangup: return UccUtils.GetString("FriendlyCallStateHangup");
                    default:
                    case UccCallState.CallStateNone: return "";
                }
            }
        }

        /// <summary>
        /// Builds a new UccCall from this instance on each call.
        /// </summary>
        internal UccCall GetCallEventParams()
        {
            return new UccCall(this);
        }

        /// <summary>
        /// This depends only on SetRingingSipCallId and is false while no id has been set.
        /// </summary>
        internal bool IsRingingOnLocalSipPhone
        {
            get { return !string.IsNullOrEmpty(m_ringingSipCallId); }
        }
        internal string RingingSipCallId
        {
            get { return m_ringingSipCallId; }
        }

        internal string AvatarHash
        {
            get { return m_avatarHash; }
        }

        internal string CalledName
        {
            get { return m_calledName; }
        }

        internal string CalledNumber
        {
            get { return m_calledNumber; }
        }

        internal bool IsCaller
        {
            get { return m_isCaller; }
        }

        internal string CallerName
        {
            get { return m_callerName; }
        }

        internal string CallerNumber
        {
            get { return m_callerNumber; }
        }

        internal string ForwarderName
        {
            get { return m_forwarderName; }
        }

        internal string ForwarderNumber
        {
            get { return m_forwarderNumber; }
        }

        internal string ForwarderNumberTapi
        {
            get { return m_forwarderNumberTapi; }
        }

        internal string ForwarderNumberWithoutPublicAccessPrefix
        {
            get { return m_forwarderNumberWithoutPublicAccessPrefix; }
        }

        internal string ForwarderNumberWithoutOwnCountryCode
        {
            get { return m_forwarderNumberWithoutOwnCountryCode; }
        }

        internal string ForwarderNumberCanonical
        {
            get { return m_forwarderNumberCanonical; }
        }

        internal UccForwardType ForwardType
        {
            get { return m_forwardType; }
        }

        internal string PeerNumber
        {
            get { return m_peerNumber; }
        }

        internal string PeerNumberTapi
        {
            get { return m_peerNumberTapi; }
        }

        internal string PeerNumberWithoutPublicAccessPrefix
        {
            get { return m_peerNumberWithoutPublicAccessPrefix; }
        }

        internal string PeerNumberWithoutOwnCountryCode
        {
            get { return m_peerNumberWithoutOwnCountryCode; }
        }

        internal string PeerNumberCanonical
        {
            get { return m_peerNumberCanonical; }
        }

        internal DateTime ConnectedTimestamp
        {
            get { return m_connectedTimestamp; }
        }

        internal string DoorlineCamUrl
        {
            get { return m_doorlineCamUrl; }
        }

        internal string DoorlineDtmfCode
        {
            get { return m_doorlineDtmfCode; }
        }

        internal int DoorlineImageProviderId
        {
            get { return m_doorlineImageProviderId; }
        }

        internal string GroupId
        {
            get { return m_groupId; }
        }

        internal bool IsGroupCall
        {
            get { return m_isGroupCall; }
        }

        /// <summary>
        /// The setter's value is overwritten by the next successful Call update.
        /// </summary>
        internal string UciCallId
        {
            get { return m_uciCallId; }
            set { m_uciCallId = value; }
        }

        internal string ConferenceRoomId
        {
            get { return m_conferenceRoomId; }
        }

        internal bool IsConferenceAdmin
        {
            get { return m_isConferenceAdmin; }
        }

        internal bool IsOrWasConferenceCall
        {
            get { return m_isOrWasConferenceCall; }
        }

        /// <summary>
        /// The setter's value is overwritten by the next Call update that is not ignored.
        /// </summary>
        internal string PeerJabberId
        {
            get { return m_peerJabberId; }
            set { m_peerJabberId = value; }
        }

        internal bool IsRecorded
        {
            get { return m_isRecorded; }
        }

        internal bool IsRecorder
        {
            get { return m_isRecorder; }
        }

        internal bool IsRecordOwner
        {
            get { return m_isRecordOwner; }
        }

        internal UccCallState CallState
        {
            get { return m_callState; }
        }

        internal HashSet<string> SipCallIds
        {
            get { return m_sipCallIds; }
        }

        internal HashSet<string> ChannelNames
        {
            get { return m_channelNames; }
        }

        internal string ChannelNamesForTrace
        {
            get { return m_channelNamesForTrace; }
        }

        internal HashSet<string> PhoneNames
        {
            get { return m_phoneNames; }
        }

        internal string PhoneNamesForTrace
        {
            get { return m_phoneNamesForTrace; }
        }


        /// <summary>
        /// Init resets this to false; no method in this class sets it otherwise.
        /// </summary>
        internal bool HangupCalled
        {
            get;
            set;
        }


        /// <summary>
        /// This stays true once set; see the one-time switch in the Call overload of Update.
        /// </summary>
        internal bool WasConnected
        {
            get { return m_wasConnected; }
        }

        internal bool IsCcbsCall
        {
            get { return m_isCcbsCall; }
        }

        internal bool IsBusyAndCcbsPossible
        {
            get { return m_isBusyAndCcbsPossible; }
        }

        internal int CallReason
        {
            get { return m_callReason; }
        }

        internal int AsteriskCause
        {
            get { return m_asteriskCause; }
        }

        internal string ReferenceCallForConsultation
        {
            get { return m_referenceCallForConsultation; }
        }

        internal bool IsConsultationCall
        {
            get { return m_isConsultationCall; }
        }

        internal bool HasLocalChannel
        {
            get { return m_hasLocalChannel; }
        }

        internal bool IsReceivingVideo
        {
            get { return m_receivingVideo; }
        }

        internal bool IsTransmittingVideo
        {
            get { return m_transmittingVideo; }
        }

        internal int HWndPeerVideo
        {
            get { return m_hWndPeerVideo; }
        }

        internal int PeerVideoWidth
        {
            get { return m_videoWidth; }
        }

        internal int PeerVideoHeight
        {
            get { return m_videoHeight; }
        }

        internal int VideoCaptureDevice
        {
            get { return m_videoCaptureDevice; }
        }


        /// <summary>
        /// The logger is static, so every call instance writes through the same logger.
        /// </summary>
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        private object m_callInfoLock = new object();

        // UCI
        private string m_avatarHash;

        private string m_calledName;
        private string m_calledNumber;
        private bool m_isCaller;
        private string m_callerName;
        private string m_callerNumber;
        
        private string m_forwarderName;
        private string m_forwarderNumber;
        private string m_forwarderNumberWithoutPublicAccessPrefix;
        private string m_forwarderNumberWithoutOwnCountryCode;
        private string m_forwarderNumberCanonical;
        private string m_forwarderNumberTapi;
        private UccForwardType m_forwardType;

        private string m_peerNumber;
        private string m_peerNumberWithoutPublicAccessPrefix;
        private string m_peerNumberWithoutOwnCountryCode;
        private string m_peerNumberCanonical;
        private string m_peerNumberTapi;

        private bool m_wasConnected;
        private bool m_isCcbsCall;
        private bool m_isBusyAndCcbsPossible;
        private int m_callReason;
        private int m_asteriskCause;

        private DateTime m_connectedTimestamp;

        private string m_doorlineCamUrl;
        private string m_doorlineDtmfCode;
        private int m_doorlineImageProviderId;

        private string m_groupId;
        private bool m_isGroupCall;

        private string m_uciCallId;

        private string m_referenceCallForConsultation;
        private bool m_isConsultationCall;

        private string m_conferenceRoomId;
        private bool m_isOrWasConferenceCall;
        private bool m_isConferenceAdmin;

        private string m_peerJabberId;

        private bool m_isRecorded;
        private bool m_isRecorder;
        private bool m_isRecordOwner;

        private UccCallState m_callState;

        private HashSet<string> m_sipCallIds;

        // SIP
        private string m_localSipDeviceId;

        private HashSet<string> m_channelNames;
        private string m_channelNamesForTrace;

        private HashSet<string> m_phoneNames;
        private string m_phoneNamesForTrace;

        private bool m_hasLocalChannel;

        /// <summary>
        /// This is null until SetRingingSipCallId runs, because Init does not assign it.
        /// </summary>
        private string m_ringingSipCallId;

        // Video
        private int m_hWndPeerVideo;
        /// <summary>
        /// The width and height are stored exactly as received from the SIP side.
        /// </summary>
        private int m_videoWidth, m_videoHeight;
        private bool m_receivingVideo;
        /// <summary>
        /// This is -1 after Init and is otherwise whatever the SIP side reports.
        /// </summary>
        private int m_videoCaptureDevice;
        private bool m_transmittingVideo;

        private List<UccConferenceCallInternal> m_conferenceCalls;

        // Utils
        private UccPhoneNumberConverter m_phoneNumberConverter;
        /// <summary>
        /// The format is fixed at construction and decides which converted number form both TAPI
        /// number fields expose.
        /// </summary>
        private UccPhoneNumberFormat m_tapiPhoneNumberFormat;
    }
}
