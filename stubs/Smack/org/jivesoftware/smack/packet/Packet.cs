// Stand-in for Smack's org.jivesoftware.smack.packet classes: Packet, Message, Presence, IQ and
// XMPPError. Each packet writes itself as an XMPP stanza (toXML) and is read back from one
// (Packet.Parse, used by the connection's reader); a received packet keeps its stanza so the
// smackx parts can read their extensions. Message properties are written as Smack's properties
// extension, string values only. Each packet gets a process-unique id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace org.jivesoftware.smack.packet
{
	public abstract class Packet : java.lang.Object
	{
		private static readonly string idPrefix = Guid.NewGuid().ToString("N").Substring(0, 5) + "-";
		private static long idCounter;
		internal const string PropertiesNamespace = "http://www.jivesoftware.com/xmlns/xmpp/properties";

		private string packetID = idPrefix + Interlocked.Increment(ref idCounter);
		private string to;
		private string from;
		private XMPPError error;
		/// <summary>Extension elements written inside the stanza.</summary>
		internal readonly List<XElement> extensions = new List<XElement>();
		/// <summary>The stanza a received packet was read from; null for packets built here.</summary>
		internal XElement element;

		public string getPacketID() => packetID;
		public void setPacketID(string packetID) => this.packetID = packetID;
		public string getTo() => to;
		public void setTo(string to) => this.to = to;
		public string getFrom() => from;
		public void setFrom(string from) => this.from = from;
		public XMPPError getError() => error;
		public void setError(XMPPError error) => this.error = error;

		public abstract string toXML();

		/// <summary>The first extension of the received stanza with this name and namespace.</summary>
		internal XElement Extension(string name, string ns) => element?.Element(XName.Get(name, ns));

		/// <summary>The stanza's start tag with id, to and from, and the given type when there is one.</summary>
		protected StringBuilder StartTag(string name, string type)
		{
			var xml = new StringBuilder("<").Append(name);
			Attribute(xml, "id", packetID);
			Attribute(xml, "to", to);
			Attribute(xml, "from", from);
			Attribute(xml, "type", type);
			return xml.Append('>');
		}

		/// <summary>Closes the stanza after its extensions and error.</summary>
		protected string EndTag(StringBuilder xml, string name)
		{
			foreach (XElement extension in extensions)
				xml.Append(extension.ToString(SaveOptions.DisableFormatting));
			if (error != null)
				xml.Append(error.toXML());
			return xml.Append("</").Append(name).Append('>').ToString();
		}

		internal static void Attribute(StringBuilder xml, string name, string value)
		{
			if (value != null)
				xml.Append(' ').Append(name).Append("='").Append(SecurityElement.Escape(value)).Append('\'');
		}

		internal static string Text(string name, string value) =>
			value == null ? "" : "<" + name + ">" + SecurityElement.Escape(value) + "</" + name + ">";

		/// <summary>Reads a received stanza: message, presence or IQ (an IQ by the provider
		/// registered for its child element, if any); null for anything else.</summary>
		internal static Packet Parse(XElement stanza)
		{
			Packet packet;
			string type = (string)stanza.Attribute("type");
			switch (stanza.Name.LocalName)
			{
				case "message":
					packet = Message.Read(stanza, type);
					break;
				case "presence":
					packet = Presence.Read(stanza, type);
					break;
				case "iq":
					packet = IQ.Read(stanza, type);
					break;
				default:
					return null;
			}
			packet.element = stanza;
			packet.packetID = (string)stanza.Attribute("id");
			packet.to = (string)stanza.Attribute("to");
			packet.from = (string)stanza.Attribute("from");
			XElement error = stanza.Elements().FirstOrDefault(e => e.Name.LocalName == "error");
			if (error != null)
				packet.error = XMPPError.Read(error);
			return packet;
		}
	}

	public class Message : Packet
	{
		public sealed class Type : java.lang.Enum
		{
			public static readonly Type normal = new Type("normal", 0);
			public static readonly Type chat = new Type("chat", 1);
			public static readonly Type groupchat = new Type("groupchat", 2);
			public static readonly Type headline = new Type("headline", 3);
			public static readonly Type error = new Type("error", 4);
			private Type(string name, int ordinal) : base(name, ordinal) { }
			internal static Type Of(string name) => new[] { chat, groupchat, headline, error }.FirstOrDefault(t => t.name() == name) ?? normal;
		}

		private readonly Type type;
		private string body;
		private readonly java.util.HashMap properties = new java.util.HashMap();

		public Message(string to, Type type)
		{
			setTo(to);
			this.type = type;
		}

		public Type getType() => type;
		public string getBody() => body;
		public void setBody(string body) => this.body = body;
		public object getProperty(string name) => properties.get(name);
		public void setProperty(string name, object value) => properties.put(name, value);
		public java.util.Collection getPropertyNames() => new java.util.ArrayList(properties.keySet());

		public override string toXML()
		{
			StringBuilder xml = StartTag("message", type == Type.normal ? null : type.name()).Append(Text("body", body));
			if (properties.size() > 0)
			{
				xml.Append("<properties xmlns='").Append(PropertiesNamespace).Append("'>");
				for (java.util.Iterator i = properties.keySet().iterator(); i.hasNext(); )
				{
					string name = (string)i.next();
					// Each value is written through ToString as type 'string', so Read gives every
					// property back as a string; Smack's properties extension also keeps integer,
					// long, float, double, boolean and serialized-object values with their types.
					xml.Append("<property>").Append(Text("name", name))
						.Append("<value type='string'>").Append(SecurityElement.Escape(properties.get(name).ToString())).Append("</value></property>");
				}
				xml.Append("</properties>");
			}
			return EndTag(xml, "message");
		}

		internal static Message Read(XElement stanza, string type)
		{
			var message = new Message(null, Type.Of(type));
			message.body = (string)stanza.Elements().FirstOrDefault(e => e.Name.LocalName == "body");
			XNamespace ns = PropertiesNamespace;
			foreach (XElement property in stanza.Elements(ns + "properties").Elements(ns + "property"))
				message.setProperty((string)property.Element(ns + "name"), (string)property.Element(ns + "value"));
			return message;
		}
	}

	public class Presence : Packet
	{
		public sealed class Type : java.lang.Enum
		{
			public static readonly Type available = new Type("available", 0);
			public static readonly Type unavailable = new Type("unavailable", 1);
			public static readonly Type subscribe = new Type("subscribe", 2);
			public static readonly Type subscribed = new Type("subscribed", 3);
			public static readonly Type unsubscribe = new Type("unsubscribe", 4);
			public static readonly Type unsubscribed = new Type("unsubscribed", 5);
			public static readonly Type error = new Type("error", 6);
			private Type(string name, int ordinal) : base(name, ordinal) { }
			internal static Type Of(string name) => new[] { unavailable, subscribe, subscribed, unsubscribe, unsubscribed, error }.FirstOrDefault(t => t.name() == name) ?? available;
		}

		public sealed class Mode : java.lang.Enum
		{
			public static readonly Mode chat = new Mode("chat", 0);
			public static readonly Mode available = new Mode("available", 1);
			public static readonly Mode away = new Mode("away", 2);
			public static readonly Mode xa = new Mode("xa", 3);
			public static readonly Mode dnd = new Mode("dnd", 4);
			private Mode(string name, int ordinal) : base(name, ordinal) { }
			internal static Mode Of(string name) => new[] { chat, away, xa, dnd }.FirstOrDefault(m => m.name() == name) ?? available;
		}

		private readonly Type type;
		private string status;
		/// <summary>
		/// Mode starts as available in this stub, so getMode never returns null; in Smack a
		/// presence with no show element has a null mode.
		/// </summary>
		private Mode mode = Mode.available;
		private int priority;

		public Presence(Type type) { this.type = type; }

		public Type getType() => type;
		public bool isAvailable() => type == Type.available;
		public string getStatus() => status;
		public void setStatus(string status) => this.status = status;
		public Mode getMode() => mode;
		public void setMode(Mode mode) => this.mode = mode;
		/// <summary>
		/// Any value is stored in this stub; Smack's setPriority throws IllegalArgumentException
		/// for a priority outside -128 to 128.
		/// </summary>
		public void setPriority(int priority) => this.priority = priority;

		public override string toXML()
		{
			StringBuilder xml = StartTag("presence", type == Type.available ? null : type.name());
			if (mode != Mode.available)
				xml.Append(Text("show", mode.name()));
			xml.Append(Text("status", status));
			if (priority != 0)
				xml.Append(Text("priority", priority.ToString()));
			return EndTag(xml, "presence");
		}

		internal static Presence Read(XElement stanza, string type)
		{
			var presence = new Presence(Type.Of(type));
			presence.mode = Mode.Of((string)stanza.Elements().FirstOrDefault(e => e.Name.LocalName == "show"));
			presence.status = (string)stanza.Elements().FirstOrDefault(e => e.Name.LocalName == "status");
			int.TryParse((string)stanza.Elements().FirstOrDefault(e => e.Name.LocalName == "priority"), out presence.priority);
			return presence;
		}
	}

	/// <summary>An info/query packet; its child element comes from the subclass.</summary>
	public abstract class IQ : Packet
	{
		public sealed class Type : java.lang.Enum
		{
			public static readonly Type GET = new Type("get", 0);
			public static readonly Type SET = new Type("set", 1);
			public static readonly Type RESULT = new Type("result", 2);
			public static readonly Type ERROR = new Type("error", 3);
			private readonly string wire;
			private Type(string wire, int ordinal) : base(wire.ToUpperInvariant(), ordinal) { this.wire = wire; }
			internal string Wire => wire;
			internal static Type Of(string wire) => new[] { GET, SET, RESULT, ERROR }.FirstOrDefault(t => t.wire == wire);
		}

		private Type type = Type.GET;

		public Type getType() => type;
		public void setType(Type type) => this.type = type ?? Type.GET;

		public abstract string getChildElementXML();

		public override string toXML() => EndTag(StartTag("iq", type.Wire).Append(getChildElementXML()), "iq");

		/// <summary>An IQ for this IQ get or set, to its sender: a result, or the given error.</summary>
		internal IQ Reply(XMPPError error)
		{
			var reply = new RawIQ(null);
			reply.setError(error);
			reply.setType(error == null ? Type.RESULT : Type.ERROR);
			reply.setPacketID(getPacketID());
			reply.setTo(getFrom());
			return reply;
		}

		internal static IQ Read(XElement stanza, string type)
		{
			XElement child = stanza.Elements().FirstOrDefault(e => e.Name.LocalName != "error");
			IQ iq = null;
			provider.IQProvider iqProvider = child == null ? null : provider.ProviderManager.getInstance().getIQProvider(child.Name.LocalName, child.Name.NamespaceName);
			if (iqProvider != null)
			{
				var parser = new org.xmlpull.mxp1.MXParser();
				parser.setInput(new TextReader(child.ToString(SaveOptions.DisableFormatting)));
				parser.next();
				iq = iqProvider.parseIQ(parser);
			}
			iq = iq ?? new RawIQ(child?.ToString(SaveOptions.DisableFormatting));
			iq.setType(Type.Of(type));
			return iq;
		}

		/// <summary>Lets the provider's pull parser read the child element's text.</summary>
		private sealed class TextReader : java.io.Reader
		{
			private readonly string text;
			private int position;

			internal TextReader(string text) { this.text = text; }

			public override int read(char[] cbuf, int off, int len)
			{
				if (position >= text.Length)
					return -1;
				int n = Math.Min(len, text.Length - position);
				text.CopyTo(position, cbuf, off, n);
				position += n;
				return n;
			}
		}
	}

	/// <summary>An IQ whose child element is given as XML text (or none).</summary>
	internal sealed class RawIQ : IQ
	{
		private readonly string childElementXML;

		internal RawIQ(string childElementXML) { this.childElementXML = childElementXML; }

		public override string getChildElementXML() => childElementXML ?? "";
	}

	public class XMPPError : java.lang.Object
	{
		/// <summary>The legacy error codes of the stanza error conditions (XEP-0086).</summary>
		private static readonly Dictionary<string, int> codes = new Dictionary<string, int>
		{
			{ "bad-request", 400 }, { "not-authorized", 401 }, { "forbidden", 403 }, { "item-not-found", 404 },
			{ "recipient-unavailable", 404 }, { "remote-server-not-found", 404 }, { "not-allowed", 405 },
			{ "not-acceptable", 406 }, { "registration-required", 407 }, { "conflict", 409 },
			{ "internal-server-error", 500 }, { "feature-not-implemented", 501 }, { "service-unavailable", 503 },
			{ "remote-server-timeout", 504 },
		};

		private readonly int code;
		private readonly string condition;
		private readonly string message;

		/// <summary>
		/// This stub fills in the condition from the code, taking the first match, so 404 gives
		/// item-not-found and an unlisted code gives null; Smack's code-only constructor leaves the
		/// condition null.
		/// </summary>
		public XMPPError(int code) : this(code, codes.FirstOrDefault(c => c.Value == code).Key, null) { }

		internal XMPPError(int code, string condition, string message)
		{
			this.code = code;
			this.condition = condition;
			this.message = message;
		}

		public int getCode() => code;
		public string getCondition() => condition;
		public string getMessage() => message;

		public override string toString() => (condition ?? "error") + "(" + code + ")" + (message == null ? "" : " " + message);

		internal string toXML()
		{
			var xml = new StringBuilder("<error code='").Append(code).Append("' type='").Append(code == 403 || code == 501 ? "cancel" : "modify").Append("'>");
			if (condition != null)
				xml.Append('<').Append(condition).Append(" xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'/>");
			return xml.Append("</error>").ToString();
		}

		internal static XMPPError Read(XElement error)
		{
			XElement condition = error.Elements().FirstOrDefault(e => e.Name.LocalName != "text");
			int code;
			if (!int.TryParse((string)error.Attribute("code"), out code) && condition != null)
				codes.TryGetValue(condition.Name.LocalName, out code);
			return new XMPPError(code, condition?.Name.LocalName, (string)error.Elements().FirstOrDefault(e => e.Name.LocalName == "text"));
		}
	}
}
