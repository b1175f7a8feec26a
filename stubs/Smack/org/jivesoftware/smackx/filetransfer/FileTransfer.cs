// Plain stand-in for Smack's org.jivesoftware.smackx.filetransfer (FileTransferManager,
// FileTransferNegotiator, FileTransferRequest, the incoming/outgoing transfers and their status).
// Transfers hold their peer, file and status. The negotiation goes through the server, which this
// stand-in never reaches (see XMPPConnection), so a transfer that is started ends in status error.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using org.jivesoftware.smack;

namespace org.jivesoftware.smackx.filetransfer
{
	public class FileTransferManager : java.lang.Object
	{
		private readonly XMPPConnection connection;
		private readonly List<FileTransferListener> listeners = new List<FileTransferListener>();

		public FileTransferManager(XMPPConnection connection) { this.connection = connection; }

		public void addFileTransferListener(FileTransferListener listener) => ListenerList.Add(listeners, listener);
		public void removeFileTransferListener(FileTransferListener listener) => ListenerList.Remove(listeners, listener);

		public OutgoingFileTransfer createOutgoingFileTransfer(string userID) => new OutgoingFileTransfer(userID);
	}

	public class FileTransferNegotiator : java.lang.Object
	{
		private static readonly ConditionalWeakTable<XMPPConnection, StrongBox<bool>> serviceEnabled =
			new ConditionalWeakTable<XMPPConnection, StrongBox<bool>>();

		/// <summary>Whether the connection offers file transfer to its peers.</summary>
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
		private readonly string streamID, fileName, description, requestor;

		internal FileTransferRequest(string streamID, string fileName, string description, string requestor)
		{
			this.streamID = streamID;
			this.fileName = fileName;
			this.description = description;
			this.requestor = requestor;
		}

		public string getStreamID() => streamID;
		public string getFileName() => fileName;
		public string getDescription() => description;
		public string getRequestor() => requestor;

		public IncomingFileTransfer accept() => new IncomingFileTransfer(requestor);
		public void reject() => throw XMPPConnection.NotConnected();
	}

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

		protected readonly string peer;
		protected java.io.File file;
		protected Status status = Status.initial;
		protected long amountWritten;

		protected FileTransfer(string peer) { this.peer = peer; }

		public Status getStatus() => status;
		public bool isDone() => status == Status.error || status == Status.refused || status == Status.complete || status == Status.cancelled;
		public long getAmountWritten() => amountWritten;
		public double getProgress() => file != null && file.length() > 0 ? (double)amountWritten / file.length() : 0;

		/// <summary>The negotiation with the peer goes through the server, never reached here: error at once.</summary>
		protected void Start(java.io.File file)
		{
			this.file = file;
			status = Status.error;
		}
	}

	public class OutgoingFileTransfer : FileTransfer
	{
		internal OutgoingFileTransfer(string userID) : base(userID) { }

		public void sendFile(java.io.File file, string description) => Start(file);
	}

	public class IncomingFileTransfer : FileTransfer
	{
		internal IncomingFileTransfer(string requestor) : base(requestor) { }

		public void recieveFile(java.io.File file) => Start(file);
	}
}
