// Plain stand-in for Smack's org.jivesoftware.smack.packet classes: Packet, Message, Presence and
// XMPPError as data objects holding what they are given. Each packet gets a process-unique id.
using System;
using System.Collections.Generic;
using System.Threading;

namespace org.jivesoftware.smack.packet
{
	public abstract class Packet : java.lang.Object
	{
		private static readonly string idPrefix = Guid.NewGuid().ToString("N").Substring(0, 5) + "-";
		private static long idCounter;

		private readonly string packetID = idPrefix + Interlocked.Increment(ref idCounter);
		internal string to;
		private string from;
		private XMPPError error;

		public string getPacketID() => packetID;
		public string getFrom() => from;
		public void setFrom(string from) => this.from = from;
		public XMPPError getError() => error;
		public void setError(XMPPError error) => this.error = error;
	}

	public class Message : Packet
	{
		public sealed class Type : java.lang.Enum
		{
			public static readonly Type chat = new Type("chat", 0);
			public static readonly Type groupchat = new Type("groupchat", 1);
			private Type(string name, int ordinal) : base(name, ordinal) { }
		}

		internal readonly Type type;
		private string body;
		private readonly java.util.HashMap properties = new java.util.HashMap();
		/// <summary>Message events (offline, delivered, displayed, composing) the sender asks to be told of.</summary>
		internal readonly List<string> eventRequests = new List<string>();

		public Message(string to, Type type)
		{
			this.to = to;
			this.type = type;
		}

		public string getBody() => body;
		public void setBody(string body) => this.body = body;
		public object getProperty(string name) => properties.get(name);
		public void setProperty(string name, object value) => properties.put(name, value);
		public java.util.Collection getPropertyNames() => new java.util.ArrayList(properties.keySet());
	}

	public class Presence : Packet
	{
		public sealed class Type : java.lang.Enum
		{
			public static readonly Type available = new Type("available", 0);
			public static readonly Type unavailable = new Type("unavailable", 1);
			private Type(string name, int ordinal) : base(name, ordinal) { }
		}

		public sealed class Mode : java.lang.Enum
		{
			public static readonly Mode chat = new Mode("chat", 0);
			public static readonly Mode available = new Mode("available", 1);
			public static readonly Mode away = new Mode("away", 2);
			public static readonly Mode xa = new Mode("xa", 3);
			public static readonly Mode dnd = new Mode("dnd", 4);
			private Mode(string name, int ordinal) : base(name, ordinal) { }
		}

		private readonly Type type;
		internal string status;
		internal Mode mode;
		internal int priority;

		public Presence(Type type) { this.type = type; }

		public bool isAvailable() => type == Type.available;
		public void setStatus(string status) => this.status = status;
		public void setMode(Mode mode) => this.mode = mode;
		public void setPriority(int priority) => this.priority = priority;
	}

	public class XMPPError : java.lang.Object
	{
		private readonly int code;

		public XMPPError(int code) { this.code = code; }

		public int getCode() => code;
	}
}
