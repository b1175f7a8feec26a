// Stand-in for the call switching of the UC ("UCP") server: no phone on the wire, every call is
// kept in the memory of the accounts taking part (one v30.types.Call per account, its "leg"), and
// every change is sent as receiveCallState to the sessions of that account. A number that is an
// account's login or phone id rings that account; any other number is outside and answers at
// once. Ringing ends when the account's phone picks up (Answer); a call that rings on an account's
// soft phone is offered to the SIP stand-in, whose answer picks it up. The call list, monitor list,
// voicemail inbox, callback on busy and the function keys that watch an account follow its calls.
// Events go out in the order of the changes, from one worker, as a server sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ikvm.@internal;
using v30 = de.cyteren.integration.uci.java.v30;
using CallState = de.cyteren.integration.uci.java.v30.values.CallState;

namespace UcpServer
{
    /// <summary>
    /// One account's side of a call, with what the server keeps beside the call it reports.
    /// </summary>
    internal class Leg
    {
        internal Account Account;
        internal v30.types.Call Call;
        /// <summary>
        /// The other account's side of the call; null when the other side is outside.
        /// </summary>
        internal Leg Peer;
        internal DateTime Started = DateTime.UtcNow;
        internal DateTime? Connected;
        /// <summary>
        /// The number dialed, kept for the callback of a busy call.
        /// </summary>
        internal string Dialed;
        internal bool CcbsAvailable;
        internal bool CcbsBooked;
        /// <summary>
        /// The mailbox the call is linked to, while the caller talks to it.
        /// </summary>
        internal string MailboxId;
    }

    public partial class UcpServer
    {
        private readonly object switching = new object();
        private readonly List<Leg> legs = new List<Leg>();
        private Task events = Task.FromResult(0);
        private static int lastEntryId;

        /// <summary>
        /// The phone of the account on which the call rings picks up: the ringing call and its
        /// caller's call become connected. False when the account has no such ringing call.
        /// </summary>
        public bool Answer(string loginId, string callId)
        {
            lock (switching)
            {
                Leg leg = legs.Find(l => l.Account.Login == loginId && l.Call.getId() == callId);
                if (leg == null || leg.Call.getState() != CallState.RINGING)
                {
                    return false;
                }
                Connect(leg);
                if (leg.Peer != null)
                {
                    Connect(leg.Peer);
                }
                return true;
            }
        }

        internal IEnumerable<Account> Accounts
        {
            get { return accounts.Values; }
        }

        internal T Switch<T>(Func<T> fn)
        {
            lock (switching)
            {
                return fn();
            }
        }

        /// <summary>
        /// Runs fn on the call switching of this server, with the caller's leg of the call.
        /// </summary>
        internal T Switch<T>(Account account, string callId, Func<Leg, T> fn)
        {
            lock (switching)
            {
                return fn(FindLeg(account, callId));
            }
        }

        internal void Switch(Action fn)
        {
            lock (switching)
            {
                fn();
            }
        }

        /// <summary>
        /// The account's leg of the call; a call that a test put in the account's memory gets a
        /// leg with its other side outside. An unknown call id is refused.
        /// </summary>
        internal Leg FindLeg(Account account, string callId)
        {
            v30.types.Call call;
            lock (account)
            {
                if (callId == null || !account.Calls.TryGetValue(callId, out call))
                {
                    throw new v30.exceptions.UciException("No call " + callId + " of " + account.Login + ".");
                }
            }
            Leg leg = legs.Find(l => l.Call == call);
            if (leg == null)
            {
                leg = new Leg { Account = account, Call = call, Connected = call.getConnectedTimestamp() == null ? (DateTime?)null : DateTime.UtcNow };
                legs.Add(leg);
            }
            return leg;
        }

        /// <summary>
        /// The account whose login or phone id the number is, or null.
        /// </summary>
        internal Account FindAccount(string number)
        {
            return accounts.Values.FirstOrDefault(a => a.Login == number || a.PhoneIds.Contains(number));
        }

        /// <summary>
        /// The phone of the account a call uses: the phone given, or the primary phone without
        /// one. A phone of another account is refused.
        /// </summary>
        internal static string PhoneOf(Account account, string phoneId)
        {
            lock (account)
            {
                if (string.IsNullOrEmpty(phoneId))
                {
                    return account.PrimaryPhoneId;
                }
                if (!account.PhoneIds.Contains(phoneId))
                {
                    throw new v30.exceptions.UciException("Phone " + phoneId + " is no phone of " + account.Login + ".");
                }
                return phoneId;
            }
        }

        /// <summary>
        /// A new leg of the account in the state, reported as a new call. The id is the one asked
        /// for when the account has no call of that id, else a new one.
        /// </summary>
        internal Leg NewLeg(Account account, string callId, bool caller, string callerNumber, string callerName, string calledNumber, string calledName,
            string phoneId, CallState state)
        {
            var call = new v30.types.Call();
            var leg = new Leg { Account = account, Call = call };
            lock (account)
            {
                call.setId(string.IsNullOrEmpty(callId) || account.Calls.ContainsKey(callId) ? Guid.NewGuid().ToString("N") : callId);
                call.setCaller(java.lang.Boolean.valueOf(caller));
                call.setCallerNumber(callerNumber);
                call.setCallerName(callerName);
                call.setCalledNumber(calledNumber);
                call.setCalledName(calledName);
                call.setInternalCall(FindAccount(caller ? calledNumber : callerNumber) != null);
                call.setGroupId("");
                account.Calls[call.getId()] = call;
            }
            legs.Add(leg);
            SetPhone(leg, phoneId);
            SetState(leg, state);
            return leg;
        }

        /// <summary>
        /// A call of the account to the mailbox, from the caller number on the phone (none: the
        /// number's phone rings first): outgoing, then in the mailbox's main menu.
        /// </summary>
        internal Leg CallMailbox(Account account, v30.types.Mailbox mailbox, string callerNumber, string phoneId)
        {
            Leg leg = NewLeg(account, null, true, callerNumber, account.Name, mailbox.getId(), mailbox.getName(), phoneId, CallState.OUTGOING);
            leg.Connected = DateTime.UtcNow;
            SetState(leg, CallState.VOICEMAIL_MAIN);
            return leg;
        }

        /// <summary>
        /// Places the account's call to the number and reports it: outgoing, then as the number
        /// answers (see Route).
        /// </summary>
        internal string Place(Account account, string number, string phoneId, string callId, Action<v30.types.Call> prepare = null)
        {
            if (string.IsNullOrEmpty(number))
            {
                throw new v30.exceptions.UciException("No number to call.");
            }
            string phone = PhoneOf(account, phoneId);
            Leg leg = NewLeg(account, callId, true, account.Login, account.Name, number, NameOf(number), phone, null);
            if (prepare != null)
            {
                prepare(leg.Call);
            }
            SetState(leg, CallState.OUTGOING);
            Route(leg, number);
            return leg.Call.getId();
        }

        /// <summary>
        /// Routes an outgoing leg: a number outside answers at once (ringback, then connected);
        /// an account that is busy offers a callback and the call ends; any other account rings
        /// (a new incoming call there, then ringing; ringback here).
        /// </summary>
        internal void Route(Leg leg, string number)
        {
            leg.Dialed = number;
            Account callee = FindAccount(number);
            if (callee == null)
            {
                SetState(leg, CallState.RINGBACK);
                Connect(leg);
                return;
            }
            if (Busy(callee))
            {
                leg.CcbsAvailable = true;
                SendCcbs(leg);
                SetState(leg, CallState.HANGUP);
                return;
            }
            Leg ringing = NewLeg(callee, null, false, leg.Account.Login, leg.Account.Name, number, callee.Name,
                callee.PhoneIds.Contains(number) ? number : callee.PrimaryPhoneId, CallState.INCOMING);
            ringing.Peer = leg;
            leg.Peer = ringing;
            SetState(ringing, CallState.RINGING);
            SetState(leg, CallState.RINGBACK);
            if (callee.SoftPhone != null && PhoneOf(ringing) == callee.SoftPhone.getSipUserId())
            {
                UccSipPhone.UccSipUserAgent.OfferCall(PhoneOf(ringing), ringing.Call.getId(), leg.Account.Login);
            }
        }

        /// <summary>
        /// A soft phone took a call offered to it.
        /// </summary>
        private void OnSoftPhoneAnswered(string callId)
        {
            Leg leg;
            lock (switching)
            {
                leg = legs.Find(l => l.Call.getId() == callId);
            }
            if (leg != null)
            {
                Answer(leg.Account.Login, callId);
            }
        }

        private string NameOf(string number)
        {
            Account account = FindAccount(number);
            return account == null ? "" : account.Name;
        }

        /// <summary>
        /// Whether the account talks on a call.
        /// </summary>
        internal bool Busy(Account account)
        {
            return StatesOf(account).Any(IsTalking);
        }

        internal static bool IsTalking(CallState state)
        {
            return state == CallState.CONNECTED || state == CallState.CONSULT || state == CallState.CONFERENCE_ACTIVE;
        }

        private static List<CallState> StatesOf(Account account)
        {
            lock (account)
            {
                return account.Calls.Values.Select(c => c.getState()).ToList();
            }
        }

        internal void Connect(Leg leg)
        {
            if (leg.Connected == null)
            {
                leg.Connected = DateTime.UtcNow;
            }
            SetState(leg, leg.Call.isConsultationCall() ? CallState.CONSULT : CallState.CONNECTED);
        }

        /// <summary>
        /// Changes the leg's state (null keeps it) and reports the leg to its account and the keys
        /// that watch the account.
        /// </summary>
        internal void SetState(Leg leg, CallState state)
        {
            if (state == null)
            {
                return;
            }
            v30.types.Call report;
            lock (leg.Account)
            {
                leg.Call.setState(state);
                leg.Call.setTimestamp(new java.util.Date());
                if (leg.Connected != null)
                {
                    leg.Call.setConnectedTimestamp(ToDate(leg.Connected.Value));
                    leg.Call.setDuration((long)(DateTime.UtcNow - leg.Connected.Value).TotalMilliseconds);
                }
                report = AccountRequests.Copy(leg.Call);
            }
            if (state == CallState.PARKED)
            {
                // A parked call is reported as the server reports one: the other side as its
                // caller, no number called.
                report.setCallerNumber(FarNumber(leg));
                report.setCallerName(FarName(leg));
                report.setCalledNumber("");
                report.setCalledName("");
            }
            Post(leg.Account, ClassLiteral<v30.messages.events.UciCallEvents>.Value, e => ((v30.messages.events.UciCallEvents)e).receiveCallState(report));
            KeysFollow(leg.Account);
        }

        /// <summary>
        /// Puts the leg on the phone (its peer and channel name); an empty phone takes it off.
        /// </summary>
        internal static void SetPhone(Leg leg, string phoneId)
        {
            lock (leg.Account)
            {
                leg.Call.setPeerNames(ServiceRequests.ToList(string.IsNullOrEmpty(phoneId) ? new string[0] : new[] { "SIP/" + phoneId }));
                leg.Call.setChannelNames(leg.Call.getPeerNames());
            }
        }

        internal static string PhoneOf(Leg leg)
        {
            java.util.List names = leg.Call.getPeerNames();
            return names == null || names.size() == 0 ? "" : ((string)names.get(0)).Substring("SIP/".Length);
        }

        /// <summary>
        /// The number and name of the other side, as the leg shows them.
        /// </summary>
        internal static string FarNumber(Leg leg)
        {
            return leg.Call.isCaller().booleanValue() ? leg.Call.getCalledNumber() : leg.Call.getCallerNumber();
        }

        internal static string FarName(Leg leg)
        {
            return leg.Call.isCaller().booleanValue() ? leg.Call.getCalledName() : leg.Call.getCallerName();
        }

        /// <summary>
        /// Ends the leg and the other side's leg (see End), then places the booked callbacks to
        /// accounts that are free now.
        /// </summary>
        internal void Hangup(Leg leg)
        {
            Leg peer = leg.Peer;
            End(leg);
            if (peer != null)
            {
                End(peer);
            }
            RecallCcbs();
        }

        /// <summary>
        /// Ends one leg: reported as hung up, removed from the account's calls and conference,
        /// entered in its call list (and monitor list when it was recorded here); a caller that
        /// ends while linked to this account's mailbox has left a message in its inbox.
        /// </summary>
        internal void End(Leg leg)
        {
            legs.Remove(leg);
            if (leg.Peer != null && leg.Peer.Peer == leg)
            {
                leg.Peer.Peer = null;
            }
            SetState(leg, CallState.HANGUP);
            Account account = leg.Account;
            v30.types.Call call = leg.Call;
            string entryId = Interlocked.Increment(ref lastEntryId).ToString();
            bool caller = call.isCaller().booleanValue();
            int seconds = leg.Connected == null ? 0 : (int)(DateTime.UtcNow - leg.Connected.Value).TotalSeconds;
            var entry = new v30.types.CallListEntry();
            entry.setId(entryId);
            entry.setGroupId(call.getGroupId());
            entry.setDirection(caller ? v30.values.CallListEntryDirection.OUTBOUND : v30.values.CallListEntryDirection.INBOUND);
            entry.setResult(leg.Connected == null ? v30.values.CallListEntryResult.MISSED : v30.values.CallListEntryResult.ANSWERED);
            entry.setCallDescription(FarName(leg));
            entry.setCallerNumber(call.getCallerNumber());
            entry.setCalledNumber(call.getCalledNumber());
            entry.setStartTime(ToDate(leg.Started));
            entry.setDuration(seconds);
            var cdr = new v30.types.CdrDataInfo();
            cdr.setId(java.lang.Long.valueOf(long.Parse(entryId)));
            cdr.setCallLegUUID(call.getId());
            cdr.setCallerCallerId(call.getCallerNumber());
            cdr.setCalledCallerId(call.getCalledNumber());
            cdr.setCallbackNumber(FarNumber(leg));
            cdr.setStartTime(java.lang.Long.valueOf(new DateTimeOffset(leg.Started).ToUnixTimeMilliseconds()));
            cdr.setCdrCallResult(entry.getResult().name());
            cdr.setIncoming(java.lang.Boolean.valueOf(!caller));
            cdr.setAnswered(java.lang.Boolean.valueOf(leg.Connected != null));
            cdr.setMonitorAvailable(call.isRecordOwner());
            cdr.setVoicemailAvailable(java.lang.Boolean.FALSE);
            cdr.setFaxAvailable(java.lang.Boolean.FALSE);
            cdr.setDeleted(java.lang.Boolean.FALSE);
            cdr.setPrivateCall(java.lang.Boolean.FALSE);
            lock (account)
            {
                account.Calls.Remove(call.getId());
                List<v30.types.ConferenceCall> room;
                if (account.Conferences.TryGetValue(call.getConferenceRoomId() ?? "", out room))
                {
                    room.FindAll(c => c.getId() == call.getId()).ForEach(c => LeaveConference(account, c));
                }
                account.CallListEntries.Add(entry);
                if (call.isRecordOwner().booleanValue())
                {
                    var monitoring = new v30.types.MonitorListEntry();
                    monitoring.setId(entryId);
                    monitoring.setCdrId(entryId);
                    monitoring.setCallercallerid(call.getCallerNumber());
                    monitoring.setCalledcallerid(call.getCalledNumber());
                    monitoring.setCallbacknumber(FarNumber(leg));
                    monitoring.setMonitortimestart(call.getConnectedTimestamp());
                    monitoring.setMonitortimeend(new java.util.Date());
                    monitoring.setDuration(seconds * 1000L);
                    account.MonitorListEntries.Add(monitoring);
                }
            }
            Post(account, ClassLiteral<v30.messages.events.UciCdrDataEvents>.Value, e => ((v30.messages.events.UciCdrDataEvents)e).callCdrEvent(cdr));
            if (leg.Peer != null && leg.Peer.MailboxId != null && leg.Peer.Call.getState() == CallState.VOICEMAIL_LINKED)
            {
                LeaveMessage(leg.Peer, leg);
            }
        }

        private static void LeaveMessage(Leg mailboxLeg, Leg caller)
        {
            Account account = mailboxLeg.Account;
            lock (account)
            {
                v30.types.Mailbox mailbox = account.Mailboxes.FirstOrDefault(m => m.getId() == mailboxLeg.MailboxId);
                var message = new v30.types.VoicemailListEntry();
                message.setId(Guid.NewGuid().ToString("N"));
                message.setMailboxId(mailboxLeg.MailboxId);
                message.setMailboxName(mailbox == null ? "" : mailbox.getName());
                message.setFolder(v30.values.VoicemailListEntryFolder.INBOX);
                message.setCallerNumber(caller.Call.getCallerNumber());
                message.setCalledNumber(caller.Call.getCalledNumber());
                message.setCallDescription(caller.Account.Name);
                message.setStartTime(new java.util.Date());
                message.setGroupId(mailboxLeg.Call.getGroupId());
                account.VoicemailListEntries.Add(message);
            }
        }

        /// <summary>
        /// Tells the account whether a callback of its busy call can be asked for.
        /// </summary>
        internal void SendCcbs(Leg leg)
        {
            var ccbs = new v30.types.CcbsCall();
            ccbs.setId(leg.Call.getId());
            ccbs.setCcbsCallState(leg.CcbsAvailable ? v30.values.CcbsCallState.AVAILABLE : null);
            ccbs.setTimestamp(new java.util.Date());
            ccbs.setCalledNumber(leg.Call.getCalledNumber());
            ccbs.setCalledName(leg.Call.getCalledName());
            ccbs.setCallerNumber(leg.Call.getCallerNumber());
            ccbs.setCallerName(leg.Call.getCallerName());
            ccbs.setGroupId(leg.Call.getGroupId());
            ccbs.setPeerNames(leg.Call.getPeerNames());
            ccbs.setChannelNames(leg.Call.getChannelNames());
            ccbs.setCaller(leg.Call.isCaller());
            Post(leg.Account, ClassLiteral<v30.messages.events.UciCcbsCallEvents>.Value, e => ((v30.messages.events.UciCcbsCallEvents)e).receiveCcbsCallState(ccbs));
        }

        /// <summary>
        /// Each booked callback whose account is free now is placed again.
        /// </summary>
        private void RecallCcbs()
        {
            foreach (Leg leg in legs.Where(l => l.CcbsBooked).ToList())
            {
                Account callee = FindAccount(leg.Dialed);
                if (callee != null && !Busy(callee))
                {
                    leg.CcbsBooked = false;
                    SetState(leg, CallState.OUTGOING);
                    Route(leg, leg.Dialed);
                }
            }
        }

        /// <summary>
        /// Sends the state of every key that watches the account to the key's account, when it
        /// changed.
        /// </summary>
        internal void KeysFollow(Account watched)
        {
            foreach (Account account in accounts.Values)
            {
                foreach (Key key in account.Keys.Where(k => k.Watches == watched.Login))
                {
                    v30.types.FunctionKey state = KeyState(key);
                    string sent = state.getState() + "/" + state.getUserState().getTelephonyState() + "/" + state.getUserState().isRedirectAlwaysActive();
                    if (sent != key.SentState)
                    {
                        key.SentState = sent;
                        Post(account, ClassLiteral<v30.messages.events.UciFunctionKeyEvents>.Value,
                            e => ((v30.messages.events.UciFunctionKeyEvents)e).receiveFunctionKeyState(state));
                    }
                }
            }
        }

        /// <summary>
        /// The key as it shows now: a user key is busy (ACTIVE) while the account it watches
        /// talks, flashes while a call rings there and is idle (INACTIVE) otherwise; its user
        /// state shows the same and whether a redirect ALWAYS is on. A quick-dial key is idle.
        /// </summary>
        internal v30.types.FunctionKey KeyState(Key key)
        {
            var functionKey = new v30.types.FunctionKey();
            functionKey.setId(key.Id);
            functionKey.setName(key.Name);
            functionKey.setPosition(key.Position);
            functionKey.setImageHash("");
            functionKey.setPhoneNumber(key.Number);
            Account watched;
            if (string.IsNullOrEmpty(key.Watches) || !accounts.TryGetValue(key.Watches, out watched))
            {
                functionKey.setType(v30.values.FunctionKeyType.QUICK_DIAL);
                functionKey.setState(v30.values.FunctionKeyState.INACTIVE);
                return functionKey;
            }
            List<CallState> states = StatesOf(watched);
            bool talking = states.Any(IsTalking);
            bool ringing = states.Contains(CallState.RINGING) || states.Contains(CallState.INCOMING);
            var userState = new v30.types.UserState();
            userState.setTelephonyState(talking ? v30.values.TelephonyState.ACTIVE : ringing ? v30.values.TelephonyState.RINGING : v30.values.TelephonyState.AVAILABLE);
            userState.setChatPresence(v30.values.ChatPresence.valueOf("UNAVAILABLE"));
            userState.setChatPresenceMessage("");
            userState.setAvatarHash("");
            lock (watched)
            {
                userState.setRedirectAlwaysActive(watched.RedirectSettings.Any(s => s.getType() == v30.values.RedirectSettingType.ALWAYS && s.isEnabled()));
            }
            functionKey.setType(v30.values.FunctionKeyType.USER);
            functionKey.setState(talking ? v30.values.FunctionKeyState.ACTIVE : ringing ? v30.values.FunctionKeyState.FLASHY : v30.values.FunctionKeyState.INACTIVE);
            functionKey.setUserState(userState);
            functionKey.setEmail(watched.Email);
            functionKey.setChatId(watched.JabberId);
            functionKey.setInternalPhoneNumber(watched.Login);
            return functionKey;
        }

        /// <summary>
        /// Sends the event to the account's sessions after the events before it.
        /// </summary>
        internal void Post(Account account, java.lang.Class eventsInterface, Action<object> callEvent)
        {
            lock (switching)
            {
                events = events.ContinueWith(_ => SendToAccount(account, eventsInterface, callEvent), TaskScheduler.Default);
            }
        }

        internal void Post(Session session, java.lang.Class eventsInterface, Action<object> callEvent)
        {
            lock (switching)
            {
                events = events.ContinueWith(_ => Send(session, eventsInterface, callEvent), TaskScheduler.Default);
            }
        }

        internal static java.util.Date ToDate(DateTime utc)
        {
            return new java.util.Date(new DateTimeOffset(utc).ToUnixTimeMilliseconds());
        }
    }
}
