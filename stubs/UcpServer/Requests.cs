// Stand-in for the request handlers of the UC ("UCP") server's UCI side: the UCP connection and
// service requests of UCI v22 and v30, and the UCI v30 phone requests (phone ids, primary phone,
// SIP server addresses, soft phone registration), on the in-memory sessions and accounts of
// UcpServer. The conference, list, group and redirect requests are in ListRequests.cs, the call,
// callback-on-busy and function key requests in CallRequests.cs.
using System.Collections.Generic;
using ikvm.@internal;
using v22 = de.cyteren.integration.uci.java.v22;
using v30 = de.cyteren.integration.uci.java.v30;

namespace UcpServer
{
    internal class ConnectionRequests : java.lang.Object, v22.ucp.messages.requests.UcpConnectionRequests, v30.ucp.messages.requests.UcpConnectionRequests
    {
        private readonly UcpServer server;

        internal ConnectionRequests(UcpServer server)
        {
            this.server = server;
        }

        public bool login()
        {
            server.OpenSession();
            return true;
        }

        public void logout()
        {
            server.CloseSession();
        }

        public bool keepAlive()
        {
            return server.FindSession() != null;
        }
    }

    internal class ServiceRequests : java.lang.Object, v22.ucp.messages.requests.UcpServiceRequests, v30.ucp.messages.requests.UcpServiceRequests
    {
        private readonly UcpServer server;
        private readonly string[] requests;
        private readonly string[] events;

        internal ServiceRequests(UcpServer server, string[] requests, string[] events)
        {
            this.server = server;
            this.requests = requests;
            this.events = events;
        }

        public java.util.List getProvidedEvents()
        {
            return ToList(events);
        }

        public java.util.List getProvidedRequests()
        {
            return ToList(requests);
        }

        public bool providesEvents(string serviceName)
        {
            return System.Array.IndexOf(events, serviceName) >= 0;
        }

        public bool providesRequests(string serviceName)
        {
            return System.Array.IndexOf(requests, serviceName) >= 0;
        }

        public bool subscribeEvents(string serviceName)
        {
            Session session = LoggedIn(server);
            if (!providesEvents(serviceName))
            {
                return false;
            }
            lock (session.Subscriptions)
            {
                session.Subscriptions.Add(serviceName);
            }
            return true;
        }

        public void unsubscribeEvents(string serviceName)
        {
            Session session = LoggedIn(server);
            lock (session.Subscriptions)
            {
                session.Subscriptions.Remove(serviceName);
            }
        }

        internal static java.util.List ToList<T>(IEnumerable<T> items)
        {
            var list = new java.util.ArrayList();
            foreach (T item in items)
            {
                list.add(item);
            }
            return list;
        }

        /// <summary>
        /// The caller's session; a caller that has not logged in is refused.
        /// </summary>
        internal static Session LoggedIn(UcpServer server)
        {
            Session session = server.FindSession();
            if (session == null)
            {
                throw new v30.ucp.exceptions.UcpNotConnectedException("Not logged in at the UCP server.");
            }
            return session;
        }
    }

    internal class PhoneRequests : java.lang.Object, v30.messages.requests.UciPhoneRequests
    {
        private readonly UcpServer server;

        internal PhoneRequests(UcpServer server)
        {
            this.server = server;
        }

        public java.util.List getPhoneIds()
        {
            Account account = ServiceRequests.LoggedIn(server).Account;
            lock (account)
            {
                return ServiceRequests.ToList(account.PhoneIds);
            }
        }

        public string getPrimaryPhoneId()
        {
            Account account = ServiceRequests.LoggedIn(server).Account;
            lock (account)
            {
                return account.PrimaryPhoneId;
            }
        }

        /// <summary>
        /// Only a phone of the account can become its primary phone. Every session of the
        /// account subscribed to the phone events hears of the change.
        /// </summary>
        public void setPrimaryPhoneId(string phoneId)
        {
            Account account = ServiceRequests.LoggedIn(server).Account;
            lock (account)
            {
                if (!account.PhoneIds.Contains(phoneId))
                {
                    throw new v30.exceptions.UciIllegalAccessException("Phone " + phoneId + " is no phone of " + account.Login + ".");
                }
                account.PrimaryPhoneId = phoneId;
            }
            server.SendToAccount(account, ClassLiteral<v30.messages.events.UciPhoneEvents>.Value,
                events => ((v30.messages.events.UciPhoneEvents)events).primaryPhoneChangedEvent(phoneId));
        }

        public java.util.List getAvailableServerAddresses()
        {
            Account account = ServiceRequests.LoggedIn(server).Account;
            lock (account)
            {
                return ServiceRequests.ToList(account.SipServers);
            }
        }

        /// <summary>
        /// Hands the account's soft phone out with a password made for this registration; an
        /// account without a soft phone is refused. The account's other sessions subscribed to
        /// the phone events hear that the soft phone is now registered elsewhere.
        /// </summary>
        public v30.types.SoftPhoneConfig registerSipPhone(v30.types.SoftPhoneSetting setting)
        {
            Session session = ServiceRequests.LoggedIn(server);
            Account account = session.Account;
            var config = new v30.types.SoftPhoneConfig();
            lock (account)
            {
                if (account.SoftPhone == null)
                {
                    throw new v30.exceptions.UciIllegalAccessException(account.Login + " has no soft phone.");
                }
                config.setRealm(account.SoftPhone.getRealm());
                config.setSipUserId(account.SoftPhone.getSipUserId());
                config.setSipPort(account.SoftPhone.getSipPort());
            }
            config.setSipPassword(System.Guid.NewGuid().ToString("N"));
            var info = new v30.types.SoftPhoneRegistrationInfo();
            info.setSipUserId(config.getSipUserId());
            server.SendToAccount(account, ClassLiteral<v30.messages.events.UciPhoneEvents>.Value,
                events => ((v30.messages.events.UciPhoneEvents)events).newSoftPhoneRegisteredEvent(info), session);
            return config;
        }

        /// <summary>
        /// The line configuration of the accounts file, or null for an account without one.
        /// </summary>
        public v30.types.GlobalLineConfiguration getGlobalLineConfiguration()
        {
            return ServiceRequests.LoggedIn(server).Account.LineConfiguration;
        }
    }
}
