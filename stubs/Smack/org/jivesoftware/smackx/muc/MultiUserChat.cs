// Stand-in for Smack's org.jivesoftware.smackx.muc (MultiUserChat and its listener interfaces),
// multi-user chat (XEP-0045) over the connection: create and join send the occupant presence and
// wait for the room's answer (create wants a new room, status 201), the configuration form and
// destroy go to the room as owner queries, invite is a mediated invitation through the room.
// Room messages go to the message listeners, occupants coming and going to the participant status
// listeners, declined invitations to the rejection listeners; the invitations a connection
// receives go to its invitation listeners as they are read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.util;
using org.jivesoftware.smackx;

namespace org.jivesoftware.smackx.muc
{
	public class MultiUserChat : java.lang.Object
	{
		private static readonly XNamespace Muc = "http://jabber.org/protocol/muc";
		private static readonly XNamespace MucUser = "http://jabber.org/protocol/muc#user";
		private static readonly XNamespace MucOwner = "http://jabber.org/protocol/muc#owner";
		private static readonly ConditionalWeakTable<Connection, List<InvitationListener>> invitationListeners =
			new ConditionalWeakTable<Connection, List<InvitationListener>>();

		private readonly XMPPConnection connection;
		private readonly string room;
		private readonly PacketHandler handler;
		private readonly HashSet<string> occupants = new HashSet<string>();
		private readonly List<InvitationRejectionListener> invitationRejectionListeners = new List<InvitationRejectionListener>();
		private readonly List<PacketListener> messageListeners = new List<PacketListener>();
		private readonly List<ParticipantStatusListener> participantStatusListeners = new List<ParticipantStatusListener>();
		private string nickname;

		public MultiUserChat(XMPPConnection connection, string room)
		{
			this.connection = connection;
			this.room = room;
			handler = new PacketHandler(p => p.getFrom() != null && StringUtils.parseBareAddress(p.getFrom()) == room, Process);
			connection.addPacketListener(handler, handler);
		}

		public static void addInvitationListener(XMPPConnection connection, InvitationListener listener)
		{
			List<InvitationListener> listeners;
			lock (invitationListeners)
				if (!invitationListeners.TryGetValue(connection, out listeners))
				{
					invitationListeners.Add(connection, listeners = new List<InvitationListener>());
					connection.Received += packet => ReceiveInvitation(connection, listeners, packet);
				}
			ListenerList.Add(listeners, listener);
		}

		public static void removeInvitationListener(XMPPConnection connection, InvitationListener listener)
		{
			List<InvitationListener> listeners;
			lock (invitationListeners)
				if (invitationListeners.TryGetValue(connection, out listeners))
					ListenerList.Remove(listeners, listener);
		}

		public void addInvitationRejectionListener(InvitationRejectionListener listener) => ListenerList.Add(invitationRejectionListeners, listener);
		public void removeInvitationRejectionListener(InvitationRejectionListener listener) => ListenerList.Remove(invitationRejectionListeners, listener);
		public void addMessageListener(PacketListener listener) => ListenerList.Add(messageListeners, listener);
		public void removeMessageListener(PacketListener listener) => ListenerList.Remove(messageListeners, listener);
		public void addParticipantStatusListener(ParticipantStatusListener listener) => ListenerList.Add(participantStatusListeners, listener);
		public void removeParticipantStatusListener(ParticipantStatusListener listener) => ListenerList.Remove(participantStatusListeners, listener);

		/// <summary>Joins the room, which must be new (locked until its configuration is sent).</summary>
		public void create(string nickname)
		{
			Presence answer = Join(nickname, null);
			if (!answer.Extension("x", MucUser.NamespaceName).Elements(MucUser + "status").Any(s => (string)s.Attribute("code") == "201"))
			{
				leave();
				throw new XMPPException("Creation failed - the room " + room + " exists already.");
			}
		}

		public void sendConfigurationForm(Form form) => connection.Query(OwnerQuery(form.ToElement()));

		/// <summary>
		/// Smack's join rejects a null or blank nickname and, when already joined, leaves the room
		/// first; this stub does neither.
		/// </summary>
		public void join(string nickname, string password) => Join(nickname, password);

		public void invite(string user, string reason)
		{
			var message = new Message(room, Message.Type.normal);
			message.extensions.Add(new XElement(MucUser + "x",
				new XElement(MucUser + "invite", new XAttribute("to", user), new XElement(MucUser + "reason", reason ?? ""))));
			connection.sendPacket(message);
		}

		/// <summary>
		/// Smack's leave returns at once when the room was never joined. This stub sends the
		/// unavailable presence anyway, to room/nickname with whatever nickname was last set.
		/// </summary>
		public void leave()
		{
			var presence = new Presence(Presence.Type.unavailable);
			presence.setTo(room + "/" + nickname);
			connection.removePacketListener(handler);
			connection.sendPacket(presence);
		}

		public void destroy(string reason, string alternateJID)
		{
			var destroy = new XElement(MucOwner + "destroy", new XElement(MucOwner + "reason", reason ?? ""));
			if (!string.IsNullOrEmpty(alternateJID))
				destroy.Add(new XAttribute("jid", alternateJID));
			connection.removePacketListener(handler);
			connection.Query(OwnerQuery(destroy));
		}

		public void sendMessage(string text)
		{
			var message = new Message(room, Message.Type.groupchat);
			message.setBody(text);
			connection.sendPacket(message);
		}

		private Presence Join(string nickname, string password)
		{
			this.nickname = nickname;
			var presence = new Presence(Presence.Type.available);
			presence.setTo(room + "/" + nickname);
			var x = new XElement(Muc + "x");
			if (password != null)
				x.Add(new XElement(Muc + "password", password));
			presence.extensions.Add(x);
			PacketCollector collector = connection.createPacketCollector(new PacketHandler(p => p is Presence && p.getFrom() == room + "/" + nickname, null));
			Presence answer;
			try
			{
				connection.sendPacket(presence);
				// The wait is fixed at 10 seconds here, where Smack waits
				// SmackConfiguration.getPacketReplyTimeout().
				answer = (Presence)collector.nextResult(10000);
			}
			finally
			{
				collector.cancel();
			}
			if (answer == null)
				throw new XMPPException("No response from the room " + room + ".");
			if (answer.getError() != null)
				throw new XMPPException(answer.getError());
			return answer;
		}

		private IQ OwnerQuery(XElement content)
		{
			var iq = new RawIQ(new XElement(MucOwner + "query", content).ToString(SaveOptions.DisableFormatting));
			iq.setType(IQ.Type.SET);
			iq.setTo(room);
			return iq;
		}

		private void Process(Packet packet)
		{
			var presence = packet as Presence;
			if (presence != null && presence.getError() == null)
			{
				string participant = presence.getFrom();
				bool changed;
				lock (occupants)
					changed = presence.isAvailable() ? occupants.Add(participant) : occupants.Remove(participant);
				// Smack does not fire joined or left for the user's own occupant presence, but
				// this stub reports it like any other occupant's.
				if (changed)
					foreach (ParticipantStatusListener listener in Copy(participantStatusListeners))
						if (presence.isAvailable())
							listener.joined(participant);
						else
							listener.left(participant);
			}
			// Smack hands every groupchat message from the room to the message listeners,
			// including subject changes without a body; this stub passes on only groupchat
			// messages that have a body.
			var message = packet as Message;
			if (message == null)
				return;
			XElement decline = message.Extension("x", MucUser.NamespaceName)?.Element(MucUser + "decline");
			if (decline != null)
				foreach (InvitationRejectionListener listener in Copy(invitationRejectionListeners))
					listener.invitationDeclined((string)decline.Attribute("from"), (string)decline.Element(MucUser + "reason"));
			else if (message.getType() == Message.Type.groupchat && message.getBody() != null)
				foreach (PacketListener listener in Copy(messageListeners))
					listener.processPacket(message);
		}

		private static void ReceiveInvitation(Connection connection, List<InvitationListener> listeners, Packet packet)
		{
			XElement x = (packet as Message)?.Extension("x", MucUser.NamespaceName);
			XElement invite = x?.Element(MucUser + "invite");
			if (invite == null)
				return;
			foreach (InvitationListener listener in Copy(listeners))
				listener.invitationReceived(connection, packet.getFrom(), (string)invite.Attribute("from"), (string)invite.Element(MucUser + "reason"),
					(string)x.Element(MucUser + "password"), (Message)packet);
		}

		private static T[] Copy<T>(List<T> list)
		{
			lock (list)
				return list.ToArray();
		}
	}

	public interface InvitationListener
	{
		void invitationReceived(Connection connection, string room, string inviter, string reason, string password, Message message);
	}

	public interface InvitationRejectionListener
	{
		void invitationDeclined(string invitee, string reason);
	}

	/// <summary>
	/// This stub calls only joined and left; Smack also reports kicks, bans, role and affiliation
	/// changes and nickname changes through these methods.
	/// </summary>
	public interface ParticipantStatusListener
	{
		void joined(string participant);
		void left(string participant);
		void kicked(string participant, string actor, string reason);
		void banned(string participant, string actor, string reason);
		void voiceGranted(string participant);
		void voiceRevoked(string participant);
		void membershipGranted(string participant);
		void membershipRevoked(string participant);
		void moderatorGranted(string participant);
		void moderatorRevoked(string participant);
		void ownershipGranted(string participant);
		void ownershipRevoked(string participant);
		void adminGranted(string participant);
		void adminRevoked(string participant);
		void nicknameChanged(string participant, string newNickname);
	}
}
