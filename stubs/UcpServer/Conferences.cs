// Stand-in for the conference rooms of the UC ("UCP") server, in the memory of the account that
// runs them (Account.Conferences): a room holds the account's calls that are transferred, called
// or conferenced into it (Calls.cs switches them) and, while the account's own phone takes part,
// its admin entry. Each entry carries the flags muted, listening, talking and wantToSpeak; the
// room modes set them for every call (all hear: all muted; all can speak: none muted; only one
// can speak: all muted but one). Every change is sent as receiveConferenceCallState to the
// account's sessions; a call that leaves is sent in the state HANGUP, and a room whose last call
// leaves is closed. A request on a room or call that the account does not have is refused with
// UciException.
using System;
using System.Collections.Generic;
using System.Linq;
using ikvm.@internal;
using v30 = de.cyteren.integration.uci.java.v30;
using CallState = de.cyteren.integration.uci.java.v30.values.CallState;

namespace UcpServer
{
    public partial class UcpServer
    {
        /// <summary>
        /// Puts the leg on the phone into the room, talking.
        /// </summary>
        internal void EnterConference(Leg leg, string roomId, string phoneId)
        {
            var member = NewMember(leg.Account, roomId, leg.Call.getId(), FarNumber(leg), FarName(leg), false);
            member.setJabberId(leg.Peer == null ? "" : leg.Peer.Account.JabberId);
            lock (leg.Account)
            {
                leg.Call.setConferenceRoomId(roomId);
                leg.Call.setConferenceAdmin(true);
            }
            SetPhone(leg, phoneId);
            if (leg.Connected == null)
            {
                leg.Connected = DateTime.UtcNow;
            }
            SetState(leg, CallState.CONFERENCE_ACTIVE);
            ReportConferenceCall(leg.Account, member);
        }

        /// <summary>
        /// The account's own phone takes part in the room, as its admin.
        /// </summary>
        internal void EnterConferenceAsAdmin(Account account, string roomId, string phoneId)
        {
            lock (account)
            {
                if (account.Conferences[roomId].Any(c => c.isAdmin().booleanValue()))
                {
                    return;
                }
            }
            ReportConferenceCall(account, NewMember(account, roomId, roomId + "/" + phoneId, account.Login, account.Name, true));
        }

        private static v30.types.ConferenceCall NewMember(Account account, string roomId, string callId, string number, string name, bool admin)
        {
            var member = new v30.types.ConferenceCall();
            member.setId(callId);
            member.setNumber(number);
            member.setName(name);
            member.setRoomId(roomId);
            member.setState(CallState.CONFERENCE_ACTIVE);
            member.setAdmin(java.lang.Boolean.valueOf(admin));
            member.setListening(java.lang.Boolean.TRUE);
            member.setMuted(java.lang.Boolean.FALSE);
            member.setTalking(java.lang.Boolean.TRUE);
            member.setWantToSpeak(java.lang.Integer.valueOf(0));
            member.setEnteredTimestamp(new java.util.Date());
            member.setJabberId(admin ? account.JabberId : "");
            member.setAvatarHash("");
            lock (account)
            {
                account.Conferences[roomId].Add(member);
            }
            return member;
        }

        /// <summary>
        /// Takes the entry out of its room, closing a room left empty, and reports it hung up.
        /// </summary>
        internal void LeaveConference(Account account, v30.types.ConferenceCall member)
        {
            lock (account)
            {
                List<v30.types.ConferenceCall> room = account.Conferences[member.getRoomId()];
                room.Remove(member);
                if (room.Count == 0)
                {
                    account.Conferences.Remove(member.getRoomId());
                }
                member.setState(CallState.HANGUP);
            }
            ReportConferenceCall(account, member);
        }

        internal void ReportConferenceCall(Account account, v30.types.ConferenceCall member)
        {
            v30.types.ConferenceCall report;
            lock (account)
            {
                report = AccountRequests.Copy(member);
            }
            Post(account, ClassLiteral<v30.messages.events.UciConferenceCallEvents>.Value,
                e => ((v30.messages.events.UciConferenceCallEvents)e).receiveConferenceCallState(report));
        }
    }

    internal class ConferenceCallRequests : AccountRequests, v30.messages.requests.UciConferenceCallRequests
    {
        internal ConferenceCallRequests(UcpServer server) : base(server)
        {
        }

        public java.util.List getAllConferences()
        {
            Account account = CallerAccount();
            lock (account)
            {
                return ServiceRequests.ToList(account.Conferences.Keys);
            }
        }

        /// <summary>
        /// The calls in the room; a room not in use has none.
        /// </summary>
        public java.util.List getAllConferenceCallsInRoom(string roomId)
        {
            Account account = CallerAccount();
            lock (account)
            {
                List<v30.types.ConferenceCall> calls;
                return ServiceRequests.ToList(roomId != null && account.Conferences.TryGetValue(roomId, out calls) ? calls.Select(Copy) : new v30.types.ConferenceCall[0]);
            }
        }

        /// <summary>
        /// Moves the call into the room, which is opened, with the account's primary phone as
        /// its admin, when it isn't running.
        /// </summary>
        public void transferToConference(string roomId, string callId)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                Leg leg = server.FindLeg(account, callId);
                Open(account, roomId, account.PrimaryPhoneId);
                server.EnterConference(leg, roomId, UcpServer.PhoneOf(leg));
            });
        }

        public void joinToConference(string roomId, string phoneId)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                Room(account, roomId);
                server.EnterConferenceAsAdmin(account, roomId, UcpServer.PhoneOf(account, phoneId));
            });
        }

        public void startManagedConferenceById(string roomId, string phoneId)
        {
            Account account = CallerAccount();
            server.Switch(() => Open(account, roomId, UcpServer.PhoneOf(account, phoneId)));
        }

        /// <summary>
        /// Calls the number and puts the call into the room.
        /// </summary>
        public void callNumberToConference(string roomId, string number)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                Room(account, roomId);
                Leg leg = server.FindLeg(account, server.Place(account, number, null, null));
                server.EnterConference(leg, roomId, UcpServer.PhoneOf(leg));
            });
        }

        public void muteToConference(string callId, bool mute)
        {
            Change(callId, member => { member.setMuted(java.lang.Boolean.valueOf(mute)); member.setTalking(java.lang.Boolean.valueOf(!mute)); });
        }

        public void listenToConference(string callId, bool listen)
        {
            Change(callId, member => member.setListening(java.lang.Boolean.valueOf(listen)));
        }

        public void wantToTalkToConference(string callId)
        {
            Change(callId, member => member.setWantToSpeak(java.lang.Integer.valueOf(1)));
        }

        /// <summary>
        /// Hangs up the call in the room (the admin entry leaves the room).
        /// </summary>
        public void hangupConferenceCall(string callId)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                v30.types.ConferenceCall member = Member(account, callId);
                if (member.isAdmin().booleanValue())
                {
                    server.LeaveConference(account, member);
                }
                else
                {
                    server.Hangup(server.FindLeg(account, callId));
                }
            });
        }

        /// <summary>
        /// The account's phone leaves the room; the other calls go on talking in it.
        /// </summary>
        public void leaveConference(string roomId)
        {
            Account account = CallerAccount();
            server.Switch(() => Room(account, roomId).Where(c => c.isAdmin().booleanValue()).ToList().ForEach(c => server.LeaveConference(account, c)));
        }

        /// <summary>
        /// Ends the room: every call in it is hung up.
        /// </summary>
        public void quitConference(string roomId)
        {
            Account account = CallerAccount();
            server.Switch(() => Room(account, roomId).ToList().ForEach(c =>
            {
                if (c.isAdmin().booleanValue())
                {
                    server.LeaveConference(account, c);
                }
                else
                {
                    server.Hangup(server.FindLeg(account, c.getId()));
                }
            }));
        }

        public void allHearInRoom(string roomId)
        {
            SetMode(roomId, member => false);
        }

        public void allCanSpeakInRoom(string roomId)
        {
            SetMode(roomId, member => true);
        }

        public void onlyOneCanSpeakInRoom(string callId)
        {
            Account account = CallerAccount();
            string roomId;
            lock (account)
            {
                roomId = Member(account, callId).getRoomId();
            }
            SetMode(roomId, member => member.getId() == callId);
        }

        /// <summary>
        /// Lets the calls of the room (but its admin) speak or not.
        /// </summary>
        private void SetMode(string roomId, Func<v30.types.ConferenceCall, bool> speaks)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                foreach (v30.types.ConferenceCall member in Room(account, roomId).Where(c => !c.isAdmin().booleanValue()).ToList())
                {
                    lock (account)
                    {
                        member.setMuted(java.lang.Boolean.valueOf(!speaks(member)));
                        member.setTalking(java.lang.Boolean.valueOf(speaks(member)));
                        if (speaks(member))
                        {
                            member.setWantToSpeak(java.lang.Integer.valueOf(0));
                        }
                    }
                    server.ReportConferenceCall(account, member);
                }
            });
        }

        private void Change(string callId, Action<v30.types.ConferenceCall> change)
        {
            Account account = CallerAccount();
            server.Switch(() =>
            {
                v30.types.ConferenceCall member;
                lock (account)
                {
                    member = Member(account, callId);
                    change(member);
                }
                server.ReportConferenceCall(account, member);
            });
        }

        /// <summary>
        /// Opens the room when it isn't running, with the account's phone as its admin.
        /// </summary>
        private void Open(Account account, string roomId, string phoneId)
        {
            if (string.IsNullOrEmpty(roomId))
            {
                throw new v30.exceptions.UciException("No conference room given.");
            }
            lock (account)
            {
                if (account.Conferences.ContainsKey(roomId))
                {
                    return;
                }
                account.Conferences[roomId] = new List<v30.types.ConferenceCall>();
            }
            server.EnterConferenceAsAdmin(account, roomId, phoneId);
        }

        private static List<v30.types.ConferenceCall> Room(Account account, string roomId)
        {
            lock (account)
            {
                List<v30.types.ConferenceCall> room;
                if (roomId == null || !account.Conferences.TryGetValue(roomId, out room))
                {
                    throw new v30.exceptions.UciException("No conference room " + roomId + " of " + account.Login + ".");
                }
                return room;
            }
        }

        private static v30.types.ConferenceCall Member(Account account, string callId)
        {
            lock (account)
            {
                v30.types.ConferenceCall member = account.Conferences.Values.SelectMany(room => room).FirstOrDefault(c => c.getId() == callId);
                if (member == null)
                {
                    throw new v30.exceptions.UciException("No conference call " + callId + " of " + account.Login + ".");
                }
                return member;
            }
        }
    }
}
