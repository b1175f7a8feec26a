// Stand-in for the request handlers of the UC ("UCP") server's UCI v30 side that a client reads
// its mailboxes and lists (call, voicemail, monitor, fax), group settings and redirect settings
// with, on the in-memory state of the caller's account (Accounts.cs); list entries are also
// deleted, moved and called back here, and their files offered for download (Files.cs). Lists are
// filtered, ordered and paged as asked; values go out and come in as copies, as they would over a
// network. The call requests are in CallRequests.cs, the conference requests in Conferences.cs;
// requests the back end does not make are not served.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ikvm.@internal;
using v30 = de.cyteren.integration.uci.java.v30;
using Date = java.util.Date;

namespace UcpServer
{
    /// <summary>
    /// Base of the handlers below: the caller's account and the list helpers they share.
    /// </summary>
    internal abstract class AccountRequests : java.lang.Object
    {
        /// <summary>
        /// The group filter of the requests: empty takes every entry, NON_GROUP the entries
        /// without a group, any other value the entries of that group.
        /// </summary>
        private const string NON_GROUP = "NON_GROUP";

        protected readonly UcpServer server;

        protected AccountRequests(UcpServer server)
        {
            this.server = server;
        }

        protected Account CallerAccount()
        {
            return ServiceRequests.LoggedIn(server).Account;
        }

        protected static string NotServed(string request)
        {
            return request + " is not served by the UCP server stand-in yet.";
        }

        /// <summary>
        /// Whether the time lies in [startDate, endDate]; an absent bound does not limit.
        /// </summary>
        protected static bool InRange(Date time, Date startDate, Date endDate)
        {
            if (startDate == null && endDate == null)
            {
                return true;
            }
            return time != null && (startDate == null || time.compareTo(startDate) >= 0) && (endDate == null || time.compareTo(endDate) <= 0);
        }

        protected static bool InGroup(string groupId, string groupFilter)
        {
            if (string.IsNullOrEmpty(groupFilter))
            {
                return true;
            }
            return groupFilter == NON_GROUP ? string.IsNullOrEmpty(groupId) : groupFilter == groupId;
        }

        /// <summary>
        /// Copies of the entries that pass, ordered by the property (an enum constant named as
        /// the entry's field) in the direction; without a property they keep their order.
        /// </summary>
        protected static List<T> Select<T>(IEnumerable<T> entries, Func<T, bool> keep, java.lang.Enum orderBy, v30.values.OrderDirection orderDirection)
        {
            List<T> selected = entries.Where(keep).Select(Copy).ToList();
            if (orderBy == null)
            {
                return selected;
            }
            string name = char.ToUpperInvariant(orderBy.name()[0]) + orderBy.name().Substring(1);
            MethodInfo getter = typeof(T).GetMethod("get" + name, Type.EmptyTypes) ?? typeof(T).GetMethod("is" + name, Type.EmptyTypes);
            Func<T, object> key = entry => getter.Invoke(entry, null);
            var comparer = Comparer<object>.Create(CompareValues);
            return (orderDirection == v30.values.OrderDirection.DESCENDING ? selected.OrderByDescending(key, comparer) : selected.OrderBy(key, comparer)).ToList();
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a is Date)
            {
                return ((Date)a).compareTo(b);
            }
            if (a is java.lang.Enum)
            {
                return ((java.lang.Enum)a).ordinal().CompareTo(((java.lang.Enum)b).ordinal());
            }
            if (a is java.lang.Boolean)
            {
                return ((java.lang.Boolean)a).booleanValue().CompareTo(((java.lang.Boolean)b).booleanValue());
            }
            if (a is string || !(a is IComparable))
            {
                return string.CompareOrdinal(a.ToString(), b.ToString());
            }
            return ((IComparable)a).CompareTo(b);
        }

        /// <summary>
        /// The requestCount entries from startOffset on; a requestCount of 0 or less takes the rest.
        /// </summary>
        protected static java.util.List Page<T>(List<T> entries, int startOffset, int requestCount)
        {
            IEnumerable<T> page = entries.Skip(Math.Max(startOffset, 0));
            return ServiceRequests.ToList(requestCount > 0 ? page.Take(requestCount) : page);
        }

        /// <summary>
        /// The entry of the id in the account's list (called under the account's lock).
        /// </summary>
        protected static T Find<T>(Account account, List<T> entries, string entryId, Func<T, string> idOf) where T : class
        {
            T entry = entries.Find(e => idOf(e) == entryId);
            if (entry == null)
            {
                throw new v30.exceptions.UciException("No entry " + entryId + " of " + account.Login + ".");
            }
            return entry;
        }

        /// <summary>
        /// The entries of the ids, refused when one of them is unknown.
        /// </summary>
        protected static List<T> FindAll<T>(Account account, List<T> entries, java.util.List entryIds, Func<T, string> idOf) where T : class
        {
            var found = new List<T>();
            for (int i = 0; entryIds != null && i < entryIds.size(); i++)
            {
                found.Add(Find(account, entries, (string)entryIds.get(i), idOf));
            }
            return found;
        }

        /// <summary>
        /// A copy of a value object, so that neither side changes what the other holds.
        /// </summary>
        internal static T Copy<T>(T value)
        {
            // MemberwiseClone copies only the value's own fields, so a field that holds another
            // object, such as a Date or a list, stays shared between the copy and the original,
            // whereas a value sent over a network arrives with every object it holds rebuilt on
            // the receiving side.
            return (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
        }
    }

    internal class VoicemailListRequests : AccountRequests, v30.messages.requests.UciVoicemailListRequests
    {
        internal VoicemailListRequests(UcpServer server) : base(server)
        {
        }

        public java.util.List getMailboxes()
        {
            Account account = CallerAccount();
            lock (account)
            {
                return ServiceRequests.ToList(account.Mailboxes.Select(Copy));
            }
        }

        public v30.types.VoicemailList getVoicemailList(Date endDate, Date startDate, string mailboxRestriction, v30.values.VoicemailListEntryFolder folder,
            v30.values.VoicemailListEntryProperties orderBy, v30.values.OrderDirection orderDirection, int startOffset, int requestCount)
        {
            Account account = CallerAccount();
            List<v30.types.VoicemailListEntry> entries;
            lock (account)
            {
                entries = Select(account.VoicemailListEntries, entry => InRange(entry.getStartTime(), startDate, endDate)
                    && (string.IsNullOrEmpty(mailboxRestriction) || mailboxRestriction == entry.getMailboxId())
                    && (folder == null || folder == entry.getFolder()), orderBy, orderDirection);
            }
            var list = new v30.types.VoicemailList();
            list.setStartBefore(endDate);
            list.setStartAfter(startDate);
            list.setMailboxRestriction(mailboxRestriction);
            list.setFolderRestriction(folder);
            list.setOrderProperty(orderBy);
            list.setOrderDirection(orderDirection);
            list.setCountOffset(startOffset);
            list.setCountLimit(requestCount);
            list.setTotalCount(entries.Count);
            list.setEntries(Page(entries, startOffset, requestCount));
            return list;
        }

        public void deleteVoicemailListEntries(java.util.List voicemailListEntryIds)
        {
            Account account = CallerAccount();
            List<v30.types.VoicemailListEntry> entries;
            lock (account)
            {
                entries = FindAll(account, account.VoicemailListEntries, voicemailListEntryIds, e => e.getId());
                account.VoicemailListEntries.RemoveAll(entries.Contains);
            }
            Changed(account, entries);
        }

        public void moveVoicemailListEntries(java.util.List voicemailListEntryIds, v30.values.VoicemailListEntryFolder folder)
        {
            Account account = CallerAccount();
            List<v30.types.VoicemailListEntry> entries;
            lock (account)
            {
                entries = FindAll(account, account.VoicemailListEntries, voicemailListEntryIds, e => e.getId());
                entries.ForEach(e => e.setFolder(folder));
            }
            Changed(account, entries);
        }

        /// <summary>
        /// Tells the account's sessions the mailboxes whose voicemail lists have changed.
        /// </summary>
        private void Changed(Account account, List<v30.types.VoicemailListEntry> entries)
        {
            foreach (string mailboxId in entries.Select(e => e.getMailboxId()).Distinct())
            {
                server.Post(account, ClassLiteral<v30.messages.events.UciVoicemailListEvents>.Value,
                    e => ((v30.messages.events.UciVoicemailListEvents)e).voicemailListChanged(mailboxId));
            }
        }

        public string getVoicemailFileUrl(string voicemailListEntryId)
        {
            Account account = CallerAccount();
            lock (account)
            {
                Find(account, account.VoicemailListEntries, voicemailListEntryId, e => e.getId());
            }
            return server.FileUrl(account, voicemailListEntryId + ".wav");
        }

        public void callMailboxWithPhone(string mailboxId, string phoneId)
        {
            Account account = CallerAccount();
            server.Switch(() => server.CallMailbox(account, Mailbox(account, mailboxId), account.Login, UcpServer.PhoneOf(account, phoneId)));
        }

        /// <summary>
        /// The call to the mailbox comes from the number, on no phone of the account.
        /// </summary>
        public void callMailboxWithNumber(string mailboxId, string originatingNumber)
        {
            Account account = CallerAccount();
            server.Switch(() => server.CallMailbox(account, Mailbox(account, mailboxId), originatingNumber, ""));
        }

        /// <summary>
        /// The call to the mailbox of the voicemail, where it is played.
        /// </summary>
        public void callVoicemailWithPhone(string voicemailListEntryId, string phoneId)
        {
            callMailboxWithPhone(MailboxOf(voicemailListEntryId), phoneId);
        }

        public void callVoicemailWithNumber(string voicemailListEntryId, string originatingNumber)
        {
            callMailboxWithNumber(MailboxOf(voicemailListEntryId), originatingNumber);
        }

        private string MailboxOf(string voicemailListEntryId)
        {
            Account account = CallerAccount();
            lock (account)
            {
                return Find(account, account.VoicemailListEntries, voicemailListEntryId, e => e.getId()).getMailboxId();
            }
        }

        private static v30.types.Mailbox Mailbox(Account account, string mailboxId)
        {
            lock (account)
            {
                return Find(account, account.Mailboxes, mailboxId, m => m.getId());
            }
        }
    }

    internal class MonitorListRequests : AccountRequests, v30.messages.requests.UciMonitorListRequests
    {
        internal MonitorListRequests(UcpServer server) : base(server)
        {
        }

        public v30.types.MonitorList getMonitorList(Date endDate, Date startDate, v30.values.MonitorListEntryProperties orderBy, v30.values.OrderDirection orderDirection,
            int startOffset, int requestCount)
        {
            Account account = CallerAccount();
            List<v30.types.MonitorListEntry> entries;
            lock (account)
            {
                entries = Select(account.MonitorListEntries, entry => InRange(entry.getMonitortimestart(), startDate, endDate), orderBy, orderDirection);
            }
            var list = new v30.types.MonitorList();
            list.setStartBefore(endDate);
            list.setStartAfter(startDate);
            list.setOrderProperty(orderBy);
            list.setOrderDirection(orderDirection);
            list.setCountOffset(startOffset);
            list.setCountLimit(requestCount);
            list.setTotalCount(entries.Count);
            list.setEntries(Page(entries, startOffset, requestCount));
            return list;
        }

        public void deleteMonitorListEntries(java.util.List monitorListEntryIds)
        {
            Account account = CallerAccount();
            lock (account)
            {
                account.MonitorListEntries.RemoveAll(FindAll(account, account.MonitorListEntries, monitorListEntryIds, e => e.getId()).Contains);
            }
        }

        public string getMonitorFileUrl(string monitorListEntryId)
        {
            Account account = CallerAccount();
            string file;
            lock (account)
            {
                file = Find(account, account.MonitorListEntries, monitorListEntryId, e => e.getId()).getFile();
            }
            return server.FileUrl(account, file);
        }
    }

    internal class FaxListRequests : AccountRequests, v30.messages.requests.UciFaxListRequests
    {
        internal FaxListRequests(UcpServer server) : base(server)
        {
        }

        public java.util.List getFaxList(Date endDate, Date startDate, v30.values.FaxListEntryFolder folder, string groupRestriction,
            v30.values.FaxListEntryProperties orderBy, v30.values.OrderDirection orderDirection, int startOffset, int requestCount)
        {
            Account account = CallerAccount();
            lock (account)
            {
                return Page(Select(account.FaxListEntries, entry => InRange(entry.getReceptionTime(), startDate, endDate)
                    && (folder == null || folder == entry.getFolder()) && InGroup(entry.getGroupId(), groupRestriction), orderBy, orderDirection),
                    startOffset, requestCount);
            }
        }

        public void deleteFaxListEntries(java.util.List faxListEntryIds)
        {
            Account account = CallerAccount();
            lock (account)
            {
                account.FaxListEntries.RemoveAll(FindAll(account, account.FaxListEntries, faxListEntryIds, e => e.getId()).Contains);
            }
        }

        public void moveFaxListEntries(java.util.List faxListEntryIds, v30.values.FaxListEntryFolder folder)
        {
            Account account = CallerAccount();
            lock (account)
            {
                FindAll(account, account.FaxListEntries, faxListEntryIds, e => e.getId()).ForEach(e => e.setFolder(folder));
            }
        }

        public string getFaxFileUrl(string faxListEntryId)
        {
            Account account = CallerAccount();
            lock (account)
            {
                Find(account, account.FaxListEntries, faxListEntryId, e => e.getId());
            }
            return server.FileUrl(account, faxListEntryId + ".pdf");
        }
    }

    internal class CallListRequests : AccountRequests, v30.messages.requests.UciCallListRequests
    {
        internal CallListRequests(UcpServer server) : base(server)
        {
        }

        /// <summary>
        /// The call list entries started in [startDate, endDate]; a direction or result of BOTH
        /// (or none) takes every entry.
        /// </summary>
        public v30.types.CallList getCallList(Date endDate, Date startDate, v30.values.CallListEntryDirection direction, v30.values.CallListEntryResult result,
            string groupId, v30.values.CallListEntryProperties orderBy, v30.values.OrderDirection orderDirection, int startOffset, int requestCount)
        {
            Account account = CallerAccount();
            var list = new v30.types.CallList();
            lock (account)
            {
                list.setEntries(Page(Select(account.CallListEntries, entry => InRange(entry.getStartTime(), startDate, endDate)
                    && (direction == null || direction == v30.values.CallListEntryDirection.BOTH || direction == entry.getDirection())
                    && (result == null || result == v30.values.CallListEntryResult.BOTH || result == entry.getResult())
                    && InGroup(entry.getGroupId(), groupId), orderBy, orderDirection), startOffset, requestCount));
            }
            return list;
        }

        /// <summary>
        /// Calls back the other side of the entry: the number called of an outbound entry, the
        /// caller of an inbound one.
        /// </summary>
        public string placeCallbackCallWithPhone(string callListEntryId, string phoneId, string callId)
        {
            Account account = CallerAccount();
            string number;
            lock (account)
            {
                v30.types.CallListEntry entry = Entry(account, callListEntryId);
                number = entry.getDirection() == v30.values.CallListEntryDirection.OUTBOUND ? entry.getCalledNumber() : entry.getCallerNumber();
            }
            return server.Switch(() => server.Place(account, number, phoneId, callId));
        }

        public void deleteCallListEntry(string callListEntryId)
        {
            Account account = CallerAccount();
            lock (account)
            {
                account.CallListEntries.Remove(Entry(account, callListEntryId));
            }
        }

        /// <summary>
        /// Deletes every entry named, or none when one of them is unknown.
        /// </summary>
        public void deleteCallListEntries(java.util.List callListEntryIds)
        {
            Account account = CallerAccount();
            lock (account)
            {
                var entries = new List<v30.types.CallListEntry>();
                for (int i = 0; i < callListEntryIds.size(); i++)
                {
                    entries.Add(Entry(account, (string)callListEntryIds.get(i)));
                }
                account.CallListEntries.RemoveAll(entries.Contains);
            }
        }

        private static v30.types.CallListEntry Entry(Account account, string callListEntryId)
        {
            v30.types.CallListEntry entry = account.CallListEntries.Find(e => e.getId() == callListEntryId);
            if (entry == null)
            {
                throw new v30.exceptions.UciException("No call list entry " + callListEntryId + " of " + account.Login + ".");
            }
            return entry;
        }
    }

    internal class GroupRequests : AccountRequests, v30.messages.requests.UciGroupRequests
    {
        internal GroupRequests(UcpServer server) : base(server)
        {
        }

        public java.util.List getGroupSettings()
        {
            Account account = CallerAccount();
            lock (account)
            {
                return ServiceRequests.ToList(account.GroupSettings.Select(Copy));
            }
        }
    }

    internal class RedirectRequests : AccountRequests, v30.messages.requests.UciRedirectRequests
    {
        internal RedirectRequests(UcpServer server) : base(server)
        {
        }

        /// <summary>
        /// The redirect settings of the type (none: every type) in the group filter, ordered.
        /// </summary>
        public java.util.List getRedirectSettings(v30.values.RedirectSettingType type, string groupId, v30.values.RedirectSettingProperties orderBy, v30.values.OrderDirection orderDirection)
        {
            Account account = CallerAccount();
            lock (account)
            {
                return ServiceRequests.ToList(Select(account.RedirectSettings, setting => (type == null || type == setting.getType()) && InGroup(setting.getGroupId(), groupId),
                    orderBy, orderDirection));
            }
        }

        public void setRedirectSettings(java.util.List redirectSettings)
        {
            var settings = new List<v30.types.RedirectSetting>();
            for (int i = 0; i < redirectSettings.size(); i++)
            {
                settings.Add((v30.types.RedirectSetting)redirectSettings.get(i));
            }
            Store(settings);
        }

        public void setRedirectSetting(v30.types.RedirectSetting redirectSetting)
        {
            Store(new List<v30.types.RedirectSetting> { redirectSetting });
        }

        /// <summary>
        /// Each setting replaces the account's setting of its type, group and called number, or
        /// is added; the account's sessions subscribed to the redirect events hear of them.
        /// </summary>
        private void Store(List<v30.types.RedirectSetting> settings)
        {
            Account account = CallerAccount();
            lock (account)
            {
                foreach (v30.types.RedirectSetting setting in settings)
                {
                    int index = account.RedirectSettings.FindIndex(stored => stored.getType() == setting.getType()
                        && stored.getGroupId() == setting.getGroupId() && stored.getCalledNumber() == setting.getCalledNumber());
                    if (index < 0)
                    {
                        account.RedirectSettings.Add(Copy(setting));
                    }
                    else
                    {
                        account.RedirectSettings[index] = Copy(setting);
                    }
                }
            }
            List<v30.types.RedirectSetting> changed = settings.Select(Copy).ToList();
            server.Post(account, ClassLiteral<v30.messages.events.UciRedirectEvents>.Value,
                events => ((v30.messages.events.UciRedirectEvents)events).redirectSettingsChanged(ServiceRequests.ToList(changed)));
            server.Switch(() => server.KeysFollow(account));
        }
    }
}
