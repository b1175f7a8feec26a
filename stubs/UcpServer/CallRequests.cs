// Stand-in for the request handlers of the UC ("UCP") server's UCI v30 side that place and handle
// the caller's calls, ask for callbacks on busy and work the function keys, on the call switching
// of UcpServer (Calls.cs) and the accounts' memory (Accounts.cs). A request on a call that the
// account does not have, or that its state does not allow, is refused with UciException.
using System;
using System.Collections.Generic;
using System.Linq;
using ikvm.@internal;
using v30 = de.cyteren.integration.uci.java.v30;
using CallState = de.cyteren.integration.uci.java.v30.values.CallState;

namespace UcpServer
{
    internal class CallRequests : AccountRequests, v30.messages.requests.UciCallRequests
    {
        internal CallRequests(UcpServer server) : base(server)
        {
        }

        public java.util.List getCallIds()
        {
            Account account = CallerAccount();
            lock (account)
            {
                return ServiceRequests.ToList(account.Calls.Keys);
            }
        }

        public v30.types.Call getCallState(string callId)
        {
            Account account = CallerAccount();
            lock (account)
            {
                v30.types.Call call;
                if (callId == null || !account.Calls.TryGetValue(callId, out call))
                {
                    throw new v30.exceptions.UciException("No call " + callId + " of " + account.Login + ".");
                }
                return Copy(call);
            }
        }

        public v30.types.Image getImageOfHash(string hash) { throw new java.lang.UnsupportedOperationException(NotServed("getImageOfHash")); }

        public string placeCallWithPhone(string number, string phoneId, string callId)
        {
            Account account = CallerAccount();
            return server.Switch(() => server.Place(account, number, phoneId, callId));
        }

        /// <summary>
        /// The originating number is the account's login (its primary phone) or one of its phones.
        /// </summary>
        public string placeCallWithNumber(string number, string originatingNumber, string callId)
        {
            Account account = CallerAccount();
            return server.Switch(() => server.Place(account, number, originatingNumber == account.Login ? null : originatingNumber, callId));
        }

        /// <summary>
        /// Holds the consulted call when it is talking and places the consultation call, which
        /// talks in the CONSULT state once answered.
        /// </summary>
        public string placeConsultationCallWithPhone(string number, string phoneId, string callId, string consultedCallId)
        {
            Account account = CallerAccount();
            return server.Switch(() =>
            {
                Leg consulted = server.FindLeg(account, consultedCallId);
                if (UcpServer.IsTalking(consulted.Call.getState()))
                {
                    server.SetState(consulted, CallState.PARKED);
                }
                return server.Place(account, number, phoneId, callId, call =>
                {
                    call.setConsultationCall(true);
                    call.setReferenceOfConsultation(consultedCallId);
                });
            });
        }

        public void hangupCall(string callId)
        {
            OnCall(callId, null, server.Hangup);
        }

        /// <summary>
        /// A held call is PARKED, the state the back end shows as held.
        /// </summary>
        public void hold(string callId)
        {
            OnCall(callId, UcpServer.IsTalking, leg => server.SetState(leg, CallState.PARKED));
        }

        /// <summary>
        /// Takes a held or parked call back on the phone given (else the one it was on, else the
        /// primary phone).
        /// </summary>
        public void resume(string callId, string phoneId)
        {
            OnCall(callId, state => state == CallState.PARKED, leg =>
            {
                UcpServer.SetPhone(leg, string.IsNullOrEmpty(phoneId) && UcpServer.PhoneOf(leg) != "" ? UcpServer.PhoneOf(leg) : UcpServer.PhoneOf(leg.Account, phoneId));
                server.Connect(leg);
            });
        }

        /// <summary>
        /// Parks the call in the orbit: it leaves the account's phones until it is resumed.
        /// </summary>
        public void parkAndOrbit(string callId, string parkAndOrbitNumber, string phoneId)
        {
            OnCall(callId, state => UcpServer.IsTalking(state) || state == CallState.PARKED, leg =>
            {
                if (string.IsNullOrEmpty(parkAndOrbitNumber))
                {
                    throw new v30.exceptions.UciException("No orbit to park call " + callId + " in.");
                }
                UcpServer.PhoneOf(leg.Account, phoneId);
                UcpServer.SetPhone(leg, "");
                server.SetState(leg, CallState.PARKED);
            });
        }

        /// <summary>
        /// Tones go into a talking call or the voicemail main menu; only DTMF digits are played.
        /// Playing them changes nothing of the call.
        /// </summary>
        public void playDtmf(string callId, string dtmfDigits)
        {
            OnCall(callId, state => UcpServer.IsTalking(state) || state == CallState.VOICEMAIL_MAIN, leg =>
            {
                if (string.IsNullOrEmpty(dtmfDigits) || dtmfDigits.Any(c => "0123456789*#ABCD".IndexOf(c) < 0))
                {
                    throw new v30.exceptions.UciException("No DTMF digits: " + dtmfDigits);
                }
            });
        }

        /// <summary>
        /// Records a talking call: this side owns the recording, the other side is recorded. When
        /// the call ends, the recording is in the account's monitor list.
        /// </summary>
        public void monitor(string callId)
        {
            OnCall(callId, UcpServer.IsTalking, leg =>
            {
                lock (leg.Account)
                {
                    leg.Call.setRecorder(java.lang.Boolean.TRUE);
                    leg.Call.setRecorded(java.lang.Boolean.TRUE);
                    leg.Call.setRecordOwner(java.lang.Boolean.TRUE);
                }
                server.SetState(leg, leg.Call.getState());
                if (leg.Peer != null)
                {
                    lock (leg.Peer.Account)
                    {
                        leg.Peer.Call.setRecorded(java.lang.Boolean.TRUE);
                    }
                    server.SetState(leg.Peer, leg.Peer.Call.getState());
                }
            });
        }

        /// <summary>
        /// Calls the account's first mailbox: outgoing, then in its main menu.
        /// </summary>
        public void callVoicemailBox(string phoneId)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                v30.types.Mailbox mailbox;
                lock (account)
                {
                    mailbox = account.Mailboxes.FirstOrDefault();
                }
                if (mailbox == null)
                {
                    throw new v30.exceptions.UciException(account.Login + " has no mailbox.");
                }
                return server.CallMailbox(account, mailbox, account.Login, UcpServer.PhoneOf(account, phoneId));
            });
        }

        /// <summary>
        /// Takes a caller who talks to the account's mailbox onto the phone.
        /// </summary>
        public void grabVoicemailBoxCallerWithPhone(string callId, string phoneId)
        {
            OnCall(callId, state => state == CallState.VOICEMAIL_LINKED, leg =>
            {
                UcpServer.SetPhone(leg, UcpServer.PhoneOf(leg.Account, phoneId));
                leg.MailboxId = null;
                server.Connect(leg);
            });
        }

        /// <summary>
        /// Links a ringing, talking or held call to one of the account's mailboxes: the call
        /// leaves the phone, the mailbox answers the other side, and what the caller says until
        /// hanging up is left in the mailbox's inbox.
        /// </summary>
        public void transferToVoicemailBox(string callId, string mailboxId)
        {
            OnCall(callId, state => state == CallState.RINGING || state == CallState.INCOMING || state == CallState.PARKED || UcpServer.IsTalking(state), leg =>
            {
                lock (leg.Account)
                {
                    if (!leg.Account.Mailboxes.Any(m => m.getId() == mailboxId))
                    {
                        throw new v30.exceptions.UciException("No mailbox " + mailboxId + " of " + leg.Account.Login + ".");
                    }
                }
                leg.MailboxId = mailboxId;
                UcpServer.SetPhone(leg, "");
                server.SetState(leg, CallState.VOICEMAIL_LINKED);
                if (leg.Peer != null && leg.Peer.Connected == null)
                {
                    server.Connect(leg.Peer);
                }
            });
        }

        public void transfer(string activeCallId, string heldCallId)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                Leg active = server.FindLeg(account, activeCallId);
                Leg held = server.FindLeg(account, heldCallId);
                if (active == held)
                {
                    throw new v30.exceptions.UciException("A call cannot be transferred to itself.");
                }
                Join(active, held);
                return active;
            });
        }

        /// <summary>
        /// Forwards a ringing call: it ends here and the other side calls the destination.
        /// </summary>
        public void forward(string callId, string destination)
        {
            OnCall(callId, state => state == CallState.RINGING || state == CallState.INCOMING, leg =>
            {
                if (string.IsNullOrEmpty(destination))
                {
                    throw new v30.exceptions.UciException("No destination to forward call " + callId + " to.");
                }
                Leg caller = leg.Peer;
                server.End(leg);
                if (caller != null)
                {
                    Relabel(caller, destination, server.FindAccount(destination) == null ? "" : server.FindAccount(destination).Name, leg.Account, v30.values.ForwardType.CFI);
                    server.Route(caller, destination);
                }
            });
        }

        /// <summary>
        /// Transfers the consulted call to the other side of the consultation call.
        /// </summary>
        public void transferConsultationCall(string callId)
        {
            OnCall(callId, null, leg => Join(leg, Consulted(leg)));
        }

        public void transferToConferenceConsultationCall(string callId)
        {
            OnCall(callId, null, leg => Conference(leg.Account, new List<Leg> { Consulted(leg), leg }, UcpServer.PhoneOf(leg)));
        }

        /// <summary>
        /// Moves a talking call to the account's next phone.
        /// </summary>
        public void switchPhone(string callId)
        {
            OnCall(callId, UcpServer.IsTalking, leg =>
            {
                List<string> phones;
                lock (leg.Account)
                {
                    phones = new List<string>(leg.Account.PhoneIds);
                }
                if (phones.Count < 2)
                {
                    throw new v30.exceptions.UciException(leg.Account.Login + " has no other phone.");
                }
                UcpServer.SetPhone(leg, phones[(phones.IndexOf(UcpServer.PhoneOf(leg)) + 1) % phones.Count]);
                server.SetState(leg, leg.Call.getState());
            });
        }

        public void conference(java.util.List callIds, string phoneId)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                var calls = new List<Leg>();
                for (int i = 0; callIds != null && i < callIds.size(); i++)
                {
                    calls.Add(server.FindLeg(account, (string)callIds.get(i)));
                }
                Conference(account, calls, UcpServer.PhoneOf(account, phoneId));
                return calls;
            });
        }

        /// <summary>
        /// One entry per mailbox of the account: its new messages are the entries in its inbox.
        /// </summary>
        public java.util.List getCurrentMessageWaitingState()
        {
            Account account = CallerAccount();
            lock (account)
            {
                return ServiceRequests.ToList(account.Mailboxes.Select(mailbox =>
                {
                    int count = account.VoicemailListEntries.Count(e => e.getMailboxId() == mailbox.getId() && e.getFolder() == v30.values.VoicemailListEntryFolder.INBOX);
                    var info = new v30.types.MessageWaitingIndicationInfo();
                    info.setVoiceMailBoxId(mailbox.getId());
                    info.setVoiceMailBoxName(mailbox.getName());
                    info.setNewMessagesCount(count.ToString());
                    info.setMessageWatingIndication(count > 0 ? "yes" : "no");
                    return info;
                }));
            }
        }

        /// <summary>
        /// Runs the action on the caller's call when its state passes the check (none: any).
        /// </summary>
        private void OnCall(string callId, Func<CallState, bool> allowed, Action<Leg> action)
        {
            server.Switch(CallerAccount(), callId, leg =>
            {
                if (allowed != null && !allowed(leg.Call.getState()))
                {
                    throw new v30.exceptions.UciException("Call " + callId + " is " + leg.Call.getState() + ".");
                }
                action(leg);
                return leg;
            });
        }

        private Leg Consulted(Leg consultation)
        {
            if (!consultation.Call.isConsultationCall())
            {
                throw new v30.exceptions.UciException("Call " + consultation.Call.getId() + " is no consultation call.");
            }
            return server.FindLeg(consultation.Account, consultation.Call.getReferenceOfConsultation());
        }

        /// <summary>
        /// The account leaves both calls and their other sides talk to each other; a side that
        /// still rings goes on ringing while the other hears ringback.
        /// </summary>
        private void Join(Leg first, Leg second)
        {
            Leg x = first.Peer;
            Leg y = second.Peer;
            string xNumber = UcpServer.FarNumber(second), xName = UcpServer.FarName(second);
            string yNumber = UcpServer.FarNumber(first), yName = UcpServer.FarName(first);
            server.End(first);
            server.End(second);
            if (x != null)
            {
                x.Peer = y;
                Relabel(x, xNumber, xName, first.Account, v30.values.ForwardType.TRANSFER);
            }
            if (y != null)
            {
                y.Peer = x;
                Relabel(y, yNumber, yName, first.Account, v30.values.ForwardType.TRANSFER);
            }
            foreach (Leg leg in new[] { x, y }.Where(l => l != null))
            {
                if (leg.Call.getState() == CallState.RINGING)
                {
                    continue;
                }
                if (leg.Peer != null && leg.Peer.Call.getState() == CallState.RINGING)
                {
                    server.SetState(leg, CallState.RINGBACK);
                }
                else
                {
                    server.Connect(leg);
                }
            }
        }

        /// <summary>
        /// The leg's other side is now the number and name, handed on by the account.
        /// </summary>
        private static void Relabel(Leg leg, string number, string name, Account by, v30.values.ForwardType forwardType)
        {
            lock (leg.Account)
            {
                if (leg.Call.isCaller().booleanValue())
                {
                    leg.Call.setCalledNumber(number);
                    leg.Call.setCalledName(name);
                }
                else
                {
                    leg.Call.setCallerNumber(number);
                    leg.Call.setCallerName(name);
                }
                leg.Call.setForwardType(forwardType);
                leg.Call.setForwarderCallerIdNumber(by.Login);
                leg.Call.setForwarderCallerIdName(by.Name);
            }
        }

        /// <summary>
        /// The calls, talking or held, join one new conference room on the phone: each is in the
        /// conference state with the room and the account as its admin, and the room lists them.
        /// </summary>
        private void Conference(Account account, List<Leg> calls, string phoneId)
        {
            if (calls.Count < 2 || calls.Distinct().Count() < calls.Count)
            {
                throw new v30.exceptions.UciException("A conference takes two calls or more.");
            }
            Leg notReady = calls.FirstOrDefault(l => !UcpServer.IsTalking(l.Call.getState()) && l.Call.getState() != CallState.PARKED);
            if (notReady != null)
            {
                throw new v30.exceptions.UciException("Call " + notReady.Call.getId() + " is " + notReady.Call.getState() + ".");
            }
            string roomId = Guid.NewGuid().ToString("N");
            var room = new List<v30.types.ConferenceCall>();
            lock (account)
            {
                account.Conferences[roomId] = room;
            }
            foreach (Leg leg in calls)
            {
                server.EnterConference(leg, roomId, phoneId);
            }
        }
    }

    internal class CcbsCallRequests : AccountRequests, v30.messages.requests.UciCcbsCallRequests
    {
        internal CcbsCallRequests(UcpServer server) : base(server)
        {
        }

        /// <summary>
        /// Books the callback that a busy call offers: the call waits in the CCBS state and is
        /// placed again as soon as the account called is free. False when the call offers none.
        /// </summary>
        public bool ccbs(string callId)
        {
            return server.Switch(CallerAccount(), callId, leg =>
            {
                if (!leg.CcbsAvailable)
                {
                    return false;
                }
                leg.CcbsAvailable = false;
                leg.CcbsBooked = true;
                server.SendCcbs(leg);
                server.SetState(leg, CallState.CCBS);
                return true;
            });
        }

        /// <summary>
        /// Drops the callback offered or booked by the call, which ends with it.
        /// </summary>
        public void removeAvailableCcbs(string callId)
        {
            server.Switch(CallerAccount(), callId, leg =>
            {
                if (!leg.CcbsAvailable && !leg.CcbsBooked)
                {
                    throw new v30.exceptions.UciException("Call " + callId + " has no callback.");
                }
                leg.CcbsAvailable = false;
                leg.CcbsBooked = false;
                server.SendCcbs(leg);
                server.End(leg);
                return leg;
            });
        }
    }

    internal class FunctionKeyRequests : AccountRequests, v30.messages.requests.UciFunctionKeyRequests
    {
        internal FunctionKeyRequests(UcpServer server) : base(server)
        {
        }

        public java.util.List getFunctionKeys()
        {
            Account account = CallerAccount();
            return server.Switch(() => ServiceRequests.ToList(account.Keys.Select(server.KeyState)));
        }

        public void pressKey(string functionKeyId)
        {
            pressKey(functionKeyId, null);
        }

        /// <summary>
        /// Dials the key's number from the account, on the phone given (else the primary phone).
        /// </summary>
        public void pressKey(string functionKeyId, string parameter)
        {
            Account account = CallerAccount();
            Key key = FindKey(account, functionKeyId);
            server.Switch(() => server.Place(account, key.Number, parameter, null));
        }

        /// <summary>
        /// Keys carry no image hash, so none is asked for.
        /// </summary>
        public v30.types.Image getImageForKey(string functionKeyId) { throw new java.lang.UnsupportedOperationException(NotServed("getImageForKey")); }

        public v30.types.ContactInfo getContactInfoForKey(string functionKeyId)
        {
            Account watched = Watched(functionKeyId);
            var info = new v30.types.ContactInfo();
            int space = watched.Name.IndexOf(' ');
            info.setFirstName(space < 0 ? watched.Name : watched.Name.Substring(0, space));
            info.setFamilyName(space < 0 ? "" : watched.Name.Substring(space + 1));
            info.setInternalPhone(watched.Login);
            info.setEmail(watched.Email);
            info.setJabberId(watched.JabberId);
            return info;
        }

        public java.util.List getRedirectSettingsForKey(string functionKeyId)
        {
            Account watched = Watched(functionKeyId);
            lock (watched)
            {
                return ServiceRequests.ToList(watched.RedirectSettings.Select(Copy));
            }
        }

        /// <summary>
        /// The calls of the account the key watches: ringing, active or held, with the other side.
        /// </summary>
        public java.util.List getCallInfoForKey(string functionKeyId)
        {
            Account watched = Watched(functionKeyId);
            lock (watched)
            {
                return ServiceRequests.ToList(watched.Calls.Values.Where(c => c.getState() != CallState.HANGUP && c.getState() != CallState.CCBS).Select(call =>
                {
                    var info = new v30.types.CallInfo();
                    CallState state = call.getState();
                    info.setState(state == CallState.PARKED ? v30.values.CallInfoState.ON_HOLD
                        : state == CallState.RINGING || state == CallState.INCOMING ? v30.values.CallInfoState.RINGING : v30.values.CallInfoState.ACTIVE);
                    info.setNumber(call.isCaller().booleanValue() ? call.getCalledNumber() : call.getCallerNumber());
                    info.setDescription(call.isCaller().booleanValue() ? call.getCalledName() : call.getCallerName());
                    info.setDuration((int)(call.getDuration() / 1000));
                    return info;
                }));
            }
        }

        public v30.types.FunctionKeySearchResult searchFunctionKeys(string searchTerm, string searchId)
        {
            return Search(searchTerm, searchId, account => account.Name);
        }

        public v30.types.FunctionKeySearchResult searchFunctionKeysByEmail(string searchTerm, string searchId)
        {
            return Search(searchTerm, searchId, account => account.Email);
        }

        public v30.types.FunctionKeySearchResult searchFunctionKeysByJabberId(string searchTerm, string searchId)
        {
            return Search(searchTerm, searchId, account => account.JabberId);
        }

        /// <summary>
        /// A search ends with its result, so there is nothing left to stop.
        /// </summary>
        public void terminateSearchRequest(string searchId)
        {
            CallerAccount();
        }

        /// <summary>
        /// A user key (by login) for each account whose field holds the term, any case; the
        /// caller's session then hears that the search has ended.
        /// </summary>
        private v30.types.FunctionKeySearchResult Search(string searchTerm, string searchId, Func<Account, string> field)
        {
            Session session = ServiceRequests.LoggedIn(server);
            var results = new java.util.HashMap();
            server.Switch(() =>
            {
                foreach (Account account in server.Accounts.Where(a => !string.IsNullOrEmpty(searchTerm)
                    && field(a).IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    results.put(account.Login, server.KeyState(new Key { Id = account.Login, Name = account.Name, Watches = account.Login, Number = account.Login }));
                }
                server.Post(session, ClassLiteral<v30.messages.events.UciFunctionKeyEvents>.Value,
                    e => ((v30.messages.events.UciFunctionKeyEvents)e).functionKeySearchTerminates(searchId));
            });
            return new v30.types.FunctionKeySearchResult(results, searchTerm, searchId);
        }

        private static Key FindKey(Account account, string functionKeyId)
        {
            Key key = account.Keys.FirstOrDefault(k => k.Id == functionKeyId);
            if (key == null)
            {
                throw new v30.exceptions.UciException("No function key " + functionKeyId + " of " + account.Login + ".");
            }
            return key;
        }

        /// <summary>
        /// The account that the caller's key watches; a quick-dial key watches none.
        /// </summary>
        private Account Watched(string functionKeyId)
        {
            Key key = FindKey(CallerAccount(), functionKeyId);
            Account watched = server.FindAccount(key.Watches ?? "");
            if (string.IsNullOrEmpty(key.Watches) || watched == null)
            {
                throw new v30.exceptions.UciException("Function key " + functionKeyId + " watches no account.");
            }
            return watched;
        }
    }
}
