// Plain stand-in for Smack's org.jivesoftware.smack connection classes (ConnectionConfiguration,
// Connection, XMPPConnection, Roster, the listener interfaces, XMPPException). There is no XMPP
// server here and this stand-in speaks no XMPP: connect() only tries the configured host and port
// with a TCP socket and always throws XMPPException (unreachable, or reachable but no protocol), so
// the connection is never connected or logged in, and sending a packet fails as on a closed
// connection. Listeners and settings are held as given.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smack
{
	public class ConnectionConfiguration : java.lang.Object
	{
		public sealed class SecurityMode : java.lang.Enum
		{
			public static readonly SecurityMode enabled = new SecurityMode("enabled", 0);
			public static readonly SecurityMode disabled = new SecurityMode("disabled", 1);
			private SecurityMode(string name, int ordinal) : base(name, ordinal) { }
		}

		internal readonly string host;
		internal readonly int port;
		internal SecurityMode securityMode = SecurityMode.enabled;
		internal bool selfSignedCertificateEnabled, verifyChainEnabled, verifyRootCAEnabled, saslAuthenticationEnabled,
			notMatchingDomainCheckEnabled, expiredCertificatesCheckEnabled;

		public ConnectionConfiguration(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public void setSecurityMode(SecurityMode securityMode) => this.securityMode = securityMode;
		public void setSelfSignedCertificateEnabled(bool enabled) => selfSignedCertificateEnabled = enabled;
		public void setVerifyChainEnabled(bool enabled) => verifyChainEnabled = enabled;
		public void setVerifyRootCAEnabled(bool enabled) => verifyRootCAEnabled = enabled;
		public void setSASLAuthenticationEnabled(bool enabled) => saslAuthenticationEnabled = enabled;
		public void setNotMatchingDomainCheckEnabled(bool enabled) => notMatchingDomainCheckEnabled = enabled;
		public void setExpiredCertificatesCheckEnabled(bool enabled) => expiredCertificatesCheckEnabled = enabled;
	}

	public abstract class Connection : java.lang.Object
	{
	}

	public class XMPPConnection : Connection
	{
		private const int ConnectTimeoutMillis = 5000;
		private readonly ConnectionConfiguration config;
		private readonly Roster roster = new Roster();
		private readonly List<ConnectionListener> connectionListeners = new List<ConnectionListener>();
		private readonly Dictionary<PacketListener, PacketFilter> packetListeners = new Dictionary<PacketListener, PacketFilter>();

		public XMPPConnection(ConnectionConfiguration config) { this.config = config; }

		public void connect()
		{
			string address = config.host + ":" + config.port;
			using (var socket = new TcpClient())
			{
				try
				{
					if (!socket.ConnectAsync(config.host, config.port).Wait(ConnectTimeoutMillis))
						throw new XMPPException("Could not connect to " + address + ": timed out.");
				}
				catch (Exception e) when (!(e is XMPPException))
				{
					Exception cause = e is AggregateException a ? a.InnerException : e;
					throw new XMPPException("Could not connect to " + address + ": " + cause.Message, cause);
				}
			}
			throw new XMPPException(address + " is reachable, but there is no XMPP protocol in this stand-in; not connected.");
		}

		/// <summary>connect() never succeeds here, so the connection is never connected or authenticated.</summary>
		public bool isConnected() => false;
		public bool isAuthenticated() => false;
		public string getServiceName() => config.host;
		public Roster getRoster() => roster;

		public void login(string username, string password, string resource) => throw NotConnected();

		public void sendPacket(Packet packet) => throw NotConnected();

		/// <summary>Nothing was opened, so there is nothing to close.</summary>
		public void disconnect() { }

		public void addConnectionListener(ConnectionListener listener) => ListenerList.Add(connectionListeners, listener);
		public void removeConnectionListener(ConnectionListener listener) => ListenerList.Remove(connectionListeners, listener);

		public void addPacketListener(PacketListener listener, PacketFilter filter)
		{
			lock (packetListeners)
				packetListeners[listener] = filter;
		}

		public void removePacketListener(PacketListener listener)
		{
			lock (packetListeners)
				packetListeners.Remove(listener);
		}

		internal static java.lang.IllegalStateException NotConnected() => new java.lang.IllegalStateException("Not connected to server.");
	}

	internal static class ListenerList
	{
		internal static void Add<T>(List<T> list, T listener)
		{
			lock (list)
				if (!list.Contains(listener))
					list.Add(listener);
		}

		internal static void Remove<T>(List<T> list, T listener)
		{
			lock (list)
				list.Remove(listener);
		}
	}

	/// <summary>The contact list and presences come from the server after login; none are received
	/// here, so it holds none.</summary>
	public class Roster : java.lang.Object
	{
		public java.util.Collection getEntries() => new java.util.ArrayList();
		public java.util.Iterator getPresences(string user) => new java.util.ArrayList().iterator();
	}

	public class RosterEntry : java.lang.Object
	{
		private readonly string user;
		private readonly string name;

		internal RosterEntry(string user, string name)
		{
			this.user = user;
			this.name = name;
		}

		public string getUser() => user;
		public string getName() => name;
	}

	public interface ConnectionListener
	{
		void connectionClosed();
		void connectionClosedOnError(java.lang.Exception e);
		void reconnectingIn(int seconds);
		void reconnectionSuccessful();
		void reconnectionFailed(java.lang.Exception e);
	}

	public interface PacketListener
	{
		void processPacket(Packet packet);
	}

	[Serializable]
	public class XMPPException : java.lang.Exception
	{
		public XMPPException(string message) : base(message) { }
		public XMPPException(string message, Exception cause) : base(message, cause) { }
	}
}
