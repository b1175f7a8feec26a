/*
 * Keeps the client's shared call tables consistent as UCI call events and SIP stack events arrive,
 * and passes user call actions on to the UCI request interfaces. UCI calls are held in
 * m_activeUciCalls and m_uciCallIdDictionary. SIP calls are held in m_activeSipCalls and
 * m_sipCallId2SipCallInfoDictionary, and m_uciCallId2SipCallInfoDictionary links a UCI call ID to
 * its SIP call; in this file these tables are only touched under m_activeCallsLock. A UCI call and
 * its SIP call can arrive in either order, so receiveCallState and OnIncomingSipCall each look for
 * the other side and link the two when it is present. UI changes are queued on UccEventQueue.
 * Busylight and audio/ringing state are recomputed after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NLog;
using UccSipPhone;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using UCI = de.cyteren.integration.uci.java.v30;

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
        // Methods

        public void KillCall(string uciCallId)
        {
            // Ends a call locally without a server request. It builds a Call with this ID in state
            // HANGUP and runs it through receiveCallState, the same path a real hangup event
            // takes, which removes a known call from every table. An unknown ID is only logged
            // here. The synthetic hangup still runs, and receiveCallState ignores HANGUP for an
            // unknown ID, so in that case only the UI removal event has any effect.
            m_logger.Info("KillCall {0}", uciCallId);

            if (string.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            try
            {
                UccCallInternal uccCall = null;
                lock (m_activeCallsLock)
                {
                    if (!m_uciCallIdDictionary.TryGetValue(uciCallId, out uccCall))
                    {
                        m_logger.Warn("Unknown UCI call ID -> KillCall not possible");
                    }
                }

                // Clean up explicitly here.
                var uciCall = new Call();
                uciCall.setId(uciCallId);
                uciCall.setState(CallState.HANGUP);
                receiveCallState(uciCall);

                // Tell the UI that the call ended
                UccEventQueue.Enqueue(new UccCallRemovedEvent(uciCallId));
            }
            catch (Exception e)
            {
                m_logger.ErrorException("KillCall", e);
            }
        }

        /// <summary>
        /// The request methods that follow share one pattern. Each returns silently when
        /// m_callRequests is not set and calls RemoveVideoIfRequired before the request is sent.
        /// Each logs any exception instead of rethrowing it, so a caller never learns that the
        /// request failed. This one moves the call into the given mailbox.
        /// </summary>
        internal void TransferToVoicemailBox(string uciCallId, string mailboxId)
        {
            m_logger.Info("{0}, mailboxId {1}", uciCallId, mailboxId);

            if (m_callRequests == null)
            {
                return;
            }

            try
            {
                RemoveVideoIfRequired(uciCallId);
                m_logger.Info("transferToVoicemailBox({0}, {1})", uciCallId, mailboxId);
                m_callRequests.transferToVoicemailBox(uciCallId, mailboxId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("TransferToVoicemailBox", e);
            }
        }

        /// <summary>
        /// Only the active call gets RemoveVideoIfRequired; the held call ID is passed to the
        /// server unchanged.
        /// </summary>
        internal void Transfer(string uciCallIdActive, string uciCallIdOnHold)
        {
            m_logger.Info("Transfer active call: {0}, call on hold: {1}", uciCallIdActive, uciCallIdOnHold);

            if (m_callRequests == null)
            {
                return;
            }

            try
            {
                RemoveVideoIfRequired(uciCallIdActive);
                m_logger.Info("transfer({0}, {1})", uciCallIdActive, uciCallIdOnHold);
                m_callRequests.transfer(uciCallIdActive, uciCallIdOnHold);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Transfer", e);
            }
        }

        internal void Forward(string uciCallId, string destination)
        {
            m_logger.Info("{0}, destination {1}", uciCallId, destination);

            if (m_callRequests == null)
            {
                return;
            }

            // The number is normalised after the null check and before the request. The first log
            // line therefore shows the raw destination, and the request log shows the cleaned one.
            destination = CleanPhoneNumber(destination);

            try
            {
                RemoveVideoIfRequired(uciCallId);
                m_logger.Info("forward({0}, {1})", uciCallId, destination);
                m_callRequests.forward(uciCallId, destination);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Forward", e);
            }
        }

        /// <summary>
        /// Returns the consultation call ID reported by the server. It returns an empty string when
        /// m_callRequests is not set, the cleaned destination is empty, the original call is
        /// unknown, or the request throws. Because cleaning happens first, a destination that
        /// cleans down to nothing is also rejected.
        /// </summary>
        internal string PlaceConsultationCallWithPhone(string destination, string phoneId, string requestedCallId, string uciCallId)
        {
            m_logger.Info("Consult to destination {0}, phone {1}, uci call {2}", destination, phoneId, uciCallId);

            destination = CleanPhoneNumber(destination);

            string consultCallId = string.Empty;

            if (m_callRequests == null)
            {
                return consultCallId;
            }

            if (string.IsNullOrEmpty(destination))
            {
                return consultCallId;
            }

            // The lookup only checks that the original call is still tracked; the found object is
            // not used after the lock is released.
            UccCallInternal uccCall = null;
            lock (m_activeCallsLock)
            {
                if (!m_uciCallIdDictionary.TryGetValue(uciCallId, out uccCall))
                {
                    m_logger.Warn("Did not find call with id {0}", uciCallId);
                    return consultCallId;
                }

                // do not send video call to consult. PROBLEM: we don not know which dest is used 
            }

            // Marks the next SIP call as non-video before the consultation request is sent, so the
            // leg that request creates does not start as a video call.
            m_sipClient.NextCallIsVideoCall(false);
            try
            {
                RemoveVideoIfRequired(uciCallId);
                m_logger.Info("placeConsultationCallWithPhone({0}, {1}, {2}, {3})",
                    destination, phoneId, requestedCallId, uciCallId);
                consultCallId = m_callRequests.placeConsultationCallWithPhone(destination, phoneId, requestedCallId,
                    uciCallId);
                m_logger.Info("result: {0}", consultCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("placeConsultationCallWithPhone", e);
            }
            return consultCallId;
        }

        /// <summary>
        /// Unlike Transfer, this takes only the consultation call ID and rejects an empty one
        /// before any request or video cleanup.
        /// </summary>
        internal void TransferConsultationCall(string uciCallId)
        {
            m_logger.Info("Transfer consultation call {0}", uciCallId);

            if (m_callRequests == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            try
            {
                RemoveVideoIfRequired(uciCallId);
                m_logger.Info("transferConsultationCall({0})", uciCallId);
                m_callRequests.transferConsultationCall(uciCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("transferConsultationCall", e);
            }
        }

        /// <summary>
        /// Same guards and video cleanup as TransferConsultationCall; only the request sent to the
        /// server differs.
        /// </summary>
        internal void TransferToConferenceConsultationCall(string uciCallId)
        {
            m_logger.Info("Transfer consultation call to conference {0}", uciCallId);

            if (m_callRequests == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            try
            {
                RemoveVideoIfRequired(uciCallId);
                m_logger.Info("transferToConferenceConsultationCall({0})", uciCallId);
                m_callRequests.transferToConferenceConsultationCall(uciCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("transferToConferenceConsultationCall", e);
            }
        }

        /// <summary>
        /// There is no empty-ID check here, so an empty ID still reaches RemoveVideoIfRequired and
        /// the server request.
        /// </summary>
        internal void SwitchPhone(string uciCallId)
        {
            m_logger.Info("SwitchPhone {0}", uciCallId);

            if (m_callRequests == null)
            {
                return;
            }

            try
            {
                RemoveVideoIfRequired(uciCallId);
                m_logger.Info("switchPhone({0})", uciCallId);
                m_callRequests.switchPhone(uciCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("SwitchPhone", e);
            }
        }

        /// <summary>
        /// Returns the server's answer to the CCBS request. It returns false both when
        /// m_ccbsCallRequests is not set and when the request throws, so false cannot tell a
        /// refusal from a failure.
        /// </summary>
        internal bool CCBS(string callId)
        {
            m_logger.Info("{0}", callId);
            if (m_ccbsCallRequests == null)
            {
                return false;
            }

            try
            {
                return m_ccbsCallRequests.ccbs(callId);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns nothing. A missing CCBS interface or an exception from the request only ends in
        /// a log line.
        /// </summary>
        internal void RemoveAvailableCcbs(string callId)
        {
            m_logger.Info("{0}", callId);
            if (m_ccbsCallRequests == null)
            {
                return;
            }

            try
            {
                m_ccbsCallRequests.removeAvailableCcbs(callId);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// A UCI call counts as local when its PhoneNames contains SipDeviceNameWithPrefix exactly.
        /// The trace also lists channel names, but only phone names decide. The call object is read
        /// without taking the lock; the caller in this file already holds m_activeCallsLock.
        /// </summary>
        internal bool IsUciCallRelatedToLocalSipDevice(UccCallInternal uccCall)
        {
            m_logger.Trace("UCI Call: {0}, phone names: {1}, channel names: {2}, own SIP device: {3}", 
                uccCall.UciCallId, uccCall.PhoneNamesForTrace, uccCall.ChannelNamesForTrace, SipDeviceNameWithPrefix);

            return uccCall.PhoneNames.Contains(SipDeviceNameWithPrefix);
        }

        /// <summary>
        /// Frees the local SIP device for a new call. It holds connected and consult calls, hangs
        /// up outgoing or ringback calls, and leaves conferences this client administers, skipping
        /// uciCallIdToIgnore. Returns true when no such call is left to act on, and false on a
        /// non-admin active conference or when the pass limit is hit.
        /// </summary>
        internal bool HoldOrDisconnectPrimaryCall(string uciCallIdToIgnore)
        {
            // With no local SIP device name, no call can match IsUciCallRelatedToLocalSipDevice,
            // so the method reports success without scanning.
            if (string.IsNullOrEmpty(SipDeviceNameWithPrefix))
            {
                m_logger.Trace("-> ignore");
                return true;
            }

            m_logger.Trace(string.Empty);

            bool restart;
            int iterationCount = 0;
            // Holds every call already acted on in this invocation. If the server has not yet
            // reported a held call as held, the next pass skips it instead of holding it again,
            // which is what lets the loop end.
            var routedCalls = new HashSet<string>();
            do
            {
                restart = false;
                string uciCallIdHold = string.Empty;
                string uciCallIdHangup = string.Empty;
                string conferenceRoomId = string.Empty;
                // Each pass chooses at most one call under the lock; the break after the switch
                // stops the scan at the first choice. The chosen action runs after the lock is
                // released.
                lock (m_activeCallsLock)
                {
                    foreach (var uccCall in m_activeUciCalls)
                    {
                        if (uccCall.UciCallId == uciCallIdToIgnore)
                        {
                            continue;
                        }

                        if (!IsUciCallRelatedToLocalSipDevice(uccCall))
                        {
                            // Not the UCI call that wants to use the sound card 
                            // -> ignore
                            m_logger.Trace("Ignore UCI call {0}, no local SIP call", uccCall.UciCallId);
                            continue;
                        }

                        switch (uccCall.CallState)
                        {
                            case UccCallState.CallStateConnected:
                            case UccCallState.CallStateConsult:
                                if (routedCalls.Contains(uccCall.UciCallId))
                                {
                                    m_logger.Info("Call {0} still connected. Do not Hold again.", uccCall.UciCallId);
                                    break;
                                }
                                uciCallIdHold = uccCall.UciCallId;
                                routedCalls.Add(uccCall.UciCallId);
                                m_logger.Info("Found connected call {0}", uciCallIdHold);
                                restart = true;
                                break;
                            case UccCallState.CallStateConferenceActive:
                                if (routedCalls.Contains(uccCall.UciCallId))
                                {
                                    m_logger.Info("Call {0} still connected to conference. Do not leave again.",
                                        uccCall.UciCallId);
                                    break;
                                }

                                // A non-admin participant in an active conference makes the whole
                                // method return false at once, even if earlier passes already held
                                // or hung up other calls.
                                if (uccCall.IsConferenceAdmin)
                                {
                                    // Only the admin can leave
                                    conferenceRoomId = uccCall.ConferenceRoomId;
                                }
                                else
                                {
                                    // skip because child is not allowed to leave conf
                                    return false;
                                }
                                routedCalls.Add(uccCall.UciCallId);
                                m_logger.Info("Found active conference call {0}", conferenceRoomId);
                                restart = true;
                                break;
                            // These states are ended with a hangup rather than held. Incoming and
                            // inactive-conference calls are left untouched and never count as a
                            // blocking call.
                            case UccCallState.CallStateOutgoing:
                            case UccCallState.CallStateRingback:
                            case UccCallState.CallStateLoginLogout:
                            case UccCallState.CallStateVoicemailMain:
                            case UccCallState.CallStateConferenceConsult:
                                if (routedCalls.Contains(uccCall.UciCallId))
                                {
                                    m_logger.Info("Call {0} still outgoing / ringing. Do not hangup again.", uccCall.UciCallId);
                                    break;
                                }
                                uciCallIdHangup = uccCall.UciCallId;
                                routedCalls.Add(uccCall.UciCallId);
                                m_logger.Info("Found outgoing / ringback call {0}", uciCallIdHangup);
                                restart = true;
                                break;
                            case UccCallState.CallStateIncoming:
                            case UccCallState.CallStateConferenceInactive:
                                break;
                            default:
                                break;
                        }
                        if (restart)
                        {
                            break;
                        }
                    }
                }

                // At most one of the three IDs is set in a pass, because the scan stops after the
                // first chosen call.
                if (!string.IsNullOrEmpty(uciCallIdHold))
                {
                    m_logger.Info("-> put call on hold {0}", uciCallIdHold);
                    Hold(uciCallIdHold);
                }

                if (!string.IsNullOrEmpty(uciCallIdHangup))
                {
                    m_logger.Info("-> hang up call {0}", uciCallIdHangup);
                    HangupCall(uciCallIdHangup);
                }

                if (!string.IsNullOrEmpty(conferenceRoomId))
                {
                    m_logger.Info("-> leave conference {0}", conferenceRoomId);
                    LeaveConference(conferenceRoomId);
                }

                // Example: two local connected calls A and B. Pass 1 holds A and sleeps 100 ms.
                // Pass 2 skips A because it is in routedCalls, holds B and sleeps. Pass 3 finds
                // nothing new, restart stays false, and the method returns true.
                if (restart)
                {
                    iterationCount++;
                    // The count rises once per pass that acted. The 21st such pass breaks out
                    // after about 2 s of sleeps with restart still true, so the method returns
                    // false.
                    if (iterationCount > 20)
                    {
                        m_logger.Warn("HoldOrDisconnectPrimaryCall: After timeout there are still calls in state connected or ringback.");
                        break;
                    }
                    // give some time to set call state to hold
                    Thread.Sleep(100);
                }
            } while (restart);

            m_logger.Trace("HoldOrDisconnectPrimaryCall result: {0}", !restart);
            return !restart;
        }

        #region Event sinks

        /// <summary>
        /// Only the registered flag reaches the device service wrapper, as its soft-phone-ready
        /// state. The status code and message are only logged, and the async call is not awaited.
        /// </summary>
        private void OnSipRegistrationStateChanged(int accountId, bool registered, int statusCode, string statusMessage)
        {
            m_logger.Info("SIP registration changed for account {0}. Registered: {1}. Status code: {2}. Message: {3}",
                accountId, registered, statusCode, statusMessage);

            m_jabraDeviceServiceWrapper.SetSoftPhoneReadyAsync(registered);
        }

        /// <summary>
        /// Records an incoming SIP call and links it to its UCI call. If the SIP stack gave no UCI
        /// call ID, the CCBS retry check below may fill one in. A SIP call seen before only gets
        /// its UCI ID refreshed; a new one is added to the SIP tables. When a UCI ID is known, the
        /// link is stored, and a UCI call already tracked is updated and shown in the UI.
        /// </summary>
        private void OnIncomingSipCall(UccSipCallInfo incomingSipCallInfo)
        {
            if (incomingSipCallInfo == null)
            {
                return;
            }

            m_logger.Info("SIP Call ID: {0}, UCI Call ID: {1}, PjSuaCallId: {2}, Contact: {3}, Asserted Identity: {4}, Auto answer: {5}",
                incomingSipCallInfo.SipCallId,
                incomingSipCallInfo.UciCallId,
                incomingSipCallInfo.PjSuaCallId,
                incomingSipCallInfo.RemoteContact,
                incomingSipCallInfo.PAssertedIdentity,
                incomingSipCallInfo.AutoAnswer);
            if (incomingSipCallInfo.AutoAnswer)
            {
                m_logger.Info("Auto answer");
            }

            if (string.IsNullOrEmpty(incomingSipCallInfo.UciCallId))
            {
                m_logger.Warn("Incoming SIP Call {0} without UCI call ID", incomingSipCallInfo.SipCallId);

                #region CCBS related handling
                // The asserted identity of a CCBS retry starts with "RR";
                // the number between ':' and '@' is the phone number of the party that gets called back.
                if (incomingSipCallInfo.PAssertedIdentity.StartsWith("\"RR\""))
                {
                    // Example: for the identity "RR" <sip:200@pbx>, the first ':' is at index 9
                    // and '@' at 13, so Substring(10, 3) yields "200" as calledNumber.
                    int index = incomingSipCallInfo.PAssertedIdentity.IndexOf(":");
                    if (index != -1)
                    {
                        int indexEnd = incomingSipCallInfo.PAssertedIdentity.IndexOf("@");
                        if (indexEnd != -1 && indexEnd >= index)
                        {
                            string calledNumber = incomingSipCallInfo.PAssertedIdentity.Substring(index + 1, indexEnd - index - 1);

                            m_logger.Trace("SIP Call is related to CCBS retry: {0}. Called number: {1}",
                                incomingSipCallInfo.PAssertedIdentity, calledNumber);

                            lock (m_activeCallsLock)
                            {
                                // Search for a UCI call (-> an outgoing call with CCBS) that does not yet have the incoming SIP call
                                // but the called number is the same
                                foreach (var call in m_activeUciCalls)
                                {
                                    // Candidates are outgoing CCBS calls whose ringing SIP call ID
                                    // is empty or points to a SIP call that is no longer tracked.
                                    // Such a stale ID is cleared first, so the call can take the
                                    // new SIP call.
                                    if (call.IsCcbsCall && call.CallState == UccCallState.CallStateOutgoing)
                                    {
                                        if (!string.IsNullOrEmpty(call.RingingSipCallId))
                                        {
                                            if (!m_sipCallId2SipCallInfoDictionary.ContainsKey(call.RingingSipCallId))
                                            {
                                                // Clean up-> Remove stale reference
                                                call.SetRingingSipCallId(string.Empty);
                                            }
                                            else
                                            {
                                                m_logger.Trace("UCI Call {0} is still linked to existing SIP Call {1}", 
                                                    call.UciCallId, call.RingingSipCallId);
                                                // Already handled by another incoming SIP call
                                                continue;
                                            }
                                        }

                                        // The loop does not stop at a match, so if several calls
                                        // have this number, the last matching one in
                                        // m_activeUciCalls sets the UCI call ID.
                                        if (call.CalledNumber == calledNumber)
                                        {
                                            // To make UciPhoneClient link incoming SIP calls with proper UCI calls
                                            incomingSipCallInfo.UciCallId = call.UciCallId;
                                            m_logger.Info("SIP Call is related to CCBS retry: {0}. Called number: {1}. UCI Call ID: {2}",
                                                incomingSipCallInfo.PAssertedIdentity, calledNumber, call.UciCallId);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }

            UccCallInternal uciCall = null;
            lock (m_activeCallsLock)
            {
                UccSipCallInfo existingSipCall;
                if (m_sipCallId2SipCallInfoDictionary.TryGetValue(incomingSipCallInfo.SipCallId, out existingSipCall))
                {
                    // Nothing new here
                    m_logger.Trace("Update SIP call with UCI call ID");
                    // For a SIP call already stored, only its UCI call ID is copied from the new
                    // info; other fields of incomingSipCallInfo are not merged into the stored
                    // object.
                    existingSipCall.UciCallId = incomingSipCallInfo.UciCallId; // necessary for linking
                }
                else
                {
                    m_logger.Trace("Store new SIP call");
                    existingSipCall = incomingSipCallInfo;
                    m_sipCallId2SipCallInfoDictionary[existingSipCall.SipCallId] = existingSipCall;
                    m_activeSipCalls.Add(existingSipCall);
                }
                

                // A SIP call without a UCI ID stays in the SIP tables but is not linked.
                // receiveCallState finds SIP calls only through m_uciCallId2SipCallInfoDictionary,
                // so this one stays unlinked at this point.
                if (string.IsNullOrEmpty(existingSipCall.UciCallId))
                {
                    // Nothing more to do
                    return;
                }

                // The link is stored before the UCI lookup. If the UCI call is not known yet,
                // receiveCallState finds this SIP call when the UCI call arrives and sets the
                // ringing SIP ID then.
                m_uciCallId2SipCallInfoDictionary[existingSipCall.UciCallId] = existingSipCall;
                if (m_uciCallIdDictionary.TryGetValue(existingSipCall.UciCallId, out uciCall))
                {
                    uciCall.SetRingingSipCallId(incomingSipCallInfo.SipCallId);
                    uciCall.Update(existingSipCall);
                    // Update GUI
                    UccCall cep = uciCall.GetCallEventParams();
                    UccEventQueue.Enqueue(new UccCallStateChangedEvent(cep));
                }
            }
        }

        /// <summary>
        /// Merges a SIP state change into the stored SIP call, or stores an unknown call that is
        /// still live. A disconnected SIP call is removed from all SIP tables and unlinked from its
        /// UCI call, which stays tracked. Afterwards, outside the lock, audio and ringing state are
        /// recomputed.
        /// </summary>
        private void OnSipCallStateChanged(UccSipCallInfo changedSipCallInfo)
        {
            if (changedSipCallInfo == null)
            {
                return;
            }

            UccCallInternal uciCall = null;

            m_logger.Info("SIP Call ID: {0}, PjSuaCallId: {1}, Contact: {2}, Asserted Identity: {3}",
                changedSipCallInfo.SipCallId,
                changedSipCallInfo.PjSuaCallId,
                changedSipCallInfo.RemoteContact,
                changedSipCallInfo.PAssertedIdentity);
            m_logger.Info("PjSuaCallReason: {0}, Reason: {1}", changedSipCallInfo.PjSuaCallReason, changedSipCallInfo.CallReasonMessage);

            if (changedSipCallInfo.AsteriskHangupCauseCode != 0)
            {
                m_logger.Info("Asterisk Hangup Code: {0}, Asterisk Hangup Message: {1}",
                    changedSipCallInfo.AsteriskHangupCauseCode,
                    changedSipCallInfo.AsteriskHangupCause);
            }

            lock (m_activeCallsLock)
            {
                UccSipCallInfo existingSipCall;
                if (m_sipCallId2SipCallInfoDictionary.TryGetValue(changedSipCallInfo.SipCallId, out existingSipCall))
                {
                    m_logger.Trace("Update SIP Call {0}", existingSipCall.SipCallId);
                    existingSipCall.Update(changedSipCallInfo);

                    if (existingSipCall.Disconnected)
                    {
                        // Remove disconnected calls. Go on with connected calls that may get disconnected.
                        m_logger.Info("SIP call is disconnected -> remove {0}", existingSipCall.SipCallId);
                        m_activeSipCalls.Remove(existingSipCall);
                        m_sipCallId2SipCallInfoDictionary.Remove(existingSipCall.SipCallId);

                        if (!string.IsNullOrEmpty(existingSipCall.UciCallId))
                        {
                            m_uciCallId2SipCallInfoDictionary.Remove(existingSipCall.UciCallId);
                            if (m_uciCallIdDictionary.TryGetValue(existingSipCall.UciCallId, out uciCall))
                            {
                                // The ringing SIP ID is cleared before Update so the UCI call no
                                // longer points at a SIP call that has just been removed.
                                uciCall.SetRingingSipCallId(string.Empty);
                                uciCall.Update(existingSipCall);

                                // Do not remove Call from m_uciCallIdDictionary because it's managed by UCI interface 
                                // and event receiveCallState

                                if (uciCall.CallState == UccCallState.CallStateRinging || uciCall.CallState == UccCallState.CallStateConnected)
                                {
                                    m_logger.Info("UCI call {0} is no longer related to SIP Call {1}", uciCall.UciCallId, existingSipCall.SipCallId);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The early return also skips the audio and ringing recomputation below, so an
                    // unknown SIP call that is already disconnected changes nothing.
                    if (changedSipCallInfo.Disconnected)
                    {
                        // Ignore unknown, already disconnected SIP calls. Safety check
                        m_logger.Warn("Ignore SIP call {0} since it is already disconnected", changedSipCallInfo.SipCallId);
                        return;
                    }

                    // New SIP call
                    m_logger.Trace("Store new SIP call");
                    m_activeSipCalls.Add(changedSipCallInfo);
                    m_sipCallId2SipCallInfoDictionary[changedSipCallInfo.SipCallId] = changedSipCallInfo;

                    if (!string.IsNullOrEmpty(changedSipCallInfo.UciCallId))
                    {
                        m_uciCallId2SipCallInfoDictionary[changedSipCallInfo.UciCallId] = changedSipCallInfo;
                    }
                }
            }

            // True only when the state value is 3, the reason is 180 (SIP Ringing), and the call
            // is not auto-answered. An auto-answered call therefore never counts as starting a
            // ring tone here.
            bool ringToneStarted = changedSipCallInfo.PjSuaCallState == 3 
                && !changedSipCallInfo.AutoAnswer
                && changedSipCallInfo.PjSuaCallReason == 180
                ;

            DetermineRequiredAudioAndRingingState(false, ringToneStarted);
            ValidateActiveSipCalls();
        }

        /// <summary>
        /// Audio updates for unknown SIP call IDs are dropped. Once SRTP has been reported for a
        /// call, it stays true: later false reports do not reset it.
        /// </summary>
        private void OnSipAudioStateChanged(string sipCallId, int audioState, bool isUsingSrtp)
        {
            m_logger.Info("SIP Call ID: {0}, PjSuaAudioState: {1}, Using SRTP: {2}",
                sipCallId, audioState, isUsingSrtp);

            lock (m_activeCallsLock)
            {
                UccSipCallInfo sipCall;
                if (m_sipCallId2SipCallInfoDictionary.TryGetValue(sipCallId, out sipCall))
                {
                    sipCall.PjSuaAudioState = audioState;
                    if (!sipCall.IsUsingSrtp)
                    {
                        // Do not overwrite already positively assigned value
                        sipCall.IsUsingSrtp = isUsingSrtp;
                    }
                }
            }
        }

        private void ValidateActiveSipCalls()
        {
        }

        /// <summary>
        /// Sets the busylight from the UCI calls. It returns early when the light is limited to
        /// soft-phone calls or the busylight is disabled. Hangup and CCBS-state calls are not
        /// counted. Every other call is valid, and ringing calls and outgoing CCBS calls are
        /// counted as ringing.
        /// </summary>
        private void DetermineRequiredBusyLightState()
        {
            if (ShowBusyLightForSoftPhoneOnly)
            {
                return;
            }

            if (!m_busyLightWrapper.UseBusylight)
            {
                return;
            }

            bool newCallOutgoing = false;
            bool ringing = false;

            lock (m_activeCallsLock)
            {
                // Only ringingCalls and incomingCalls take part in the decision below.
                // ignoredCalls (plain outgoing) and calls in other states still count as valid, so
                // they push the result toward busy.
                int ringingCalls = 0;
                int validStateCalls = 0;
                int incomingCalls = 0;
                int ignoredCalls = 0;

                foreach (var uccCall in m_activeUciCalls)
                {
                    if (uccCall.CallState == UccCallState.CallStateHangup || uccCall.CallState == UccCallState.CallStateCCBS)
                    {
                        // Hangup: Will be removed in near future
                        // CCBS: not considered a valid call for the busylight
                        continue;
                    }

                    validStateCalls++;

                    switch (uccCall.CallState)
                    {
                        case UccCallState.CallStateRinging:
                            m_logger.Trace("Call {0} is ringing -> ringing", uccCall.UciCallId);
                            ringingCalls++;
                            break;
                        case UccCallState.CallStateIncoming:
                            // Ringing of incoming call is not signalled via busylight 
                            // because audio manager cannot try to disable ringtones (that would stop ringing).
                            // If the busylight showed ringing, there would be a constant wrong busylight status.
                            m_logger.Trace("Call {0} is in state {1} -> ignore", uccCall.UciCallId, uccCall.CallState);
                            incomingCalls++;
                            break;
                        case UccCallState.CallStateOutgoing:
                            if (uccCall.IsCcbsCall)
                            {
                                // The ringing tone from CCBS should be signalled via busylight
                                m_logger.Trace("Call {0} is outgoing CCBS call -> ringing", uccCall.UciCallId);
                                ringingCalls++;
                            }
                            else
                            {
                                // Outgoing call: audio manager can try to mute speakers to avoid receiving ringtone.
                                m_logger.Trace("Call {0} is in state {1} -> ignore", uccCall.UciCallId, uccCall.CallState);
                                ignoredCalls++;
                            }
                            break;
                        default:
                            m_logger.Trace("Call {0} is in state {1}", uccCall.UciCallId, uccCall.CallState);
                            break;
                    }
                }

                // The branches are tried in order. No valid call means off. All calls ringing
                // means ringing. Ringing plus incoming only also means ringing; for example, one
                // ringing and one incoming call gives 1 + 1 == 2. Only incoming calls means off.
                if (validStateCalls == 0)
                {
                    ringing = false;
                    newCallOutgoing = false;
                }
                else if (ringingCalls == validStateCalls)
                {
                    ringing = true;
                    newCallOutgoing = false;
                }
                else if (ringingCalls > 0 && ringingCalls + incomingCalls == validStateCalls)
                {
                    ringing = true;
                    newCallOutgoing = false;
                }
                else if (incomingCalls == validStateCalls)
                {
                    // Don't switch the busylight off. Otherwise it gets switched on after the ringtone stops, 
                    // which would still be wrong.
                    ringing = false;
                    newCallOutgoing = false;
                }
                else
                {
                    // Anything else is busy. For example, a single plain outgoing call gives
                    // validStateCalls 1 with no ringing or incoming calls, so the light shows
                    // busy.
                    ringing = false;
                    newCallOutgoing = true;
                }
            }

            if (newCallOutgoing)
            {
                m_logger.Trace("Over all: In a call");
                m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusylightBusy;
            }
            else if (ringing)
            {
                m_logger.Trace("Over all: Ringing");
                m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusyLightRinging;
            }
            else
            {
                m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusylightOff;
            }
        }
        #endregion

        #region UccEventSink implementation

        /// <summary>
        /// Applies a UCI call state to the tracked call, or creates a tracked call for an unknown
        /// ID unless its state is already HANGUP. A hangup removes the call and its SIP link unless
        /// CCBS is possible. The busylight is recomputed afterwards, outside the lock.
        /// </summary>
        public void receiveCallState(Call uciCall)
        {
            string uciCallId = uciCall.getId();
            m_logger.Info("{0}, {1}", uciCallId, uciCall.getState());

            try
            {
                UccCallInternal uccCall = null;
                lock (m_activeCallsLock)
                {
                    m_uciCallIdDictionary.TryGetValue(uciCallId, out uccCall);

                    if (uccCall != null)
                    {
                        bool changed;
                        uccCall.Update(uciCall, out changed);

                        if (uccCall.IsCaller)
                        {
                            // The redial list is updated only when this side placed the call,
                            // Update reported a change, and the called name is known.
                            if (changed && !string.IsNullOrEmpty(uccCall.CalledName))
                            {
                                // Currently only name is written to call list
                                // -> do not update entries with unknown name
                                UpdateRedialListEntry(UccPhoneNumberSource.IsUciCallerId, uccCall.CalledNumber, uccCall.CalledName);
                            }
                        }

                        if (uccCall.CallState == UccCallState.CallStateHangup)
                        {
                            // peer has hung up call

                            if (uccCall.IsBusyAndCcbsPossible)
                            {
                                // Give CCBS a chance to handle the ringing resources
                                #region CCBS
                                //NOTE: CcbsCall details are pushed via UciCcbsCallEvents#receiveCcbsCallState.
                                m_logger.Info("Keep hangup call - CCBS is possible");
                                #endregion
                            }
                            else
                            {
                                #region remove hangup call
                                // On a hangup without CCBS, the call leaves m_activeUciCalls and
                                // m_uciCallIdDictionary, so later events with this ID are treated
                                // as unknown.
                                RemoveVideoIfRequired(uciCallId);

                                m_logger.Info("Remove hangup call: {0}", uccCall.UciCallId);
                                m_activeUciCalls.Remove(uccCall);

                                // Remove UCI call because we don't get any more events for it (hangup!)
                                // and removing at the right moment is important. Race condition with OnIncomingSipCall.
                                m_uciCallIdDictionary.Remove(uccCall.UciCallId);
                                // Only the link is cleared: the SIP call stays in the SIP tables
                                // with an empty UCI ID, and OnSipCallStateChanged removes it when
                                // it disconnects.
                                UccSipCallInfo relatedSipCall = null;
                                // Don't remove a SIP call, just remove the reference
                                if (m_uciCallId2SipCallInfoDictionary.TryGetValue(uccCall.UciCallId, out relatedSipCall))
                                {
                                    m_uciCallId2SipCallInfoDictionary.Remove(uccCall.UciCallId);
                                    relatedSipCall.UciCallId = string.Empty;
                                }

                                UccEventQueue.Enqueue(new UccCallStateChangedEvent(uccCall.GetCallEventParams()));
                                UccEventQueue.Enqueue(new UccCallRemovedEvent(uccCall.UciCallId));
                                #endregion
                            }
                        }

                        // This runs for every known call, including one just removed above. The UI
                        // therefore receives state-changed, removed, then state-changed again for
                        // that call.
                        UccEventQueue.Enqueue(new UccCallStateChangedEvent(uccCall.GetCallEventParams()));
                    }
                    else
                    {
                        var uciState = uciCall.getState();
                        // KillCall on an unknown ID also ends up here, so its synthetic hangup
                        // creates nothing.
                        if (uciState == CallState.HANGUP)
                        {
                            // This is a deleted call; re-inserting it would re-create the removed call in the UI.
                            m_logger.Info("Ignore, call is already in state HANGUP, avoid re-creation of removed call in UI");
                            return;
                        }

                        // New call
                        m_logger.Info("-> new UCI call");

                        // Link UCI call with related SIP call
                        uccCall = new UccCallInternal(uciCall, m_phoneNumberConverter, SipDeviceNameWithPrefix, m_tapiCallerIdFormat);

                        UccSipCallInfo relatedSipCall;
                        // If the SIP call arrived first, OnIncomingSipCall already stored the link
                        // under this UCI ID. The new call takes the SIP call ID and SIP details
                        // before the UI is told about it.
                        if (m_uciCallId2SipCallInfoDictionary.TryGetValue(uccCall.UciCallId, out relatedSipCall))
                        {
                            m_logger.Trace("Update UCI call {0} with SIP call parameters {1}",
                                uccCall.UciCallId, relatedSipCall.SipCallId);
                            uccCall.SetRingingSipCallId(relatedSipCall.SipCallId); // necessary for ringtone control
                            uccCall.Update(relatedSipCall);
                        }

                        m_activeUciCalls.Add(uccCall);
                        m_uciCallIdDictionary[uciCallId] = uccCall;
                        UccEventQueue.Enqueue(new UccNewCallEvent(uccCall.GetCallEventParams()));
                    }
                }

                // Call the method outside of the lock to prevent possible deadlocks.
                DetermineRequiredBusyLightState();
            }
            catch (Exception e)
            {
                m_logger.ErrorException("receiveCallState", e);
            }
        }

        /// <summary>
        /// Re-keys a tracked call when the server renames its ID. An unknown old ID is ignored. If
        /// another call already has the new ID, that call is removed from the tables and the UI
        /// first. The UI then gets an ID-changed event.
        /// </summary>
        public void callChangesIdEvent(CallIdChanges cic)
        {
            // See phone create-, answer-, disconnect-, release-, hold-, retrieve-, consult-, 
            // consult-proceeding-, connect- and leave-consultation-event for a description when this will happen.
            if (cic == null)
            {
                return;
            }
            try
            {
                string oldCallId = cic.getOldId();
                string newCallId = cic.getNewId();

                m_logger.Info("UCI Call ID changed: {0} -> {1}", oldCallId, newCallId);

                UccCallInternal uciCallFromOldId = null;

                lock (m_activeCallsLock)
                {
                    UccCallInternal uciCallFromNewId = null;

                    if (!m_uciCallIdDictionary.TryGetValue(oldCallId, out uciCallFromOldId) || uciCallFromOldId == null)
                    {
                        m_logger.Trace("Call with 'old' ID {0} is unknown / gone, ignore.", oldCallId);
                        return;
                    }

                    if (m_uciCallIdDictionary.TryGetValue(newCallId, out uciCallFromNewId))
                    {
                        // Another call with the new ID exists. That's an error.

                        m_logger.Info("UCI Call {1} is replaced by call {0} -> remove obsolete call", oldCallId, newCallId);
                        UccEventQueue.Enqueue(new UccCallRemovedEvent(newCallId));
                        m_activeUciCalls.Remove(uciCallFromNewId);
                        m_uciCallIdDictionary.Remove(newCallId);
                    }

                    // The same object stays in m_activeUciCalls; only its ID and its key in
                    // m_uciCallIdDictionary change. The video-call ID follows the rename so later
                    // video cleanup finds the call.
                    uciCallFromOldId.UciCallId = newCallId;
                    m_uciCallIdDictionary[newCallId] = uciCallFromOldId;
                    m_uciCallIdDictionary.Remove(oldCallId);

                    if (oldCallId == m_currentVideoCall_UciCallId)
                    {
                        m_logger.Info("Changed UCI Call ID of video call");
                        m_currentVideoCall_UciCallId = newCallId;
                    }

                    UccEventQueue.Enqueue(new UccCallIdChangedEvent(oldCallId, newCallId));
                }

            }
            catch(Exception e)
            {
                m_logger.ErrorException("callChangesIdEvent", e);
            }
        }

        # region CCBS related

        /// <summary>
        /// CCBS state updates only reach calls still tracked. Hangup calls kept because CCBS was
        /// possible stay in the tables and receive these updates; unknown IDs are ignored.
        /// </summary>
        public void receiveCcbsCallState(CcbsCall cc)
        {
            string uciCallId = cc.getId();
            m_logger.Trace("ID: {0}, state: {1}, duration: {2}", uciCallId, cc.getCcbsCallState(), cc.getDuration());

            try
            {
                lock (m_activeCallsLock)
                {
                    UccCallInternal uccCall = null;
                    m_uciCallIdDictionary.TryGetValue(uciCallId, out uccCall);
                    if (uccCall != null)
                    {
                        uccCall.Update(cc);
                        UccEventQueue.Enqueue(new UccCallStateChangedEvent(uccCall.GetCallEventParams()));
                    }
                }

            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }
        }

        /// <summary>
        /// The account state is only traced and changes no tables.
        /// </summary>
        public void receiveCcbsAccountState(CcbsAccountState cas)
        {
            m_logger.Trace("CCBS Account state: {0}", cas.toString());
        }

        #endregion

        #endregion


        #region UCI helpers

        /// <summary>
        /// Rebuilds the conference room list from the server. It fetches every conference room ID
        /// and the calls in each room, and builds the room objects outside the lock.
        /// m_conferenceRooms is replaced under the lock. Any exception leaves the previous list in
        /// place.
        /// </summary>
        private void GetRunningConferences()
        {
            m_logger.Trace(string.Empty);

            if (m_conferenceCallRequests == null)
            {
                return;
            }

            List<UccConferenceRoomInternal> conferenceRooms = new List<UccConferenceRoomInternal>();
            try
            {
                // Get all running/started conferences and iterate over the rooms and calls.
                java.util.List roomIds = m_conferenceCallRequests.getAllConferences();
                if (roomIds == null)
                {
                    return;
                }

                for (int index = 0; index < roomIds.size(); index++)
                {
                    // The server returns Java lists accessed through size() and get(), so each
                    // item is cast; null room IDs and null calls are skipped.
                    string roomId = (string)roomIds.get(index);
                    if (roomId != null)
                    {
                        // Remember the conference room id
                        UccConferenceRoomInternal conferenceRoom = new UccConferenceRoomInternal(roomId);

                        java.util.List conferenceCalls = m_conferenceCallRequests.getAllConferenceCallsInRoom(roomId);
                        if (conferenceCalls != null)
                        {
                            for (int callIndex = 0; callIndex < conferenceCalls.size(); callIndex++)
                            {
                                var actualConferenceCall = (UCI.types.ConferenceCall)conferenceCalls.get(callIndex);
                                if (actualConferenceCall != null)
                                {
                                    var conferenceCall = new UccConferenceCallInternal(actualConferenceCall);
                                    conferenceRoom.AddConferenceCall(conferenceCall);
                                }
                            }

                            // A room is kept only if it has calls; a room whose call list came
                            // back null is dropped as well.
                            if (conferenceRoom.HasCalls)
                            {
                                conferenceRooms.Add(conferenceRoom);
                            }
                        }
                    }
                }

                lock (m_activeCallsLock)
                {
                    // The list is swapped as a whole, but m_conferenceRoomDictionary entries are
                    // only added or overwritten here, never removed.
                    m_conferenceRooms = conferenceRooms;

                    foreach (var room in conferenceRooms)
                    {
                        m_conferenceRoomDictionary[room.RoomId] = room;
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("getAllConferenceCallsInRoom", e);
            }
        }

        #endregion UCI helpers
    }
}
