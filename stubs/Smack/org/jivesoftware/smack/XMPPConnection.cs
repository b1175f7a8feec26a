// Stand-in for Smack's org.jivesoftware.smack connection classes (ConnectionConfiguration,
// Connection, XMPPConnection, PacketCollector, Roster, the listener interfaces, XMPPException):
// a small XMPP client on System.Net.Sockets and System.Xml. connect() opens the stream to the
// configured host and port and starts TLS when the security mode allows it and the server offers
// STARTTLS; login() authenticates with SASL PLAIN (the only mechanism here, whatever
// setSASLAuthenticationEnabled says), binds the resource, opens the session, loads the roster and
// sends the initial presence as configured. A reader thread then reads each stanza: the roster
// takes roster pushes and presences, collectors get the packets their filter accepts, and one
// dispatch thread hands them to the packet listeners in the order they were added (the smackx
// parts that must see a packet first, such as room invitations, get it on the reader thread).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smack
{
	public class ConnectionConfiguration : java.lang.Object
	{
		/// <summary>
		/// Smack also has a required mode, which refuses a connection that cannot use TLS; this
		/// stub knows only enabled and disabled.
		/// </summary>
		public sealed class SecurityMode : java.lang.Enum
		{
			public static readonly SecurityMode enabled = new SecurityMode("enabled", 0);
			public static readonly SecurityMode disabled = new SecurityMode("disabled", 1);
			private SecurityMode(string name, int ordinal) : base(name, ordinal) { }
		}

		internal readonly string host;
		internal readonly int port;
		internal SecurityMode securityMode = SecurityMode.enabled;
		internal bool selfSignedCertificateEnabled, verifyChainEnabled = true, verifyRootCAEnabled = true, saslAuthenticationEnabled = true,
			notMatchingDomainCheckEnabled = true, expiredCertificatesCheckEnabled = true, reconnectionAllowed = true,
			rosterLoadedAtLogin = true, sendPresence = true;

		public ConnectionConfiguration(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public void setSecurityMode(SecurityMode securityMode) => this.securityMode = securityMode;
		public void setSelfSignedCertificateEnabled(bool enabled) => selfSignedCertificateEnabled = enabled;
		public void setVerifyChainEnabled(bool enabled) => verifyChainEnabled = enabled;
		/// <summary>
		/// Held only: Accept never reads verifyRootCAEnabled or expiredCertificatesCheckEnabled,
		/// which Smack's certificate checks do use.
		/// </summary>
		public void setVerifyRootCAEnabled(bool enabled) => verifyRootCAEnabled = enabled;
		public void setSASLAuthenticationEnabled(bool enabled) => saslAuthenticationEnabled = enabled;
		public void setNotMatchingDomainCheckEnabled(bool enabled) => notMatchingDomainCheckEnabled = enabled;
		public void setExpiredCertificatesCheckEnabled(bool enabled) => expiredCertificatesCheckEnabled = enabled;
		/// <summary>Held only: this client never reconnects by itself.</summary>
		public void setReconnectionAllowed(bool allowed) => reconnectionAllowed = allowed;
		public void setRosterLoadedAtLogin(bool loaded) => rosterLoadedAtLogin = loaded;
		public void setSendPresence(bool send) => sendPresence = send;

		/// <summary>A certificate passes when it is valid, or when the settings let its faults pass.</summary>
		internal bool Accept(SslPolicyErrors errors) =>
			errors == SslPolicyErrors.None
			|| ((errors & SslPolicyErrors.RemoteCertificateNameMismatch) == 0 || !notMatchingDomainCheckEnabled)
				&& ((errors & SslPolicyErrors.RemoteCertificateChainErrors) == 0 || selfSignedCertificateEnabled || !verifyChainEnabled)
				&& (errors & SslPolicyErrors.RemoteCertificateNotAvailable) == 0;
	}

	public abstract class Connection : java.lang.Object
	{
		private const int ConnectTimeoutMillis = 5000;
		/// <summary>
		/// Fixed here; Smack waits SmackConfiguration.getPacketReplyTimeout(), 5000 ms by default,
		/// and lets it be changed.
		/// </summary>
		private const int ReplyTimeoutMillis = 10000;
		private const string StreamsNamespace = "http://etherx.jabber.org/streams";
		private const string SaslNamespace = "urn:ietf:params:xml:ns:xmpp-sasl";

		internal readonly ConnectionConfiguration config;
		private readonly Roster roster;
		private readonly List<ConnectionListener> connectionListeners = new List<ConnectionListener>();
		private readonly List<KeyValuePair<PacketListener, PacketFilter>> packetListeners = new List<KeyValuePair<PacketListener, PacketFilter>>();
		private readonly List<PacketCollector> collectors = new List<PacketCollector>();
		private readonly object writeLock = new object();
		private TcpClient socket;
		private Stream stream;
		private XmlReader reader;
		private XElement features;
		private string serviceName;
		private string user;
		private volatile bool connected, authenticated, closing;
		private BlockingCollection<Packet> dispatchQueue;

		/// <summary>Raised on the reader thread for each packet, before collectors and packet listeners get it.</summary>
		internal event Action<Packet> Received;

		protected Connection(ConnectionConfiguration config)
		{
			this.config = config;
			roster = new Roster(this);
		}

		public bool isConnected() => connected;
		public bool isAuthenticated() => authenticated;
		/// <summary>The server's domain once connected (the configured host before).</summary>
		public string getServiceName() => serviceName ?? config.host;
		/// <summary>The full address bound at login; null before.</summary>
		public string getUser() => user;
		public Roster getRoster() => roster;

		public void connect()
		{
			string address = config.host + ":" + config.port;
			try
			{
				socket = new TcpClient();
				// A thread of its own, not the thread pool, which the callers may keep busy.
				Exception error = null;
				var connecting = new Thread(() =>
				{
					try
					{
						socket.Connect(config.host, config.port);
					}
					catch (Exception e)
					{
						error = e;
					}
				}) { IsBackground = true };
				connecting.Start();
				if (!connecting.Join(ConnectTimeoutMillis))
					throw new XMPPException("Could not connect to " + address + ": timed out.");
				if (error != null)
					throw error;
				stream = socket.GetStream();
				closing = false;
				OpenStream();
				if (features.Element(XName.Get("starttls", "urn:ietf:params:xml:ns:xmpp-tls")) != null
					&& config.securityMode != ConnectionConfiguration.SecurityMode.disabled)
				{
					Write("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
					if (NextElement().Name.LocalName != "proceed")
						throw new XMPPException("The server refused TLS.");
					var ssl = new SslStream(stream, false, (sender, certificate, chain, errors) => config.Accept(errors));
					ssl.AuthenticateAsClient(config.host);
					stream = ssl;
					OpenStream();
				}
				connected = true;
			}
			catch (Exception e)
			{
				Close();
				if (e is XMPPException)
					throw;
				Exception cause = e;
				if (cause is SocketException s && s.SocketErrorCode == SocketError.HostNotFound)
					cause = new java.net.UnknownHostException(config.host);
				throw new XMPPException("Could not connect to " + address + ": " + cause.Message, cause);
			}
		}

		public void login(string username, string password) => login(username, password, "Smack");

		public void login(string username, string password, string resource)
		{
			if (!connected)
				throw new java.lang.IllegalStateException("Not connected to server.");
			if (authenticated)
				throw new java.lang.IllegalStateException("Already logged in to server.");
			try
			{
				if (!features.Elements(XName.Get("mechanisms", SaslNamespace)).Elements().Any(m => m.Value == "PLAIN"))
					throw new XMPPException("The server offers no SASL PLAIN authentication.");
				string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + username + "\0" + password));
				Write("<auth xmlns='" + SaslNamespace + "' mechanism='PLAIN'>" + credentials + "</auth>");
				XElement answer = NextElement();
				if (answer.Name.LocalName != "success")
					throw new XMPPException("SASL authentication failed for " + username + ": " + answer.Elements().FirstOrDefault()?.Name.LocalName);
				OpenStream();
				XElement bound = Request("<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'>" + Packet.Text("resource", resource) + "</bind>");
				user = bound.Descendants().First(e => e.Name.LocalName == "jid").Value;
				if (features.Element(XName.Get("session", "urn:ietf:params:xml:ns:xmpp-session")) != null)
					Request("<session xmlns='urn:ietf:params:xml:ns:xmpp-session'/>");
				roster.Reset();
				if (config.rosterLoadedAtLogin)
					roster.Load(Request("<query xmlns='jabber:iq:roster'/>", IQ.Type.GET));
			}
			catch (Exception e) when (e is XmlException || e is IOException || e is InvalidOperationException)
			{
				Close();
				throw new XMPPException("The connection was lost while logging in: " + e.Message, e);
			}
			authenticated = true;
			dispatchQueue = new BlockingCollection<Packet>();
			StartThread("Smack dispatcher " + user, Dispatch);
			StartThread("Smack reader " + user, ReadStanzas);
			if (config.sendPresence)
				sendPacket(new Presence(Presence.Type.available));
		}

		public void sendPacket(Packet packet)
		{
			if (!connected)
				throw new java.lang.IllegalStateException("Not connected to server.");
			Write(packet.toXML());
		}

		/// <summary>Ends the session: unavailable presence, end of stream, socket closed; the
		/// connection listeners are told.</summary>
		public void disconnect()
		{
			if (!connected)
				return;
			try
			{
				if (authenticated)
					sendPacket(new Presence(Presence.Type.unavailable));
				Write("</stream:stream>");
			}
			catch (Exception)
			{
			}
			Close();
			ForEachConnectionListener(l => l.connectionClosed());
		}

		public void addConnectionListener(ConnectionListener listener) => ListenerList.Add(connectionListeners, listener);
		public void removeConnectionListener(ConnectionListener listener) => ListenerList.Remove(connectionListeners, listener);

		public void addPacketListener(PacketListener listener, PacketFilter filter)
		{
			lock (packetListeners)
			{
				packetListeners.RemoveAll(l => l.Key == listener);
				packetListeners.Add(new KeyValuePair<PacketListener, PacketFilter>(listener, filter));
			}
		}

		public void removePacketListener(PacketListener listener)
		{
			lock (packetListeners)
				packetListeners.RemoveAll(l => l.Key == listener);
		}

		public PacketCollector createPacketCollector(PacketFilter filter)
		{
			var collector = new PacketCollector(this, filter);
			lock (collectors)
				collectors.Add(collector);
			return collector;
		}

		internal void RemoveCollector(PacketCollector collector)
		{
			lock (collectors)
				collectors.Remove(collector);
		}

		/// <summary>Sends the packet and waits for the answer with its id: null when none comes in time.</summary>
		internal Packet SendAndWait(Packet packet)
		{
			PacketCollector collector = createPacketCollector(new PacketIDFilter(packet.getPacketID()));
			try
			{
				sendPacket(packet);
				return collector.nextResult(ReplyTimeoutMillis);
			}
			finally
			{
				collector.cancel();
			}
		}

		/// <summary>As SendAndWait, for an IQ that must be answered with a result.</summary>
		internal IQ Query(IQ iq)
		{
			var answer = (IQ)SendAndWait(iq);
			if (answer == null)
				throw new XMPPException("No response from the server.");
			if (answer.getType() == IQ.Type.ERROR)
				throw new XMPPException(answer.getError());
			return answer;
		}

		private void OpenStream()
		{
			Write("<?xml version='1.0'?><stream:stream to='" + System.Security.SecurityElement.Escape(config.host)
				+ "' xmlns='jabber:client' xmlns:stream='" + StreamsNamespace + "' version='1.0'>");
			reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, CloseInput = false });
			reader.MoveToContent();
			if (reader.LocalName != "stream" || reader.NamespaceURI != StreamsNamespace)
				throw new XMPPException("The server did not open an XMPP stream.");
			serviceName = reader.GetAttribute("from") ?? serviceName;
			features = NextElement();
			if (features.Name != XName.Get("features", StreamsNamespace))
				throw new XMPPException("The server sent no stream features: " + features.Name.LocalName);
		}

		/// <summary>The next top-level element of the stream; the end of the stream or a stream
		/// error throws.</summary>
		private XElement NextElement()
		{
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element && reader.Depth == 1)
				{
					XElement element;
					using (XmlReader subtree = reader.ReadSubtree())
						element = XElement.Load(subtree);
					if (element.Name == XName.Get("error", StreamsNamespace))
						throw new XMPPException("Stream error: " + element.Elements().FirstOrDefault()?.Name.LocalName);
					return element;
				}
				if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == 0)
					break;
			}
			throw new IOException("The server closed the stream.");
		}

		/// <summary>An IQ exchange while logging in, before the reader thread runs.</summary>
		private XElement Request(string childElementXML, IQ.Type type = null)
		{
			var iq = new RawIQ(childElementXML);
			iq.setType(type ?? IQ.Type.SET);
			Write(iq.toXML());
			XElement answer = NextElement();
			if ((string)answer.Attribute("id") != iq.getPacketID() || (string)answer.Attribute("type") != "result")
				throw new XMPPException("The server refused " + childElementXML + ": " + answer);
			return answer;
		}

		private void Write(string xml)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(xml);
			lock (writeLock)
			{
				if (stream == null)
					throw new java.lang.IllegalStateException("Not connected to server.");
				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();
			}
		}

		private void ReadStanzas()
		{
			Exception error = null;
			try
			{
				while (true)
				{
					Packet packet = Packet.Parse(NextElement());
					if (packet == null)
						continue;
					roster.Process(packet);
					Received?.Invoke(packet);
					lock (collectors)
						foreach (PacketCollector collector in collectors.Where(c => c.filter.accept(packet)))
							collector.Add(packet);
					dispatchQueue.Add(packet);
				}
			}
			catch (Exception e)
			{
				error = e;
			}
			dispatchQueue.CompleteAdding();
			if (closing)
				return;
			Close();
			var cause = new XMPPException("Connection lost: " + error.Message, error);
			ForEachConnectionListener(l => l.connectionClosedOnError(cause));
		}

		private void Dispatch()
		{
			foreach (Packet packet in dispatchQueue.GetConsumingEnumerable())
			{
				KeyValuePair<PacketListener, PacketFilter>[] listeners;
				lock (packetListeners)
					listeners = packetListeners.ToArray();
				foreach (var listener in listeners)
				{
					try
					{
						if (listener.Value == null || listener.Value.accept(packet))
							listener.Key.processPacket(packet);
					}
					catch (Exception)
					{
						// A failing listener does not keep the others from their packets.
					}
				}
			}
		}

		private void Close()
		{
			closing = true;
			connected = authenticated = false;
			lock (writeLock)
			{
				stream?.Dispose();
				stream = null;
			}
			socket?.Close();
		}

		private void ForEachConnectionListener(Action<ConnectionListener> call)
		{
			ConnectionListener[] listeners;
			lock (connectionListeners)
				listeners = connectionListeners.ToArray();
			foreach (ConnectionListener listener in listeners)
				call(listener);
		}

		private static void StartThread(string name, ThreadStart run) => new Thread(run) { Name = name, IsBackground = true }.Start();
	}

	public class XMPPConnection : Connection
	{
		public XMPPConnection(ConnectionConfiguration config) : base(config) { }
	}

	/// <summary>Queues the packets its filter accepts until they are taken or it is cancelled.</summary>
	public class PacketCollector : java.lang.Object
	{
		private readonly Connection connection;
		internal readonly PacketFilter filter;
		/// <summary>
		/// Unbounded here; Smack's collectors keep at most
		/// SmackConfiguration.getPacketCollectorSize() packets, 5000 by default, and drop the
		/// oldest.
		/// </summary>
		private readonly BlockingCollection<Packet> packets = new BlockingCollection<Packet>();

		internal PacketCollector(Connection connection, PacketFilter filter)
		{
			this.connection = connection;
			this.filter = filter;
		}

		internal void Add(Packet packet) => packets.Add(packet);

		/// <summary>The next packet, or null when none comes within the timeout.</summary>
		public Packet nextResult(long timeoutMillis)
		{
			Packet packet;
			return packets.TryTake(out packet, TimeSpan.FromMilliseconds(timeoutMillis)) ? packet : null;
		}

		public void cancel() => connection.RemoveCollector(this);
	}

	/// <summary>A packet listener with its filter, each given as a function.</summary>
	internal sealed class PacketHandler : java.lang.Object, PacketListener, PacketFilter
	{
		private readonly Func<Packet, bool> filter;
		private readonly Action<Packet> listener;

		internal PacketHandler(Func<Packet, bool> filter, Action<Packet> listener)
		{
			this.filter = filter;
			this.listener = listener;
		}

		public bool accept(Packet packet) => filter(packet);
		public void processPacket(Packet packet) => listener(packet);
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

	/// <summary>The contact list the server sends at login and pushes later, and the latest
	/// available presence of each contact's resources.</summary>
	public class Roster : java.lang.Object
	{
		public sealed class SubscriptionMode : java.lang.Enum
		{
			public static readonly SubscriptionMode accept_all = new SubscriptionMode("accept_all", 0);
			public static readonly SubscriptionMode reject_all = new SubscriptionMode("reject_all", 1);
			public static readonly SubscriptionMode manual = new SubscriptionMode("manual", 2);
			private SubscriptionMode(string name, int ordinal) : base(name, ordinal) { }
		}

		private static SubscriptionMode defaultSubscriptionMode = SubscriptionMode.accept_all;
		private readonly Connection connection;
		private SubscriptionMode subscriptionMode = defaultSubscriptionMode;
		private readonly Dictionary<string, RosterEntry> entries = new Dictionary<string, RosterEntry>();
		private readonly Dictionary<string, Dictionary<string, Presence>> presences = new Dictionary<string, Dictionary<string, Presence>>();

		internal Roster(Connection connection) { this.connection = connection; }

		/// <summary>How rosters answer subscription requests from their next login on: accept,
		/// reject, or leave them to the packet listeners (manual).</summary>
		public static void setDefaultSubscriptionMode(SubscriptionMode mode) => defaultSubscriptionMode = mode;

		public java.util.Collection getEntries()
		{
			lock (entries)
				{
				var list = new java.util.ArrayList();
				foreach (RosterEntry entry in entries.Values)
					list.add(entry);
				return list;
			}
		}

		/// <summary>The available presences of the user's resources (none when the user is offline).</summary>
		public java.util.Iterator getPresences(string user)
		{
			lock (presences)
			{
				Dictionary<string, Presence> resources;
				var list = new java.util.ArrayList();
				// Smack returns an unavailable presence when the user is offline or has sent no
				// presence; this stub returns an empty iterator then.
				if (presences.TryGetValue(util.StringUtils.parseBareAddress(user), out resources))
					foreach (Presence presence in resources.Values)
						list.add(presence);
				return list.iterator();
			}
		}

		/// <summary>At login: the default subscription mode, no presences yet.</summary>
		internal void Reset()
		{
			subscriptionMode = defaultSubscriptionMode;
			lock (presences)
				presences.Clear();
		}

		internal void Load(XElement rosterResult)
		{
			lock (entries)
				foreach (XElement item in rosterResult.Descendants(XName.Get("item", "jabber:iq:roster")))
				{
					string jid = (string)item.Attribute("jid");
					if ((string)item.Attribute("subscription") == "remove")
						entries.Remove(jid);
					else
						entries[jid] = new RosterEntry(jid, (string)item.Attribute("name"));
				}
		}

		internal void Process(Packet packet)
		{
			var iq = packet as IQ;
			if (iq != null && iq.getType() == IQ.Type.SET && iq.Extension("query", "jabber:iq:roster") != null)
			{
				Load(iq.element);
				connection.sendPacket(iq.Reply(null));
			}
			var presence = packet as Presence;
			if (presence == null || presence.getFrom() == null)
				return;
			string from = presence.getFrom();
			Presence.Type type = presence.getType();
			if (type == Presence.Type.subscribe && subscriptionMode != SubscriptionMode.manual)
			{
				var answer = new Presence(subscriptionMode == SubscriptionMode.accept_all ? Presence.Type.subscribed : Presence.Type.unsubscribed);
				answer.setTo(from);
				connection.sendPacket(answer);
			}
			if (type != Presence.Type.available && type != Presence.Type.unavailable)
				return;
			lock (presences)
			{
				string bare = util.StringUtils.parseBareAddress(from);
				Dictionary<string, Presence> resources;
				if (!presences.TryGetValue(bare, out resources))
					presences[bare] = resources = new Dictionary<string, Presence>();
				if (type == Presence.Type.available)
					resources[from] = presence;
				else
					resources.Remove(from);
			}
		}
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
		private readonly XMPPError error;

		public XMPPException(string message) : base(message) { }
		public XMPPException(string message, Exception cause) : base(message, cause) { }
		public XMPPException(XMPPError error) : base(error.toString()) { this.error = error; }

		public XMPPError getXMPPError() => error;
	}
}
