namespace de.cyteren.com.rpc.xmlrpc.http
{
    /// <summary>
    /// Address of an XML-RPC server over HTTP: protocol, host, port and path. A call also carries
    /// the caller's login (user and auth) and the URL of the caller's own server, where the called
    /// side sends its callbacks; getParams gives them as the call's query string, and the called
    /// side reads them back with createCallbackUrlFromRequestParameters.
    /// </summary>
    public class URL : java.lang.Object, de.cyteren.com.rpc.common.RpcTransportToken
    {
        /// <summary>
        /// The query parameter of the caller's login id (the servlet reports logins under it).
        /// </summary>
        public const string USER_PARAMETER = "de.fensavex.cyteren.user";

        public const string AUTH_PARAMETER = "de.fensavex.cyteren.auth";

        public const string CALLBACK_PARAMETER = "de.fensavex.cyteren.callback";

        /// <summary>
        /// hc: HTTPS through the HTTP client's SSL socket factory.
        /// </summary>
        public sealed class Protocol : java.lang.Enum
        {
            public static readonly Protocol http = new Protocol("http", 0);

            public static readonly Protocol https = new Protocol("https", 1);

            public static readonly Protocol hc = new Protocol("hc", 2);

            private Protocol(string name, int ordinal) : base(name, ordinal)
            {
            }

            public static Protocol[] values()
            {
                return new Protocol[] { http, https, hc };
            }
        }

        private Protocol type;

        private string host;

        private int port;

        private string path;

        private string user;

        private string auth;

        private URL callbackUrl;

        private URL()
        {
            this.type = Protocol.http;
            this.path = "/";
        }

        public URL(Protocol type, string host, java.lang.Integer port, string path)
        {
            this.type = type;
            this.host = host;
            this.port = port.intValue();
            this.path = path;
        }

        public virtual Protocol getType()
        {
            return this.type;
        }

        public virtual void setType(Protocol type)
        {
            this.type = type;
        }

        public virtual string getHost()
        {
            return this.host;
        }

        public virtual void setHost(string host)
        {
            this.host = host;
        }

        public virtual int getPort()
        {
            return this.port;
        }

        public virtual string getPath()
        {
            return this.path;
        }

        public virtual void setPath(string path)
        {
            this.path = path;
        }

        public virtual string getUser()
        {
            return this.user;
        }

        public virtual void setUser(string user)
        {
            this.user = user;
        }

        public virtual string getAuth()
        {
            return this.auth;
        }

        public virtual void setAuth(string auth)
        {
            this.auth = auth;
        }

        public virtual bool hasCallbackUrl()
        {
            return this.callbackUrl != null;
        }

        public virtual void setCallbackUrl(URL callbackUrl)
        {
            this.callbackUrl = callbackUrl;
        }

        public virtual URL clone()
        {
            return (URL)this.MemberwiseClone();
        }

        /// <summary>
        /// The query string of a call to this URL: user, auth and callback URL, those that are set.
        /// </summary>
        public virtual string getParams()
        {
            var query = new System.Text.StringBuilder();
            AppendParameter(query, USER_PARAMETER, this.user);
            AppendParameter(query, AUTH_PARAMETER, this.auth);
            AppendParameter(query, CALLBACK_PARAMETER, this.callbackUrl == null ? null : this.callbackUrl.toString());
            return query.ToString();
        }

        private static void AppendParameter(System.Text.StringBuilder query, string name, string value)
        {
            if (value != null)
            {
                query.Append(query.Length == 0 ? "" : "&").Append(name).Append('=').Append(System.Uri.EscapeDataString(value));
            }
        }

        /// <summary>
        /// The caller's callback URL from the parameters of a call (name to string[]), with the
        /// caller's user and auth; without a callback parameter its protocol, host and path are
        /// left for the caller to fill in.
        /// </summary>
        public static URL createCallbackUrlFromRequestParameters(java.util.Map parameters)
        {
            URL url = new URL();
            string callback = FirstValue(parameters, CALLBACK_PARAMETER);
            System.Uri uri;
            if (callback != null && System.Uri.TryCreate(callback, System.UriKind.Absolute, out uri))
            {
                url.type = (Protocol)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<Protocol>.Value, uri.Scheme);
                url.host = uri.Host;
                url.port = uri.Port;
                url.path = uri.AbsolutePath;
            }
            url.user = FirstValue(parameters, USER_PARAMETER);
            url.auth = FirstValue(parameters, AUTH_PARAMETER);
            return url;
        }

        private static string FirstValue(java.util.Map parameters, string name)
        {
            string[] values = (string[])parameters.get(name);
            return values == null || values.Length == 0 ? null : values[0];
        }

        public override string toString()
        {
            return this.type.name() + "://" + this.host + ":" + this.port + this.path;
        }
    }
}
