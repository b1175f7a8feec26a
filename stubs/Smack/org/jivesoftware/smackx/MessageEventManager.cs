// Plain stand-in for Smack's org.jivesoftware.smackx.MessageEventManager (message event requests
// and notifications: offline, delivered, displayed, composing, cancelled), its listener interfaces
// and smackx.Form. Listeners are held as given; notifications go to the server, which this
// stand-in never reaches (see XMPPConnection), so sending one fails as on a closed connection.
using System.Collections.Generic;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smackx
{
	public class MessageEventManager : java.lang.Object
	{
		internal readonly XMPPConnection connection;
		private readonly List<MessageEventNotificationListener> notificationListeners = new List<MessageEventNotificationListener>();
		private readonly List<MessageEventRequestListener> requestListeners = new List<MessageEventRequestListener>();

		public MessageEventManager(XMPPConnection connection) { this.connection = connection; }

		/// <summary>Asks the recipient of the message to tell of the chosen events.</summary>
		public static void addNotificationsRequests(Message message, bool offline, bool delivered, bool displayed, bool composing)
		{
			if (offline) message.eventRequests.Add("offline");
			if (delivered) message.eventRequests.Add("delivered");
			if (displayed) message.eventRequests.Add("displayed");
			if (composing) message.eventRequests.Add("composing");
		}

		public void addMessageEventNotificationListener(MessageEventNotificationListener listener) => ListenerList.Add(notificationListeners, listener);
		public void removeMessageEventNotificationListener(MessageEventNotificationListener listener) => ListenerList.Remove(notificationListeners, listener);
		public void addMessageEventRequestListener(MessageEventRequestListener listener) => ListenerList.Add(requestListeners, listener);
		public void removeMessageEventRequestListener(MessageEventRequestListener listener) => ListenerList.Remove(requestListeners, listener);

		public void sendComposingNotification(string to, string packetID) => throw XMPPConnection.NotConnected();
		public void sendCancelledNotification(string to, string packetID) => throw XMPPConnection.NotConnected();
	}

	public interface MessageEventNotificationListener
	{
		void deliveredNotification(string from, string packetID);
		void displayedNotification(string from, string packetID);
		void composingNotification(string from, string packetID);
		void offlineNotification(string from, string packetID);
		void cancelledNotification(string from, string packetID);
	}

	public interface MessageEventRequestListener
	{
		void deliveredNotificationRequested(string from, string packetID, MessageEventManager messageEventManager);
		void displayedNotificationRequested(string from, string packetID, MessageEventManager messageEventManager);
		void composingNotificationRequested(string from, string packetID, MessageEventManager messageEventManager);
		void offlineNotificationRequested(string from, string packetID, MessageEventManager messageEventManager);
	}

	/// <summary>A data form; 011 sends an empty "submit" form to accept a new room's default configuration.</summary>
	public class Form : java.lang.Object
	{
		internal readonly string type;

		public Form(string type) { this.type = type; }
	}
}
