/*
 * Represents one login's credentials for the RPC layer as a URL to the remote server. The
 * constructor validates its inputs and stores an MD5 digest of the login id and password. It then
 * builds an http or https URL to the ENDPOINT path that carries the digest and the login id.
 * Equality and hash code use only the login id, so two tokens for the same login act as the same
 * key in the listener maps and the converter cache.
 */
namespace de.cyteren.integration.uci.v30.client.transport.http
{
	internal sealed class LoginUrlAuthToken : global::java.lang.Object, global::de.cyteren.com.rpc.common.authentication.RpcAuthToken
	{
		private const string ENDPOINT = "/xml-rpc";

		private readonly string loginId;

		private readonly string authHash;

		private readonly global::de.cyteren.com.rpc.xmlrpc.http.URL url;

		internal LoginUrlAuthToken(string serverHost, int serverPort, bool secure, string loginId, string password)
		{
			global::org.apache.commons.lang.Validate.notEmpty(loginId, "loginId=empty");
			global::org.apache.commons.lang.Validate.notNull((object) password, "password=null");
			global::org.apache.commons.lang.Validate.notEmpty(serverHost, "serverHost=empty");
			// Zero and negative ports are rejected after the login, password and host checks.
			if (serverPort <= 0)
			{
				string message = "serverPort must not be less or equal to zero";
				throw new global::java.lang.IllegalArgumentException(message);
			}
			this.loginId = loginId;
			// The digest input is the login id, an asterisk, then the password. For example, login
			// "a" with password "b" hashes the string "a*b". The password itself is not stored.
			authHash = global::de.cyteren.integration.uci.v30.client.utils.MD5.toMd5Digest(new global::java.lang.StringBuilder().append(loginId).append("*").append(password).toString());
			url = createServerUrl(serverHost, serverPort, secure);
			url.setAuth(authHash);
			url.setUser(loginId);
		}

		internal string getLoginId()
		{
			return loginId;
		}

		internal global::de.cyteren.com.rpc.xmlrpc.http.URL getUrl()
		{
			return url;
		}

		private global::de.cyteren.com.rpc.xmlrpc.http.URL createServerUrl(string serverHost, int serverPort, bool secure)
		{
			if (secure)
			{
				return new global::de.cyteren.com.rpc.xmlrpc.http.URL(global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.https, serverHost, global::java.lang.Integer.valueOf(serverPort), ENDPOINT);
			}
			return new global::de.cyteren.com.rpc.xmlrpc.http.URL(global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.http, serverHost, global::java.lang.Integer.valueOf(serverPort), ENDPOINT);
		}

		public override int hashCode()
		{
			int result = 1;
			// The result is 31 plus the login id's hash. Only loginId contributes, which matches
			// equals.
			result = 31 * result + (loginId != null ? global::java.lang.String.instancehelper_hashCode(loginId) : 0);
			return result;
		}

		public override bool equals(object obj)
		{
			if ((object) this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The runtime types must match exactly before the login ids are compared.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken other = (global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken) obj;
			if (loginId == null)
			{
				if (other.loginId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(loginId, (object) other.loginId))
			{
				return false;
			}
			return true;
		}
	}
}
