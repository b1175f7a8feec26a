// Plain stand-in for Smack's org.jivesoftware.smackx.muc (MultiUserChat and its listener
// interfaces). A room object holds its connection, room address and listeners as given. Every room
// operation is an exchange with the server, which this stand-in never reaches (see
// XMPPConnection), so each fails as on a closed connection.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smackx.muc
{
	public class MultiUserChat : java.lang.Object
	{
		private static readonly ConditionalWeakTable<XMPPConnection, List<InvitationListener>> invitationListeners =
			new ConditionalWeakTable<XMPPConnection, List<InvitationListener>>();

		private readonly XMPPConnection connection;
		private readonly string room;
		private readonly List<InvitationRejectionListener> invitationRejectionListeners = new List<InvitationRejectionListener>();
		private readonly List<PacketListener> messageListeners = new List<PacketListener>();
		private readonly List<ParticipantStatusListener> participantStatusListeners = new List<ParticipantStatusListener>();

		public MultiUserChat(XMPPConnection connection, string room)
		{
			this.connection = connection;
			this.room = room;
		}

		public static void addInvitationListener(XMPPConnection connection, InvitationListener listener) =>
			ListenerList.Add(invitationListeners.GetOrCreateValue(connection), listener);
		public static void removeInvitationListener(XMPPConnection connection, InvitationListener listener) =>
			ListenerList.Remove(invitationListeners.GetOrCreateValue(connection), listener);

		public void addInvitationRejectionListener(InvitationRejectionListener listener) => ListenerList.Add(invitationRejectionListeners, listener);
		public void removeInvitationRejectionListener(InvitationRejectionListener listener) => ListenerList.Remove(invitationRejectionListeners, listener);
		public void addMessageListener(PacketListener listener) => ListenerList.Add(messageListeners, listener);
		public void removeMessageListener(PacketListener listener) => ListenerList.Remove(messageListeners, listener);
		public void addParticipantStatusListener(ParticipantStatusListener listener) => ListenerList.Add(participantStatusListeners, listener);
		public void removeParticipantStatusListener(ParticipantStatusListener listener) => ListenerList.Remove(participantStatusListeners, listener);

		public void create(string nickname) => throw XMPPConnection.NotConnected();
		public void sendConfigurationForm(Form form) => throw XMPPConnection.NotConnected();
		public void join(string nickname, string password) => throw XMPPConnection.NotConnected();
		public void invite(string user, string reason) => throw XMPPConnection.NotConnected();
		public void leave() => throw XMPPConnection.NotConnected();
		public void destroy(string reason, string alternateJID) => throw XMPPConnection.NotConnected();

		public void sendMessage(string text)
		{
			var message = new Message(room, Message.Type.groupchat);
			message.setBody(text);
			connection.sendPacket(message);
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
