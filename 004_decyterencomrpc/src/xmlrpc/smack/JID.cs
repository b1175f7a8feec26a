/*
 * Holds an XMPP address split into user, server and resource, and serves as an RPC transport
 * token. The constructor parses a full address string with Smack's StringUtils and rejects an
 * empty server. fetchFromConnection reads the logged-in user's address, and createJidForTarget
 * builds an address for another user on that same server. toString and getIdentifierString both
 * produce user@server/resource, leaving out an empty user or resource, while equals and hashCode
 * compare all three fields.
 */
namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public class JID : global::java.lang.Object, global::de.cyteren.com.rpc.common.RpcTransportToken
	{
		public static global::de.cyteren.com.rpc.xmlrpc.smack.JID fetchFromConnection(global::org.jivesoftware.smack.Connection xmppConnection)
		{
			// A null connection throws IllegalArgumentException. A connection whose getUser is
			// null yields null instead of a JID.
			global::org.apache.commons.lang.Validate.notNull((global::System.Object)xmppConnection, (global::System.String)"xmppConnection=null");
			global::System.String user = xmppConnection.getUser();
			if (user != null)
			{
				return new de.cyteren.com.rpc.xmlrpc.smack.JID(user);
			}

			return (global::de.cyteren.com.rpc.xmlrpc.smack.JID)null;
		}

		public virtual global::System.String getServer()
		{
			return _server;
		}

		public JID(global::System.String @string) : base()
		{
			// For "peer@host/phone" the parts are user peer, server host and resource phone. The
			// parse results are stored without any checks except the server check below.
			_user = global::org.jivesoftware.smack.util.StringUtils.parseName(@string);
			_server = global::org.jivesoftware.smack.util.StringUtils.parseServer(@string);
			_resource = global::org.jivesoftware.smack.util.StringUtils.parseResource(@string);
			// Throws IllegalArgumentException when the parsed server is null or empty.
			global::org.apache.commons.lang.Validate.notEmpty(_server, (global::System.String)"Invalid JID");
		}

		/// <summary>
		/// With own address x@host/a, a targetUsername of "peer" and a targetResource of "desk",
		/// the result is peer@host/desk. A null or empty resource gives peer@host. Returns null
		/// when the connection has no user, and rejects an empty username.
		/// </summary>
		public static global::de.cyteren.com.rpc.xmlrpc.smack.JID createJidForTarget(global::org.jivesoftware.smack.Connection xmppConnection, global::System.String targetUsername, global::System.String targetResource)
		{
			global::org.apache.commons.lang.Validate.notEmpty(targetUsername, (global::System.String)"targetUsername=empty");
			global::de.cyteren.com.rpc.xmlrpc.smack.JID jID = fetchFromConnection(xmppConnection);
			if (jID != null)
			{
				global::System.String text = new global::java.lang.StringBuilder().append(targetUsername).append("@").append(jID.getServer()).toString();
				if (!global::org.apache.commons.lang.StringUtils.isEmpty(targetResource))
				{
					text = new global::java.lang.StringBuilder().append(text).append("/").append(targetResource).toString();
				}

				return new de.cyteren.com.rpc.xmlrpc.smack.JID(text);
			}

			return (global::de.cyteren.com.rpc.xmlrpc.smack.JID)null;
		}

		public virtual global::System.String getUser()
		{
			return _user;
		}

		public virtual void setUser(global::System.String user)
		{
			global::org.apache.commons.lang.Validate.notEmpty(user, (global::System.String)"user=empty");
			_user = user;
		}

		public virtual void setServer(global::System.String server)
		{
			global::org.apache.commons.lang.Validate.notEmpty(server, (global::System.String)"server=empty");
			_server = server;
		}

		public virtual global::System.String getResource()
		{
			return _resource;
		}

		/// <summary>
		/// Unlike setUser and setServer, this setter accepts null or empty, and toString then
		/// leaves out the "/resource" part.
		/// </summary>
		public virtual void setResource(global::System.String resource)
		{
			_resource = resource;
		}

		public override global::System.String toString()
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			if (!global::org.apache.commons.lang.StringUtils.isEmpty(_user))
			{
				stringBuilder.append(_user);
				stringBuilder.append("@");
			}

			stringBuilder.append(_server);
			if (!global::org.apache.commons.lang.StringUtils.isEmpty(_resource))
			{
				stringBuilder.append("/");
				stringBuilder.append(_resource);
			}

			return stringBuilder.toString();
		}

		public override global::System.Int32 hashCode()
		{
			global::System.Int32 num = 1;
			// Fields are combined as resource, then server, then user, each step multiplying by
			// 31, and a null field adds 0. This stays consistent with equals.
			num = 31 * num + ((_resource != null) ? global::java.lang.String.instancehelper_hashCode(_resource) : 0);
			num = 31 * num + ((_server != null) ? global::java.lang.String.instancehelper_hashCode(_server) : 0);
			return 31 * num + ((_user != null) ? global::java.lang.String.instancehelper_hashCode(_user) : 0);
		}

		public override global::System.Boolean equals(global::System.Object obj)
		{
			if (this == obj)
			{
				return true;
			}

			if (obj == null)
			{
				return false;
			}

			// Requires the exact same runtime type, so an instance of a subclass never equals a
			// JID.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			de.cyteren.com.rpc.xmlrpc.smack.JID jID2 = (de.cyteren.com.rpc.xmlrpc.smack.JID)obj;
			if (_resource == null)
			{
				if (jID2._resource != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(_resource, jID2._resource))
			{
				return false;
			}

			if (_server == null)
			{
				if (jID2._server != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(_server, jID2._server))
			{
				return false;
			}

			if (_user == null)
			{
				if (jID2._user != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(_user, jID2._user))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds the same string as toString.
		/// </summary>
		public virtual global::System.String getIdentifierString()
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			if (!global::org.apache.commons.lang.StringUtils.isEmpty(_user))
			{
				stringBuilder.append(_user);
				stringBuilder.append("@");
			}

			stringBuilder.append(_server);
			if (!global::org.apache.commons.lang.StringUtils.isEmpty(_resource))
			{
				stringBuilder.append("/");
				stringBuilder.append(_resource);
			}

			return stringBuilder.toString();
		}

		private global::System.String _user;

		private global::System.String _server;

		private global::System.String _resource;
	}
}
