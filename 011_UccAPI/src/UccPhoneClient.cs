/*
 * Connects headset buttons, the softphone's video and the server's call list, and cleans dialled
 * numbers and loads avatars on the way. A Jabra hook press or a Sennheiser SDK event is turned
 * into an accept or hangup on m_sipClient. AddVideo, RejectVideoRequest and RemoveVideo run under
 * m_activeCallsLock and can first send a custom message to the peer through m_serverConnection.
 * AddVideo and RemoveVideo then find a matching SIP call in m_activeSipCalls and tell m_sipClient.
 * The two m_currentVideoCall fields track the single call that has video, and
 * SipUserAgent_SipVideoStateChangedEvent copies video state onto that call and queues a
 * UccCallStateChangedEvent.
 */
using System;
using System.Collections.Generic;
using de.cyteren.integration.uci.v30.client;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.types;
using System.Threading;

using System.ServiceModel;
using System.Drawing;

using UccSipPhone;

using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using LogManager = NLog.LogManager;
using static UccAPI.UccPhoneNumberConverter;

namespace UccAPI
{
    public partial class UccPhoneClient :
        UciCallEvents,
        UciVoicemailListEvents,
        UciConferenceCallEvents,
        UciCdrDataEvents,
        UciGroupEvents,
        UciFaxListEvents,
        UciFaxEvents,
        UciRedirectEvents,
        UciPhoneEvents,
        UciCcbsCallEvents
    {
        /// <summary>
        /// Carries custom client messages to a call's peer; the video methods use it to announce
        /// adding, rejecting or removing video.
        /// </summary>
        private UccServerConnection m_serverConnection;

        // Proxy used for sending phone operations to the server
        private UciProxy m_proxy;
        /// <summary>
        /// Set to true or false; which members read it is not shown in this part of the class.
        /// </summary>
        private bool m_allRequestsInitialized;

        // Requests for the phone itself
        private UciPhoneRequests m_phoneRequests;
        private bool m_registeredPhoneEvents;

        // Request for calls only
        private UciCallRequests m_callRequests;

        private UciCcbsCallRequests m_ccbsCallRequests;

        // Request for conferences only
        private UciConferenceCallRequests m_conferenceCallRequests;

        // Requests to read the voicemailbox, fax box and cdr data
        private UciVoicemailListRequests m_voicemailListRequests;
        private UciMonitorListRequests m_monitorListRequests;
        private UciCallListRequests m_callListRequests;
        private UciFaxListRequests m_faxListRequests;
        private UciFaxRequests m_faxRequests;

        // The server's file transfer: recordings and faxes down, faxes to send up
        private UciFileDownloadRequests m_fileDownloadRequests;
        private UciFileUploadRequests m_fileUploadRequests;

        private UciGroupRequests m_groupRequests;

        private UciRedirectRequests m_redirectRequests;

        // Login or connection settings
        private UccConnectionSettings m_connectionSettings;

         #region Jabra SDK Support

        /// <summary>
        /// Wrapper for the Jabra device service; the hook handler below receives
        /// GnNetcomHookEventArgs from it.
        /// </summary>
        private JabraDeviceServiceWrapper m_jabraDeviceServiceWrapper;

        /// <summary>
        /// Created on demand by EstablishSennheiserSdkConnection and set back to null by
        /// TerminateSennheiserSdkConnection, so null means no SDK connection is open.
        /// </summary>
        private SennheiserDeviceWrapper m_sennheiserDeviceWrapper;

        private void OnJabraDeviceListChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Maps a headset hook change to a softphone action. Hook off accepts the call that has
        /// rung longest, and hook on hangs up a connected call. Events of any other argument type
        /// are ignored. When CanAcceptCalls is false, both directions are ignored after the log
        /// line.
        /// </summary>
        private void OnJabraHookPressedEvent(object sender, EventArgs e)
        {
            GnNetcomHookEventArgs hookEventArgs = e as GnNetcomHookEventArgs;

            if (hookEventArgs == null)
            {
                return;
            }

            m_logger.Info("Hook off: {0}", hookEventArgs.HookOff);
            if (!CanAcceptCalls)
            {
                   return;
            }

            // Hook off returns inside the lock even when no call is ringing, so it never falls
            // through to the hangup scan.
            if (hookEventArgs.HookOff)
            {
                lock (m_activeCallsLock)
                {
                    // -1 marks that no call is ringing; otherwise the stored account and pjsua
                    // call ids are used as a pair.
                    if (m_longestRingingCallId != -1)
                    {
                        m_logger.Trace("Accept oldest SIP Call {0}, pjsua call id {1}, pjsua account id {2}",
                                m_longestRingingSipCallId, m_longestRingingCallId, m_longestRingingAccountId);
                        m_sipClient.AcceptCall(m_longestRingingAccountId, m_longestRingingCallId);
                    }
                    return;
                }
            }

            // Hook on: the scan runs under the same lock as the ringing-call fields so the call
            // list cannot change while it is read.
            lock (m_activeCallsLock)
            {
                int currentSipCallId = -1;
                int currentAccountId = -1;
                string currentSipCallHandle = string.Empty;
                int connectedCalls = 0;

                // Keeps the ids of the last Connected call in the list. For example, with one
                // Ringing and one Connected call, only the Connected one is recorded and later
                // hung up.
                foreach (var sipCallInfo in m_activeSipCalls)
                {
                    switch (sipCallInfo.PjSuaCallState)
                    {
                        case (int)UccSipClientCallState.Connected:
                            m_logger.Info("SIP Call {0}, ID: {1}, state: {2}, reason: {3}, {4}", sipCallInfo.PjSuaCallId,
                                sipCallInfo.SipCallId, sipCallInfo.PjSuaCallState,
                                    sipCallInfo.PjSuaCallReason, sipCallInfo.CallReasonMessage);
                            connectedCalls++;
                            currentAccountId = sipCallInfo.PjSuaAccId;
                            currentSipCallId = sipCallInfo.PjSuaCallId;
                            currentSipCallHandle = sipCallInfo.SipCallId;
                            break;
                        default:
                            m_logger.Trace("SIP Call {0}, ID: {1}, state: {2}, reason: {3}, {4}",
                                sipCallInfo.PjSuaCallId, sipCallInfo.SipCallId, sipCallInfo.PjSuaCallState,
                                    sipCallInfo.PjSuaCallReason, sipCallInfo.CallReasonMessage);
                            break;
                    }
                }

                // More than one connected call is logged, and the last one found is still hung up.
                if (connectedCalls > 1)
                {
                    m_logger.Warn("Unexpected: More than one connected SIP call ({0}) - ambiguous hookon", connectedCalls);
                }
                // Still -1 means no connected call was found, and nothing is hung up.
                if (currentSipCallId != -1)
                {
                    m_logger.Info("Hangup SIP Call {0}, pjsua call id {1}, pjsua account id {2}",
                        currentSipCallHandle, currentSipCallId, currentAccountId);
                    m_sipClient.HangupCall(currentAccountId, currentSipCallId);
                    return;
                }
            }
        }

        /// <summary>
        /// Opens the SDK connection on the given port, creating the wrapper the first time, and
        /// then subscribes the three call handlers. Each call to this method adds the handlers
        /// again.
        /// </summary>
        public void EstablishSennheiserSdkConnection(int port)
        {
            m_logger.Trace("{0}", port);
            if(m_sennheiserDeviceWrapper == null)
            {
                m_sennheiserDeviceWrapper = new SennheiserDeviceWrapper();
            }

            // The connect call is started without being awaited, so the handlers are attached
            // right after the connect begins and not after it completes.
            m_sennheiserDeviceWrapper.ConnectToSdkPortAsync(port);
            m_sennheiserDeviceWrapper.IncomingCallAccepted += m_sennheiserDeviceWrapper_IncomingCallAccepted;
            m_sennheiserDeviceWrapper.IncomingCallRejected += m_sennheiserDeviceWrapper_IncomingCallRejected;
            m_sennheiserDeviceWrapper.CallEnded += m_sennheiserDeviceWrapper_CallEnded;
        }

        /// <summary>
        /// The SDK reports call ids as strings. Ids that are not integers are dropped. Valid ids
        /// are passed to m_sipClient as pjsua call ids with account id 0.
        /// </summary>
        void m_sennheiserDeviceWrapper_CallEnded(string callId)
        {
            int id = 0;
            if (!int.TryParse(callId, out id))
            {
                return;
            }

            m_logger.Trace("Hangup call pjsua call id {0}", id);
            m_sipClient.HangupCall(0, id);
        }

        /// <summary>
        /// Handles a rejected call the same way CallEnded handles an ended one: it hangs up the
        /// call, with account 0.
        /// </summary>
        void m_sennheiserDeviceWrapper_IncomingCallRejected(string callId)
        {
            int id = 0;
            if (!int.TryParse(callId, out id))
            {
                return;
            }

            m_logger.Trace("Reject call pjsua call id {0}", id);
            m_sipClient.HangupCall(0, id);
        }

        /// <summary>
        /// Accepts the parsed pjsua call id on account 0; a call id such as "7" becomes
        /// AcceptCall(0, 7).
        /// </summary>
        void m_sennheiserDeviceWrapper_IncomingCallAccepted(string callId)
        {
            int id = 0;
            if (!int.TryParse(callId, out id))
            {
                return;
            }

            m_logger.Trace("Accept Call pjsua call id {0}", id);
            m_sipClient.AcceptCall(0, id);
        }

        /// <summary>
        /// Unsubscribes before terminating and clearing the wrapper, so no handler runs on a
        /// wrapper that is being closed. Calling it when no connection exists does nothing.
        /// </summary>
        private void TerminateSennheiserSdkConnection()
        {
            if(m_sennheiserDeviceWrapper == null)
            {
                return;
            }

            m_logger.Trace("");

            m_sennheiserDeviceWrapper.IncomingCallAccepted -= m_sennheiserDeviceWrapper_IncomingCallAccepted;
            m_sennheiserDeviceWrapper.IncomingCallRejected -= m_sennheiserDeviceWrapper_IncomingCallRejected;
            m_sennheiserDeviceWrapper.CallEnded -= m_sennheiserDeviceWrapper_CallEnded;
            m_sennheiserDeviceWrapper.TerminateSdkConnection();
            m_sennheiserDeviceWrapper = null;
        }

        #endregion

        #region Phone number handling

        /// <summary>
        /// Turns a dialled string into digits the switch can use. It keeps a leading line-select
        /// prefix (**digit*) and a leading plus, and drops an inner "(0". Null or empty input is
        /// returned as is, and whitespace-only input comes back as an empty string.
        /// </summary>
        internal string CleanPhoneNumber(string phoneNumber)
        {
            m_logger.Trace("({0})", phoneNumber);

            if( string.IsNullOrEmpty(phoneNumber) )
            {
                return phoneNumber;
            }

            var result = phoneNumber.Trim();
            if (string.IsNullOrEmpty(result))
            {
                return result;
            }

            // A single leading asterisk marks a service code that is returned trimmed but
            // otherwise unchanged. A double asterisk goes on to the line-select check.
            if (result.StartsWith("*")&&!result.StartsWith("**"))
            {
                m_logger.Trace("Keep asterisk code -> {0}", phoneNumber);
                return result;
            }
            // Strings starting with "a" or "e" are returned untouched when the rest of the
            // original equals the trimmed string with all NoDigits matches removed.
            if (result.StartsWith("a")||result.StartsWith("e"))
            {
                var num = phoneNumber.Substring(1);
                if( num == NoDigits.Replace(result, string.Empty))
                {
                    m_logger.Trace("Function key code -> {0}", phoneNumber);
                    return phoneNumber; //function key code
                }
            }

            string lineSelect = string.Empty; ;

            // First pass: drops every character that NoDtmfDigitsAndBracketsAndPlus matches, so
            // that brackets and plus survive long enough for the prefix checks below.
            result = NoDtmfDigitsAndBracketsAndPlus.Replace(result, string.Empty);

            //cut off line select prefix (**x*)
            if (result.StartsWith("**") && result.Length >= 4 && result[2] >= '0' && result[2] <= '9' && result[3] == '*')
            {
                // For example, "**2*0815" gives lineSelect "**2*" and result "0815". Only a single
                // digit between the asterisks is recognised.
                lineSelect = result.Substring(0, 4);
                result = result.Substring(4);
                m_logger.Trace("Found line selection prefix {0}", lineSelect);
            }

            //cut off prefix for canonical number
            if (result.StartsWith("+"))
            {
                // The plus is stored in lineSelect, after any line-select prefix, so that later
                // passes cannot strip it. For example, "**2*+4930" leaves lineSelect "**2*+" and
                // result "4930".
                lineSelect += '+';
                m_logger.Trace("Found canonical number prefix {0}", lineSelect);
                result = result.Substring(1);
            }

            //treat normal brackets as invalid digits
            result = NoDtmfDigitsAndBrackets.Replace(result, string.Empty);

            //Detect and cut off (0 after prefix
            const string zero = "(0";
            // Only an "(0" after the first character is removed; one at position 0 is kept. For
            // example, "49(0)30" becomes "49)30", and the final pass then handles the leftover
            // bracket.
            var zeroPos = result.IndexOf(zero);
            if (zeroPos > 0)
            {
                m_logger.Trace("Found obsolete (0 within number");
                result = result.Substring(0, zeroPos) + result.Substring(zeroPos + zero.Length);
            }

            //treat all the rest as invalid digits
            result = NoDtmfDigits.Replace(result, string.Empty);
            // Puts the saved line-select prefix and plus back in front of the cleaned digits.
            if (!string.IsNullOrEmpty(lineSelect))
            {
                result = lineSelect + result;
            }

            m_logger.Trace("Cleaned phone number: {0}", result);

            return result;

        }

        #endregion

        #region Return avatar image

        /// <summary>
        /// Returns an avatar for a hash. It checks the memory cache first, then asks the server
        /// through m_callRequests and caches the result. It returns null when m_callRequests is
        /// null, when the hash is empty, when the server has no image, or when an exception is
        /// caught and logged.
        /// </summary>
        public System.Drawing.Image GetImageOfHash(String avatarHash)
        {
            if (m_callRequests == null)
            {
                return null;
            }

            System.Drawing.Image ret = null;
            try
            {
                //memory avatar cache
                if (!string.IsNullOrEmpty(avatarHash))
                {
                    // A cache hit skips the server request entirely.
                    ret = UccBitmapCache.GetCachedBitmapFromHash(avatarHash);

                    //load avatar image from server
                    if (ret == null)
                    {
                        m_logger.Trace("getImageOfHash({0})", avatarHash);

                        var img = m_callRequests.getImageOfHash(avatarHash);
                        if (img != null)
                        {
                            // The server image goes through the cache helper, so later calls with
                            // the same hash are served from memory.
                            ret = UccBitmapCache.GetCachedBitmapFromUciImage(img);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.WarnException("GetImageOfHash caught an exception.", ex);
            }

            return ret;
        }

        #endregion

        #region Video call handling

        /// <summary>
        /// Starts video on a SIP call. Any video on a different UCI call is removed first, because
        /// only one call is tracked as the video call. The peer can be told the requested quality,
        /// and then the first SIP call in Incoming or Connected state receives the video.
        /// </summary>
        internal void AddVideo(string uciCallId, bool notifyPeer, UccVideoQuality uccVideoQuality)
        {
            m_logger.Info("AddVideo to UCI call {0}. Notify peer: {1}", uciCallId, notifyPeer);

            if (m_sipClient == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(m_currentVideoCall_UciCallId) && (m_currentVideoCall_UciCallId != uciCallId))
            {
                // Runs before this method takes m_activeCallsLock. RemoveVideo takes the lock
                // itself and notifies the old call's peer.
                RemoveVideo(m_currentVideoCall_UciCallId, m_currentVideoCall_SipCallId, true);
            }

            try
            {
                lock (m_activeCallsLock)
                {
                    if (notifyPeer)
                    {
                        //notify remote site about video start 
                        UccCallInternal call = null;
                        // The peer is notified only if the UCI call id is known. Otherwise nothing
                        // is sent, but video setup continues.
                        if (m_uciCallIdDictionary.TryGetValue(uciCallId, out call))
                        {
                            var attributeList = new Dictionary<string, string>();
                            attributeList["addVideoRequest"] = uciCallId;
                            attributeList["videoQuality"] = uccVideoQuality.ToString();
                            m_serverConnection.SendCustomUccClientMessage(call.PeerJabberId, attributeList);
                        }
                    }

                    // Only the first Incoming or Connected SIP call is used, and the method
                    // returns right after it. If no call is in either state, nothing is started
                    // and the current video ids stay as they were.
                    foreach (var sipCallInfo in m_activeSipCalls)
                    {
                        m_logger.Trace("SIP Call {0}, ID: {1}, state: {2}, reason: {3}, {4}", sipCallInfo.PjSuaCallId,
                            sipCallInfo.SipCallId, sipCallInfo.PjSuaCallState,
                                sipCallInfo.PjSuaCallReason, sipCallInfo.CallReasonMessage);

                        switch (sipCallInfo.PjSuaCallState)
                        {
                            case (int)UccSipClientCallState.Incoming:
                            case (int)UccSipClientCallState.Connected:
                                m_logger.Info("AddVideo to SIP call: {0}", sipCallInfo.SipCallId);
                                
                                try
                                {
                                    int videoWindowWidth = 0;
                                    int videoWindowHeight = 0;
                                    int videoFps = 10;
                                    int videoFpsDivisor = 1;

                                    uint videoResultBitrate = 0;
                                    uint videoMaxBitrate = 0;

                                    // Each preset picks a frame size, a frame rate and one bitrate
                                    // that is used as both the target and the maximum; the divisor
                                    // is always 1. Unknown values fall back to 320x240 at 10 fps
                                    // with 192000.
                                    switch (uccVideoQuality)
                                    {
                                        case UccVideoQuality.UccVideo480P10FPS:
                                            videoWindowWidth = 720;
                                            videoWindowHeight = 480;
                                            videoFps = 10;
                                            videoFpsDivisor = 1;
                                            videoResultBitrate = 256000;
                                            videoMaxBitrate = videoResultBitrate;
                                            break;

                                        case UccVideoQuality.UccVideo576P10FPS:
                                            videoWindowWidth = 720;
                                            videoWindowHeight = 576;
                                            videoFps = 10;
                                            videoFpsDivisor = 1;
                                            videoResultBitrate = 4147200;
                                            videoMaxBitrate = videoResultBitrate;
                                            break;

                                        case UccVideoQuality.UccVideo720P15FPS:
                                            videoWindowWidth = 1280;
                                            videoWindowHeight = 720;
                                            videoFps = 15;
                                            videoFpsDivisor = 1;
                                            videoResultBitrate = 13824000;
                                            videoMaxBitrate = videoResultBitrate;
                                            break;

                                        case UccVideoQuality.UccVideo240P10FPS:
                                        default:
                                            videoWindowWidth = 320;
                                            videoWindowHeight = 240;
                                            videoFps = 10;
                                            videoFpsDivisor = 1;
                                            videoResultBitrate = 192000;
                                            videoMaxBitrate = videoResultBitrate;
                                            break;
                                    }

                                    // The current video ids are set before m_sipClient.AddVideo,
                                    // so state events raised during that call can already match
                                    // this SIP call. Both ids are cleared again if the call
                                    // throws.
                                    m_currentVideoCall_UciCallId = uciCallId;
                                    m_currentVideoCall_SipCallId = sipCallInfo.SipCallId;

                                    m_sipClient.AddVideo(sipCallInfo.PjSuaCallId, videoWindowWidth, videoWindowHeight,
                                        videoFps, videoFpsDivisor, videoResultBitrate, videoMaxBitrate);
                                }
                                catch (Exception ex)
                                {
                                    m_logger.ErrorException("AddVideo", ex);
                                    m_currentVideoCall_UciCallId = string.Empty;
                                    m_currentVideoCall_SipCallId = string.Empty;
                                }
                                return;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("AddVideo", ex);
                return;
            }
        }

        /// <summary>
        /// Only tells the peer that its video request was refused. It does not touch the SIP media
        /// or the current video ids, and it does nothing if m_sipClient is null.
        /// </summary>
        internal void RejectVideoRequest(string uciCallId, bool notifyPeer)
        {
            m_logger.Info("Reject video request for call {0}. Notify peer: {1}", uciCallId, notifyPeer);

            if (m_sipClient == null)
            {
                return;
            }

            try
            {
                lock (m_activeCallsLock)
                {
                    if (notifyPeer)
                    {
                        //notify remote site about video rejection 
                        UccCallInternal call = null;
                        if (m_uciCallIdDictionary.TryGetValue(uciCallId, out call))
                        {
                            var attributeList = new Dictionary<string, string>();
                            attributeList["rejectVideoRequest"] = uciCallId;
                            m_serverConnection.SendCustomUccClientMessage(call.PeerJabberId, attributeList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("RejectVideoCallRequest", ex);
                return;
            }
        }
        
        /// <summary>
        /// True only when a video call is recorded and it is the given UCI call; an empty current
        /// id always gives false.
        /// </summary>
        internal bool HasVideo(string uciCallId)
        {
            if (string.IsNullOrEmpty(m_currentVideoCall_UciCallId))
            {
                return false;
            }

            if( m_currentVideoCall_UciCallId != uciCallId)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes video only from the call that currently has it, notifying the peer. After
        /// removing, it blocks the calling thread for 500 ms before returning.
        /// </summary>
        internal void RemoveVideoIfRequired(string uciCallId)
        {
            if (string.IsNullOrEmpty(m_currentVideoCall_UciCallId))
            {
                return;
            }

            if (m_currentVideoCall_UciCallId != uciCallId)
            {
                return;
            }

            RemoveVideo(m_currentVideoCall_UciCallId, m_currentVideoCall_SipCallId,  true); 
            Thread.Sleep(500);
        }

        /// <summary>
        /// Stops video on one SIP call. An empty sipCallId selects the first Confirmed or Connected
        /// call; otherwise only the call with that id is considered. A call in any other state is
        /// left alone, and the current video ids then stay unchanged.
        /// </summary>
        internal void RemoveVideo(string uciCallId, string sipCallId, bool notifyPeer)
        {
            m_logger.Info("RemoveVideo from UCI call {0}, SIP call {1}, notify peer: {2}", uciCallId, sipCallId, notifyPeer);

            if (m_sipClient == null)
            {
                return;
            }

            try
            {
                lock (m_activeCallsLock)
                {
                    if (notifyPeer)
                    {
                        //notify remote site about video ending 
                        UccCallInternal call = null;
                        if (m_uciCallIdDictionary.TryGetValue(uciCallId, out call))
                        {
                            var attributeList = new Dictionary<string, string>();
                            attributeList["removeVideoRequest"] = uciCallId;
                            m_serverConnection.SendCustomUccClientMessage(call.PeerJabberId, attributeList);
                        }
                    }

                    foreach (var sipCallInfo in m_activeSipCalls)
                    {
                        m_logger.Trace("SIP Call {0}, ID: {1}, state: {2}, reason: {3}, {4}", sipCallInfo.PjSuaCallId,
                            sipCallInfo.SipCallId, sipCallInfo.PjSuaCallState,
                                sipCallInfo.PjSuaCallReason, sipCallInfo.CallReasonMessage);

                        //ignore depending on parameters (if defined)
                        if (!string.IsNullOrEmpty(sipCallId) && (sipCallInfo.SipCallId != sipCallId))
                        {
                            // Calls whose SIP id does not match are skipped when a SIP id was
                            // given.
                            continue;
                        }
                        switch (sipCallInfo.PjSuaCallState)
                        {
                            case (int)UccSipClientCallState.Confirmed:
                            case (int)UccSipClientCallState.Connected:
                                {
                                    m_logger.Info("RemoveVideo from SIP call: {0}", sipCallInfo.SipCallId);

                                    //update signaled information
                                    try
                                    {
                                        // The handler is called with zeroed values before the
                                        // current ids are cleared. It only updates and signals the
                                        // UCI call while sipCallId still equals
                                        // m_currentVideoCall_SipCallId, so changing this order
                                        // would leave the UCI call showing old video state. Nested
                                        // locking is fine because lock is re-entrant on the same
                                        // thread.
                                        SipUserAgent_SipVideoStateChangedEvent(sipCallInfo.SipCallId, 0, 0, 0, false, 0, false);

                                        m_currentVideoCall_SipCallId = string.Empty;
                                        m_currentVideoCall_UciCallId = string.Empty;

                                        m_sipClient.RemoveVideo(sipCallInfo.PjSuaCallId);
                                    }
                                    catch (Exception ex)
                                    {
                                        m_logger.ErrorException("RemoveVideo", ex);
                                    }
                                    return;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("RemoveVideo", ex);
                return;
            }
        }

        /// <summary>
        /// Passes width and height by reference to the SIP client, which can change them; the int
        /// result is returned as given.
        /// </summary>
        internal int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height)
        {
            return m_sipClient.ShowPreviewWindow(captureDeviceId, ref width, ref height);
        }

        internal void ClosePreviewWindow(int captureDeviceId)
        {
            m_sipClient.ClosePreviewWindow(captureDeviceId);
        }
        internal void ClosePreviewWindow()
        {
            m_sipClient.ClosePreviewWindow();
        }

        /// <summary>
        /// Stores the reported video state on the matching SIP call info. If that SIP call is the
        /// current video call, it also copies the state onto the linked UCI call and queues a
        /// call-state event for listeners. Unknown SIP call ids are ignored.
        /// </summary>
        void SipUserAgent_SipVideoStateChangedEvent(string sipCallId, int hWndPeer, int width, int height, bool receivingVideo, int captureDevice, bool transmittingVideo)
        {
            // The width and height arguments come last but appear as {5} and {6} in the message.
            m_logger.Info("Video state changed. Call: {0}. Peer video window handle: {1}, width: {5}, height: {6}, receiving: {2}, capture device: {3}, transmitting: {4}",
                sipCallId, hWndPeer, receivingVideo, captureDevice, transmittingVideo, width, height);

            //update signaled information
            lock (m_activeCallsLock)
            {
                UccSipCallInfo sipCallInfo = null;
                if (m_sipCallId2SipCallInfoDictionary.TryGetValue(sipCallId, out sipCallInfo))
                {
                    sipCallInfo.PeerVideoWindowHandle = hWndPeer;
                    sipCallInfo.PeerVideoWidth = width;
                    sipCallInfo.PeerVideoHeight = height;
                    sipCallInfo.ReceivingVideo = receivingVideo;
                    sipCallInfo.VideoCaptureDevice = captureDevice;
                    sipCallInfo.TransmittingVideo = transmittingVideo;

                    // Other SIP calls keep their stored video state, but no UCI event is raised
                    // for them.
                    if (sipCallId != m_currentVideoCall_SipCallId)
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty(m_currentVideoCall_UciCallId))
                    {
                        return;
                    }

                    UccCallInternal call = null;
                    if (!m_uciCallIdDictionary.TryGetValue(m_currentVideoCall_UciCallId, out call))
                    {
                        return;
                    }

                    m_logger.Trace("Update UCI call {0} with video state from SIP call {1}", call.UciCallId, sipCallId);

                    call.UpdateVideoMediaState(hWndPeer, width, height, receivingVideo, captureDevice, transmittingVideo);

                    // Takes the event data from the call after the media update, so the queued
                    // event carries the new video state.
                    UccCall uccCall = call.GetCallEventParams();
                    UccEventQueue.Enqueue(new UccCallStateChangedEvent(uccCall));
                    return;
                }
            }
        }

        /// <summary>
        /// Errors from the SIP client are logged and swallowed, so the caller's list is left as the
        /// client left it.
        /// </summary>
        public void GetAvailableVideoDevices(ref List<UccSipVideoDevice> videoDevices)
        {
            try
            {
                m_sipClient.GetAvailableVideoDevices(ref videoDevices);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("GetAvailableVideoDevices", ex);
            }
        }

        /// <summary>
        /// On error the id keeps whatever value the SIP client left in it, possibly the caller's
        /// original value.
        /// </summary>
        public void GetCurrentVideoDevice(ref int videoDeviceId)
        {
            try
            {
                m_sipClient.GetCurrentVideoDevice(ref videoDeviceId);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("GetCurrentVideoDevice", ex);
            }
        }

        /// <summary>
        /// Failures are only logged; the caller gets no sign that the device was not changed.
        /// </summary>
        public void SetVideoDevice(int videoDeviceId)
        {
            try
            {
                m_sipClient.SetVideoDevice(videoDeviceId);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("SetVideoDevice", ex);
            }
        }

        #endregion

        #region Busylight stuff

        /// <summary>
        /// This and the following busylight properties pass reads and writes straight to
        /// m_busyLightWrapper; nothing is stored in this class.
        /// </summary>
        public bool UseBusyLight
        {
            get { return m_busyLightWrapper.UseBusylight; }
            set { m_busyLightWrapper.UseBusylight = value; }
        }

        public bool ShowBusyLightForSoftPhoneOnly
        {
            get { return m_busyLightWrapper.ShowBusyLightForSoftPhoneOnly; }
            set { m_busyLightWrapper.ShowBusyLightForSoftPhoneOnly = value; }
        }

        public string BusyLightRingingSound
        {
            get { return m_busyLightWrapper.BusyLightRingingSound; }
            set { m_busyLightWrapper.BusyLightRingingSound = value; }
        }

        public int BusyLightRingingVolume
        {
            get { return m_busyLightWrapper.BusyLightRingingVolume; }
            set { m_busyLightWrapper.BusyLightRingingVolume = value; }
        }

        /// <summary>
        /// Read-only; returns the wrapper's list of ringing sounds.
        /// </summary>
        public List<string> BusylightRingingSounds
        {
            get { return m_busyLightWrapper.BusyLightRingingSounds; }
        }

        #endregion

        #region Sound Playback stuff

        /// <summary>
        /// Separate players are kept for ringing, voicemail recordings and notifications.
        /// </summary>
        private UccSoundPlayer m_ringingSoundPlayer;

        private string m_ringingSound;

        private bool m_isRinging;

        private UccSoundPlayer m_voicemailRecordingsPlayer;

        private UccSoundPlayer m_notificationSoundPlayer;

        private int m_voicemailPlaybackDeviceId;

        private int m_ringingDeviceId;

        /// <summary>
        /// Maps strings to strings; how the keys and values are used is not shown in this part of
        /// the class.
        /// </summary>
        private Dictionary<string, string> m_downloadedRecordings;

        private Dictionary<string, string> m_downloadedFaxes;

        private string m_currentVoicemailPlaybackFile = "";

        private string m_currentVoicemailPlaybackEntryId;

        #endregion

        #region Call stuff

        /// <summary>
        /// The list and the dictionary below hold UCI calls. The dictionary, keyed by UCI call id,
        /// gives the video methods the peer's Jabber id.
        /// </summary>
        private List<UccCallInternal> m_activeUciCalls;

        private Dictionary<string, UccCallInternal> m_uciCallIdDictionary;

        /// <summary>
        /// Empty or null when no call has video. AddVideo sets it and RemoveVideo clears it,
        /// together with m_currentVideoCall_SipCallId.
        /// </summary>
        private string m_currentVideoCall_UciCallId;

        private string m_currentVideoCall_SipCallId;

        #endregion

        #region SIP call stuff

        /// <summary>
        /// Read under m_activeCallsLock by the hook handler and the video methods; list order
        /// decides which call is picked first.
        /// </summary>
        private List<UccSipCallInfo> m_activeSipCalls;

        /// <summary>
        /// Keyed by SIP call id; the video-state handler finds a call's UccSipCallInfo through it.
        /// </summary>
        private Dictionary<string, UccSipCallInfo> m_sipCallId2SipCallInfoDictionary;

        /// <summary>
        /// Keyed by UCI call id and holding SIP call info.
        /// </summary>
        private Dictionary<string, UccSipCallInfo> m_uciCallId2SipCallInfoDictionary;

        #endregion

        #region conference stuff

        private List<UccConferenceRoomInternal> m_conferenceRooms;

        /// <summary>
        /// Conference rooms keyed by a string; the fields after it hold mailbox, group and
        /// group-name data.
        /// </summary>
        private Dictionary<string, UccConferenceRoomInternal> m_conferenceRoomDictionary;
        private List<UccMailbox> m_mailboxInfos;
        private List<UccGroupSetting> m_groupSettings;
        private HashSet<int> m_groupIds;
        private Dictionary<string, string> m_groupNameDictionary;

        #endregion

        #region Redirection stuff

        private List<RedirectSetting> m_redirections;

        #endregion

        #region CDR stuff

        private bool m_cdrRefreshTimerRunning;

        private int m_newCdrEventsCount;

        private List<UccCallListEntry> m_cdrs;

        private List<UccRedialInfo> m_redialList;

        /// <summary>
        /// Initialised where it is declared, unlike most other collections here.
        /// </summary>
        private HashSet<String> m_redialNumbersMap = new HashSet<String>();

        #endregion

        #region Voicemail stuff

        private List<UccVoicemailListEntry> m_voicemails;

        private HashSet<String> m_voicemailBoxesToCache;

        private bool m_voicemailListRefreshTimerRunning;

        #endregion

        #region Fax stuff

        private List<UccFaxListEntry> m_faxes;

        private List<UccMonitorListEntry> m_monitorings;

        private Dictionary<string, UccFax> m_sentFaxes;

        private Dictionary<string, string> m_tempFaxPdfFiles;

        private Dictionary<string, string> m_tempFaxTextFiles;

        #endregion

        #region Softphone stuff

        /// <summary>
        /// Wraps the pjsua softphone. The video methods and RejectVideoRequest return at once while
        /// it is null, but the preview and device methods call it without checking.
        /// </summary>
        private UccSipClient m_sipClient;

        private UccPhoneNumberFormat m_tapiCallerIdFormat;

        private string m_primaryPhone;

        internal UccSipClient SipClient { get { return m_sipClient; } }


        private List<string> m_phoneIds;

        /// <summary>
        /// Exposes m_phoneNumberConverter to other classes in the assembly.
        /// </summary>
        internal UccPhoneNumberConverter PhoneNumberConverter { get { return m_phoneNumberConverter; } }

        internal UccPhoneNumberFormat TapiCallerIdFormat
        {
            get
            {
                return m_tapiCallerIdFormat;
            }
            set
            {
                m_tapiCallerIdFormat = value;
            }
        }

        #endregion
    }
}
