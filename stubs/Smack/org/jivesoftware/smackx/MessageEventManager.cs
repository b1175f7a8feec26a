// Stand-in for Smack's org.jivesoftware.smackx.MessageEventManager (message events, jabber:x:event:
// a sender asks to be told when its message is offline, delivered, displayed or being answered,
// and the recipient sends those notifications, or a cancel, naming the message's id), its
// listener interfaces and smackx.Form. The manager reads the events of every message its
// connection receives and tells its listeners.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smackx
{
	public class MessageEventManager : java.lang.Object
	{
		private static readonly XNamespace Events = "jabber:x:event";
		internal readonly XMPPConnection connection;
		private readonly List<MessageEventNotificationListener> notificationListeners = new List<MessageEventNotificationListener>();
		private readonly List<MessageEventRequestListener> requestListeners = new List<MessageEventRequestListener>();

		public MessageEventManager(XMPPConnection connection)
		{
			this.connection = connection;
			var handler = new PacketHandler(p => p is Message && p.Extension("x", Events.NamespaceName) != null, Process);
			connection.addPacketListener(handler, handler);
		}

		/// <summary>Asks the recipient of the message to tell of the chosen events.</summary>
		public static void addNotificationsRequests(Message message, bool offline, bool delivered, bool displayed, bool composing)
		{
			var x = new XElement(Events + "x");
			foreach (var request in new[] { ("offline", offline), ("delivered", delivered), ("displayed", displayed), ("composing", composing) })
				if (request.Item2)
					x.Add(new XElement(Events + request.Item1));
			message.extensions.Add(x);
		}

		public void addMessageEventNotificationListener(MessageEventNotificationListener listener) => ListenerList.Add(notificationListeners, listener);
		public void removeMessageEventNotificationListener(MessageEventNotificationListener listener) => ListenerList.Remove(notificationListeners, listener);
		public void addMessageEventRequestListener(MessageEventRequestListener listener) => ListenerList.Add(requestListeners, listener);
		public void removeMessageEventRequestListener(MessageEventRequestListener listener) => ListenerList.Remove(requestListeners, listener);

		public void sendComposingNotification(string to, string packetID) => SendNotification(to, packetID, "composing");
		public void sendCancelledNotification(string to, string packetID) => SendNotification(to, packetID, null);

		private void SendNotification(string to, string packetID, string eventName)
		{
			var message = new Message(to, Message.Type.normal);
			var x = new XElement(Events + "x", new XElement(Events + "id", packetID));
			if (eventName != null)
				x.AddFirst(new XElement(Events + eventName));
			message.extensions.Add(x);
			connection.sendPacket(message);
		}

		/// <summary>An x element with an id is a notification about that message (none of the
		/// events named: cancelled); without one, it asks for notifications about this message.</summary>
		private void Process(Packet packet)
		{
			XElement x = packet.Extension("x", Events.NamespaceName);
			string id = (string)x.Element(Events + "id");
			string from = packet.getFrom();
			string[] names = x.Elements().Select(e => e.Name.LocalName).Where(n => n != "id").ToArray();
			if (id == null)
			{
				MessageEventRequestListener[] listeners;
				lock (requestListeners)
					listeners = requestListeners.ToArray();
				foreach (MessageEventRequestListener listener in listeners)
					foreach (string name in names)
						switch (name)
						{
							case "offline": listener.offlineNotificationRequested(from, packet.getPacketID(), this); break;
							case "delivered": listener.deliveredNotificationRequested(from, packet.getPacketID(), this); break;
							case "displayed": listener.displayedNotificationRequested(from, packet.getPacketID(), this); break;
							case "composing": listener.composingNotificationRequested(from, packet.getPacketID(), this); break;
						}
				return;
			}
			MessageEventNotificationListener[] notified;
			lock (notificationListeners)
				notified = notificationListeners.ToArray();
			foreach (MessageEventNotificationListener listener in notified)
			{
				if (names.Length == 0)
					listener.cancelledNotification(from, id);
				foreach (string name in names)
					switch (name)
					{
						case "offline": listener.offlineNotification(from, id); break;
						case "delivered": listener.deliveredNotification(from, id); break;
						case "displayed": listener.displayedNotification(from, id); break;
						case "composing": listener.composingNotification(from, id); break;
					}
			}
		}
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

	/// <summary>A data form (jabber:x:data); 011 sends an empty "submit" form to accept a new
	/// room's default configuration.</summary>
	public class Form : java.lang.Object
	{
		internal readonly string type;

		public Form(string type) { this.type = type; }

		internal XElement ToElement() => new XElement(XName.Get("x", "jabber:x:data"), new XAttribute("type", type));
	}
}
