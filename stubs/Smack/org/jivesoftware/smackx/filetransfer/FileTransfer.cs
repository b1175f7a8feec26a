// Stand-in for Smack's org.jivesoftware.smackx.filetransfer (FileTransferManager,
// FileTransferNegotiator, FileTransferRequest, the incoming/outgoing transfers and their status):
// a file is offered by stream initiation (XEP-0095/0096, an IQ "si" with the file's name, size
// and description, in-band bytestreams as the only stream method) and its bytes go as in-band
// bytestream IQs (XEP-0047: open, base64 data blocks, close), each answered by the peer. The
// manager hands the offers its connection receives to its listeners; accepting one answers the
// offer and receives the bytes into the file, rejecting one answers it with "forbidden". Both
// transfers run on their own thread and report their status and the bytes written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Linq;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smackx.filetransfer
{
	public class FileTransferManager : java.lang.Object
	{
		internal static readonly XNamespace Si = "http://jabber.org/protocol/si";
		internal static readonly XNamespace SiFile = "http://jabber.org/protocol/si/profile/file-transfer";
		internal static readonly XNamespace FeatureNeg = "http://jabber.org/protocol/feature-neg";
		internal static readonly XNamespace Data = "jabber:x:data";
		internal static readonly XNamespace Ibb = "http://jabber.org/protocol/ibb";
		private readonly XMPPConnection connection;
		private readonly List<FileTransferListener> listeners = new List<FileTransferListener>();

		public FileTransferManager(XMPPConnection connection)
		{
			this.connection = connection;
			var handler = new PacketHandler(p => p is IQ && ((IQ)p).getType() == IQ.Type.SET && p.Extension("si", Si.NamespaceName) != null, Offer);
			connection.addPacketListener(handler, handler);
		}

		public void addFileTransferListener(FileTransferListener listener) => ListenerList.Add(listeners, listener);
		public void removeFileTransferListener(FileTransferListener listener) => ListenerList.Remove(listeners, listener);

		/// <summary>
		/// Smack throws IllegalArgumentException for a null userID, but this stub passes it on
		/// unchecked.
		/// </summary>
		public OutgoingFileTransfer createOutgoingFileTransfer(string userID) => new OutgoingFileTransfer(connection, userID);

		private void Offer(Packet packet)
		{
			var request = new FileTransferRequest(connection, (IQ)packet);
			FileTransferListener[] current;
			lock (listeners)
				current = listeners.ToArray();
			foreach (FileTransferListener listener in current)
				listener.fileTransferRequest(request);
		}
	}

	public class FileTransferNegotiator : java.lang.Object
	{
		/// <summary>
		/// Smack's setServiceEnabled adds or removes the file-transfer features in the connection's
		/// service discovery, but this stub only keeps a flag per connection in this table.
		/// </summary>
		private static readonly ConditionalWeakTable<XMPPConnection, StrongBox<bool>> serviceEnabled =
			new ConditionalWeakTable<XMPPConnection, StrongBox<bool>>();

		/// <summary>Whether the connection offers file transfer to its peers (held only).</summary>
		public static void setServiceEnabled(XMPPConnection connection, bool isEnabled) =>
			serviceEnabled.GetOrCreateValue(connection).Value = isEnabled;
	}

	public interface FileTransferListener
	{
		void fileTransferRequest(FileTransferRequest request);
	}

	/// <summary>A peer's offer of a file, as the server hands it on.</summary>
	public class FileTransferRequest : java.lang.Object
	{
		private readonly XMPPConnection connection;
		internal readonly IQ offer;
		private readonly XElement file;

		internal FileTransferRequest(XMPPConnection connection, IQ offer)
		{
			this.connection = connection;
			this.offer = offer;
			file = offer.Extension("si", FileTransferManager.Si.NamespaceName).Element(FileTransferManager.SiFile + "file");
		}

		public string getStreamID() => (string)offer.Extension("si", FileTransferManager.Si.NamespaceName).Attribute("id");
		public string getFileName() => (string)file?.Attribute("name");
		public string getDescription() => (string)file?.Element(FileTransferManager.SiFile + "desc");
		public string getRequestor() => offer.getFrom();

		public IncomingFileTransfer accept() => new IncomingFileTransfer(connection, this);

		public void reject() => connection.sendPacket(offer.Reply(new XMPPError(403, "forbidden", "Offer Declined")));
	}

	/// <summary>
	/// Smack's FileTransfer has cancel, getError and getException, but this stub offers none of
	/// them.
	/// </summary>
	public abstract class FileTransfer : java.lang.Object
	{
		/// <summary>The stages of a transfer, in order, and its ends.</summary>
		public sealed class Status : java.lang.Enum
		{
			public static readonly Status error = new Status("error", 0);
			public static readonly Status initial = new Status("initial", 1);
			public static readonly Status negotiating_transfer = new Status("negotiating_transfer", 2);
			public static readonly Status refused = new Status("refused", 3);
			public static readonly Status negotiating_stream = new Status("negotiating_stream", 4);
			public static readonly Status negotiated = new Status("negotiated", 5);
			public static readonly Status in_progress = new Status("in_progress", 6);
			public static readonly Status complete = new Status("complete", 7);
			public static readonly Status cancelled = new Status("cancelled", 8);
			private Status(string name, int ordinal) : base(name, ordinal) { }
		}

		protected const int BlockSize = 4096;
		/// <summary>How long a transfer waits for its peer's next step.</summary>
		protected const int PeerTimeoutMillis = 60000;
		protected readonly XMPPConnection connection;
		protected readonly string peer;
		protected volatile Status status = Status.initial;
		protected long amountWritten, size;

		protected FileTransfer(XMPPConnection connection, string peer)
		{
			this.connection = connection;
			this.peer = peer;
		}

		public Status getStatus() => status;
		public bool isDone() => status == Status.error || status == Status.refused || status == Status.complete || status == Status.cancelled;
		public long getAmountWritten() => Interlocked.Read(ref amountWritten);
		public double getProgress() => size > 0 ? (double)getAmountWritten() / size : 0;

		/// <summary>Runs the transfer on its own thread; a failure ends it in status error.</summary>
		protected void Run(ThreadStart transfer)
		{
			new Thread(() =>
			{
				try
				{
					transfer();
				}
				catch (Exception)
				{
					// Smack keeps the exception of a failed transfer for getException, but this
					// stub drops it and keeps only the error status.
					status = Status.error;
				}
			}) { IsBackground = true, Name = "File transfer with " + peer }.Start();
		}

		protected static IQ Ibb(string to, XElement content)
		{
			var iq = new RawIQ(content.ToString(SaveOptions.DisableFormatting));
			iq.setType(IQ.Type.SET);
			iq.setTo(to);
			return iq;
		}
	}

	public class OutgoingFileTransfer : FileTransfer
	{
		internal OutgoingFileTransfer(XMPPConnection connection, string userID) : base(connection, userID) { }

		/// <summary>Offers the file to the peer and, once accepted, sends its bytes.</summary>
		public void sendFile(java.io.File file, string description)
		{
			// Smack throws IllegalArgumentException at once for a missing or unreadable file, but
			// this stub does not check. A bad file shows only after the peer accepts, when
			// File.OpenRead fails on the transfer thread and the status becomes error.
			size = file.length();
			status = Status.negotiating_transfer;
			Run(() => Send(file.getPath(), file.getName(), description));
		}

		private void Send(string path, string name, string description)
		{
			string sid = Guid.NewGuid().ToString("N");
			XNamespace data = FileTransferManager.Data;
			var offer = Ibb(peer, new XElement(FileTransferManager.Si + "si", new XAttribute("id", sid), new XAttribute("profile", FileTransferManager.SiFile.NamespaceName),
				new XElement(FileTransferManager.SiFile + "file", new XAttribute("name", name), new XAttribute("size", size), new XElement(FileTransferManager.SiFile + "desc", description ?? "")),
				new XElement(FileTransferManager.FeatureNeg + "feature", new XElement(data + "x", new XAttribute("type", "form"),
					new XElement(data + "field", new XAttribute("var", "stream-method"), new XAttribute("type", "list-single"),
						new XElement(data + "option", new XElement(data + "value", FileTransferManager.Ibb.NamespaceName)))))));
			PacketCollector collector = connection.createPacketCollector(new smack.filter.PacketIDFilter(offer.getPacketID()));
			IQ answer;
			try
			{
				connection.sendPacket(offer);
				answer = (IQ)collector.nextResult(PeerTimeoutMillis);
			}
			finally
			{
				collector.cancel();
			}
			if (answer == null || answer.getType() == IQ.Type.ERROR)
			{
				status = answer != null && answer.getError()?.getCode() == 403 ? Status.refused : Status.error;
				return;
			}
			status = Status.negotiating_stream;
			connection.Query(Ibb(peer, new XElement(FileTransferManager.Ibb + "open", new XAttribute("sid", sid), new XAttribute("block-size", BlockSize), new XAttribute("stanza", "iq"))));
			status = Status.in_progress;
			using (FileStream input = File.OpenRead(path))
			{
				var block = new byte[BlockSize];
				int n, seq = 0;
				while ((n = input.Read(block, 0, block.Length)) > 0)
				{
					connection.Query(Ibb(peer, new XElement(FileTransferManager.Ibb + "data", new XAttribute("sid", sid), new XAttribute("seq", seq++ & 0xFFFF),
						Convert.ToBase64String(block, 0, n))));
					Interlocked.Add(ref amountWritten, n);
				}
			}
			connection.Query(Ibb(peer, new XElement(FileTransferManager.Ibb + "close", new XAttribute("sid", sid))));
			status = Status.complete;
		}
	}

	public class IncomingFileTransfer : FileTransfer
	{
		private readonly FileTransferRequest request;

		internal IncomingFileTransfer(XMPPConnection connection, FileTransferRequest request) : base(connection, request.getRequestor())
		{
			this.request = request;
		}

		/// <summary>Accepts the offer with in-band bytestreams and writes the bytes the peer
		/// sends into the file.</summary>
		public void recieveFile(java.io.File file)
		{
			string sid = request.getStreamID();
			long.TryParse((string)request.offer.Extension("si", FileTransferManager.Si.NamespaceName).Element(FileTransferManager.SiFile + "file")?.Attribute("size"), out size);
			PacketCollector collector = connection.createPacketCollector(new PacketHandler(
				p => p is IQ && p.getFrom() == peer && p.element.Elements().Any(e => e.Name.Namespace == FileTransferManager.Ibb && (string)e.Attribute("sid") == sid), null));
			status = Status.negotiating_stream;
			XNamespace data = FileTransferManager.Data;
			IQ accept = request.offer.Reply(null);
			accept.extensions.Add(new XElement(FileTransferManager.Si + "si", new XElement(FileTransferManager.FeatureNeg + "feature",
				new XElement(data + "x", new XAttribute("type", "submit"), new XElement(data + "field", new XAttribute("var", "stream-method"),
					new XElement(data + "value", FileTransferManager.Ibb.NamespaceName))))));
			connection.sendPacket(accept);
			Run(() =>
			{
				try
				{
					using (FileStream output = File.Create(file.getPath()))
						while (status != Status.complete)
						{
							var iq = (IQ)collector.nextResult(PeerTimeoutMillis);
							if (iq == null)
								throw new TimeoutException("The peer sent nothing.");
							XElement step = iq.element.Elements().First(e => e.Name.Namespace == FileTransferManager.Ibb);
							if (step.Name.LocalName == "data")
							{
								byte[] bytes = Convert.FromBase64String(step.Value);
								output.Write(bytes, 0, bytes.Length);
								Interlocked.Add(ref amountWritten, bytes.Length);
							}
							connection.sendPacket(iq.Reply(null));
							status = step.Name.LocalName == "open" ? Status.in_progress : step.Name.LocalName == "close" ? Status.complete : status;
						}
				}
				finally
				{
					collector.cancel();
				}
			});
		}
	}
}
