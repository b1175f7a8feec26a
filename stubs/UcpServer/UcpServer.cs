// Stand-in for the UC ("UCP") server's UCI side. It serves UCI v22 and v30 over the direct RPC
// transport under the server name cyteren.direct.uci, so only UCI clients in the same process
// reach it. Each call is authenticated from the caller's transport token: its callback server name
// "applicationName/loginId" and the MD5 digest of "loginId*password", checked against the accounts
// file. A login opens a session for that callback server; events go to the callback servers of
// the sessions subscribed to them. State lives in memory, but for the files of the lists and
// the faxes sent (Files.cs); calls are switched in Calls.cs, conferences in Conferences.cs.
// It also serves UCI over HTTP when the accounts file asks for it (HttpTransport.cs).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using ikvm.@internal;
using v22 = de.cyteren.integration.uci.java.v22;
using v30 = de.cyteren.integration.uci.java.v30;

namespace UcpServer
{
    public partial class UcpServer
    {
        public const string SERVER_NAME = "cyteren.direct.uci";

        private readonly Dictionary<string, Account> accounts;
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private DirectRpcServer server;
        private HttpTransport http;

        public UcpServer(Dictionary<string, Account> accounts)
        {
            this.accounts = accounts;
        }

        public void Start()
        {
            var registry = new RpcObjectRegistry();
            var connection = new ConnectionRequests(this);
            Register(registry, ClassLiteral<v22.ucp.messages.requests.UcpConnectionRequests>.Value, connection);
            Register(registry, ClassLiteral<v30.ucp.messages.requests.UcpConnectionRequests>.Value, connection);
            Register(registry, ClassLiteral<v22.ucp.messages.requests.UcpServiceRequests>.Value, new ServiceRequests(this,
                new string[0],
                new[] { v22.UciServices.getServiceName(ClassLiteral<v22.ucp.messages.events.UcpConnectionEvents>.Value) }));
            Register(registry, ClassLiteral<v30.ucp.messages.requests.UcpServiceRequests>.Value, new ServiceRequests(this,
                ServiceNames(ClassLiteral<v30.messages.requests.UciPhoneRequests>.Value, ClassLiteral<v30.messages.requests.UciCallRequests>.Value,
                    ClassLiteral<v30.messages.requests.UciConferenceCallRequests>.Value, ClassLiteral<v30.messages.requests.UciVoicemailListRequests>.Value,
                    ClassLiteral<v30.messages.requests.UciMonitorListRequests>.Value, ClassLiteral<v30.messages.requests.UciFaxListRequests>.Value,
                    ClassLiteral<v30.messages.requests.UciCallListRequests>.Value, ClassLiteral<v30.messages.requests.UciGroupRequests>.Value,
                    ClassLiteral<v30.messages.requests.UciRedirectRequests>.Value, ClassLiteral<v30.messages.requests.UciCcbsCallRequests>.Value,
                    ClassLiteral<v30.messages.requests.UciFunctionKeyRequests>.Value, ClassLiteral<v30.messages.requests.UciFaxRequests>.Value,
                    ClassLiteral<v30.messages.requests.UciFileDownloadRequests>.Value, ClassLiteral<v30.messages.requests.UciFileUploadRequests>.Value),
                ServiceNames(ClassLiteral<v30.ucp.messages.events.UcpConnectionEvents>.Value, ClassLiteral<v30.messages.events.UciPhoneEvents>.Value,
                    ClassLiteral<v30.messages.events.UciCallEvents>.Value, ClassLiteral<v30.messages.events.UciConferenceCallEvents>.Value,
                    ClassLiteral<v30.messages.events.UciVoicemailListEvents>.Value, ClassLiteral<v30.messages.events.UciFaxListEvents>.Value,
                    ClassLiteral<v30.messages.events.UciCdrDataEvents>.Value, ClassLiteral<v30.messages.events.UciGroupEvents>.Value,
                    ClassLiteral<v30.messages.events.UciRedirectEvents>.Value, ClassLiteral<v30.messages.events.UciCcbsCallEvents>.Value,
                    ClassLiteral<v30.messages.events.UciFunctionKeyEvents>.Value, ClassLiteral<v30.messages.events.UciFaxEvents>.Value)));
            Register(registry, ClassLiteral<v30.messages.requests.UciPhoneRequests>.Value, new PhoneRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciCallRequests>.Value, new CallRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciConferenceCallRequests>.Value, new ConferenceCallRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciVoicemailListRequests>.Value, new VoicemailListRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciMonitorListRequests>.Value, new MonitorListRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciFaxListRequests>.Value, new FaxListRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciCallListRequests>.Value, new CallListRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciGroupRequests>.Value, new GroupRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciRedirectRequests>.Value, new RedirectRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciCcbsCallRequests>.Value, new CcbsCallRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciFunctionKeyRequests>.Value, new FunctionKeyRequests(this));
            Register(registry, ClassLiteral<v30.messages.requests.UciFaxRequests>.Value, new FaxRequests(this));
            RegisterFileServices(registry);
            server = DirectRpcServer.createWithServerName(SERVER_NAME);
            server.setRegistry(registry);
            server.enableAuthentication(new LoginConverter(this));
            server.startup();
            Registry = registry;
            UccSipPhone.UccSipUserAgent.CallAnswered += OnSoftPhoneAnswered;
            http = HttpTransport.Start(this, registry, accounts.Values);
        }

        /// <summary>
        /// The UCI objects the server publishes, once it has started.
        /// </summary>
        internal RpcObjectRegistry Registry { get; private set; }

        public void Stop()
        {
            UccSipPhone.UccSipUserAgent.CallAnswered -= OnSoftPhoneAnswered;
            http?.Stop();
            server.shutdown();
        }

        /// <summary>
        /// Ends every session of the login, as when the server drops a user. Sessions subscribed
        /// to the UCP connection events are told to log in again.
        /// </summary>
        public void DropLogin(string loginId)
        {
            var dropped = new List<Session>();
            lock (sessions)
            {
                foreach (Session session in new List<Session>(sessions.Values))
                {
                    if (session.Account.Login == loginId)
                    {
                        sessions.Remove(session.CallbackServerName);
                        dropped.Add(session);
                    }
                }
            }
            foreach (Session session in dropped)
            {
                Send(session, ClassLiteral<v22.ucp.messages.events.UcpConnectionEvents>.Value, e => ((v22.ucp.messages.events.UcpConnectionEvents)e).reset());
                Send(session, ClassLiteral<v30.ucp.messages.events.UcpConnectionEvents>.Value, e => ((v30.ucp.messages.events.UcpConnectionEvents)e).reset());
            }
        }

        /// <summary>
        /// Whether some client holds a session of the login.
        /// </summary>
        public bool IsLoggedIn(string loginId)
        {
            lock (sessions)
            {
                foreach (Session session in sessions.Values)
                {
                    if (session.Account.Login == loginId)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private static string[] ServiceNames(params java.lang.Class[] serviceInterfaces)
        {
            return Array.ConvertAll(serviceInterfaces, v30.UciServices.getServiceName);
        }

        private static void Register(RpcObjectRegistry registry, java.lang.Class rpcInterface, object instance)
        {
            registry.registerRpcObject(RpcObject.createRpcObjectWithInterfaceMethods(rpcInterface, instance, null, ClassLiteral<Login>.Value));
        }

        internal static Login CurrentLogin()
        {
            return (Login)RpcAuth.getCurrentAuthToken();
        }

        /// <summary>
        /// Opens or returns the caller's session.
        /// </summary>
        internal Session OpenSession()
        {
            Login login = CurrentLogin();
            lock (sessions)
            {
                Session session;
                if (!sessions.TryGetValue(login.CallbackServerName, out session))
                {
                    session = new Session(login.CallbackServerName, accounts[login.LoginId]);
                    sessions[login.CallbackServerName] = session;
                }
                return session;
            }
        }

        /// <summary>
        /// The caller's session, or null when it is not logged in.
        /// </summary>
        internal Session FindSession()
        {
            lock (sessions)
            {
                Session session;
                sessions.TryGetValue(CurrentLogin().CallbackServerName, out session);
                return session;
            }
        }

        internal void CloseSession()
        {
            lock (sessions)
            {
                sessions.Remove(CurrentLogin().CallbackServerName);
            }
        }

        /// <summary>
        /// Sends an event to every session of the account subscribed to the events interface,
        /// but the one left out.
        /// </summary>
        internal void SendToAccount(Account account, java.lang.Class eventsInterface, Action<object> callEvent, Session except = null)
        {
            List<Session> receivers;
            lock (sessions)
            {
                receivers = new List<Session>(sessions.Values).FindAll(s => s.Account == account && s != except);
            }
            foreach (Session session in receivers)
            {
                Send(session, eventsInterface, callEvent);
            }
        }

        private static void Send(Session session, java.lang.Class eventsInterface, Action<object> callEvent)
        {
            string serviceName = eventsInterface.getName().Contains(".v22.")
                ? v22.UciServices.getServiceName(eventsInterface)
                : v30.UciServices.getServiceName(eventsInterface);
            lock (session.Subscriptions)
            {
                if (!session.Subscriptions.Contains(serviceName))
                {
                    return;
                }
            }
            try
            {
                var client = HttpTransport.CreateEventsClient(session.CallbackServerName) ?? (de.cyteren.com.rpc.client.RpcClient)XmppTransport.ClientFor(session.CallbackServerName)
                    ?? DirectRpcClient.createWithDefaultServer(session.CallbackServerName);
                callEvent(client.createRpcProxy(eventsInterface));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("UcpServer: could not send " + serviceName + " to " + session.CallbackServerName + ": " + e.Message);
            }
        }

        internal bool HasAccount(string loginId)
        {
            return accounts.ContainsKey(loginId);
        }

        internal bool CheckPassword(string loginId, string digest)
        {
            Account account;
            if (loginId == null || digest == null || !accounts.TryGetValue(loginId, out account))
            {
                return false;
            }
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(loginId + "*" + account.Password));
            var hex = new StringBuilder();
            foreach (byte b in hash)
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString() == digest;
        }
    }

    /// <summary>
    /// One logged-in client: its callback server and the event services it subscribed to.
    /// </summary>
    internal class Session
    {
        internal readonly string CallbackServerName;
        internal readonly Account Account;
        internal readonly HashSet<string> Subscriptions = new HashSet<string>();

        internal Session(string callbackServerName, Account account)
        {
            CallbackServerName = callbackServerName;
            Account = account;
        }
    }

    /// <summary>
    /// The authenticated caller of a request.
    /// </summary>
    internal class Login : java.lang.Object, RpcAuthToken
    {
        internal readonly string LoginId;
        internal readonly string CallbackServerName;
        internal readonly RpcTransportToken TransportToken;

        internal Login(string loginId, DirectTransportToken transportToken) : this(loginId, transportToken.getServerName(), transportToken)
        {
        }

        internal Login(string loginId, string callbackServerName, RpcTransportToken transportToken)
        {
            LoginId = loginId;
            CallbackServerName = callbackServerName;
            TransportToken = transportToken;
        }
    }

    /// <summary>
    /// Turns the caller's DirectTransportToken into a Login when the account and the digest
    /// match; null makes the RPC server refuse the call as not authenticated.
    /// </summary>
    internal class LoginConverter : java.lang.Object, RpcAuthTokenConverter
    {
        private readonly UcpServer server;

        internal LoginConverter(UcpServer server)
        {
            this.server = server;
        }

        public java.lang.Class getAuthType()
        {
            return ClassLiteral<Login>.Value;
        }

        public java.lang.Class getTransportType()
        {
            return ClassLiteral<DirectTransportToken>.Value;
        }

        public RpcAuthToken convert(RpcTransportToken transportToken)
        {
            var token = (DirectTransportToken)transportToken;
            string name = token.getServerName();
            int slash = name == null ? -1 : name.IndexOf('/');
            string loginId = slash < 0 ? null : name.Substring(slash + 1);
            return server.CheckPassword(loginId, token.getAuth()) ? new Login(loginId, token) : null;
        }

        public RpcTransportToken convert(RpcAuthToken authToken)
        {
            return ((Login)authToken).TransportToken;
        }
    }
}
