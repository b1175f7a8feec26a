/*
 * Tracks one file transfer's state, byte count and failure, and reports each change to an event
 * listener. A transfer starts NEW, becomes IN_PROGRESS in initialize, and ends COMPLETED,
 * CANCELLED, TIMEOUT or FAILED. The abort paths call the subclass's cleanUpOnAbort and record a
 * FileTransferFailedException in failedException. Later calls to signalProgress, initialize or
 * setIncomingServerState report that stored exception to the listener and rethrow it, which is how
 * a cancel or timeout stops the thread doing the transfer. isServerFile decides whether a local or
 * remote cancel is recorded as coming from the server or the client.
 */
using System.Runtime.CompilerServices;
namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.com.rpc.services.filetransfer.FileTransfer"
	})]
	public abstract class FileTransferBase : global::java.lang.Object, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer
	{
		[field: global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod DEFAULT_HASH_METHOD;
		private string id;
		private global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod;
		private global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener eventListener;
		// Running count that subclasses raise through incrementTransferredBytes;
		// allBytesTransferred and getProgress compare it with the declared file size.
		private long transferredBytes;
		private global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State state;
		// True when this side holds the server's file; it decides whether cancel and
		// cancelFromOtherSide record a server or a client cancellation.
		private bool isServerFile;
		// Set by the cancel, timeout and failure paths and never reset to null, so once set, each
		// later signalExceptionIfSet reports it again and throwExceptionIfSet rethrows it.
		private global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException failedException;
		private global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile;
		// Called on every abort path after the state has changed to CANCELLED, TIMEOUT or FAILED.
		protected internal abstract void cleanUpOnAbort();
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			74,
			112
		})]
		public virtual void failAndThrow(int code, string message)
		{
			// Always throws: failAndThrowImpl marks the transfer FAILED, runs cleanUpOnAbort,
			// notifies the listener and throws the new exception.
			this.failAndThrowImpl(new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(code, this, message));
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			121,
			191,
			2,
			102,
			102,
			102,
			130,
			102,
			102,
			130,
			140,
			130,
			135
		})]
		public virtual void setIncomingServerState(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State state)
		{
			// Maps the state to a case number through StateSwitchMap; states with no entry map to
			// 0 and take the default branch.
			switch (global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase.StateSwitchMap.stateIndexes[state.ordinal()])
			{
			case 1:
				// The remote side cancelled, so record the cancellation, report it to the
				// listener, then throw so the caller stops.
				this.cancelFromOtherSide();
				this.signalExceptionIfSet();
				this.throwExceptionIfSet();
				break;
			case 2:
				// timeout already notifies the listener itself, so only the throw is needed here.
				this.timeout();
				this.throwExceptionIfSet();
				break;
			case 3:
				// A failure reported by the server uses code 3 and throws.
				this.failAndThrow(3, "The file transfer failed on the server.");
				break;
			default:
				// Any other state, such as IN_PROGRESS or COMPLETED, is stored without further
				// checks.
				this.state = state;
				break;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(88)]
		public virtual bool allBytesTransferred()
		{
			// Uses >= so a count past the size also counts as done; for example, a size of 1000
			// returns true at 1000 or more bytes.
			return this.transferredBytes >= this.rpcFile.getFileInfo().getFileSize();
		}
		public virtual global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State getState()
		{
			return this.state;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			69,
			113
		})]
		public virtual void failAndThrow(int code, string message, global::System.Exception cause)
		{
			// Same as the two-argument overload, but keeps cause as the exception's cause.
			this.failAndThrowImpl(new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(code, this, message, cause));
		}
		public virtual string getId()
		{
			return this.id;
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			89,
			141,
			108,
			102,
			136
		})]
		public virtual void signalProgress()
		{
			// Only an IN_PROGRESS transfer reports progress; in any other state the call does
			// nothing and does not rethrow a stored failure either.
			if (this.state == global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.IN_PROGRESS)
			{
				this.eventListener.fileTransferProgress(this);
				// Checked after the listener callback so that a failure recorded before or during
				// it is reported and thrown to the caller instead of letting the transfer
				// continue.
				this.signalExceptionIfSet();
				this.throwExceptionIfSet();
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			105,
			136,
			147
		})]
		private void signalExceptionIfSet()
		{
			if (this.failedException != null)
			{
				// Notifies on every call while an exception is stored, so repeated calls report
				// the same failure again.
				this.eventListener.fileTransferFailed(this.failedException);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			113,
			136,
			140
		})]
		private void throwExceptionIfSet()
		{
			if (this.failedException != null)
			{
				throw this.failedException;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			88,
			103,
			107,
			102,
			146
		})]
		private void cancelFromServer()
		{
			// Read before the state becomes CANCELLED, because the code depends on whether the
			// transfer was still NEW: 1 if it had not started, 3 otherwise.
			int cancelFromServerFailedEventCode = this.getCancelFromServerFailedEventCode();
			this.state = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.CANCELLED;
			this.cleanUpOnAbort();
			this.failedException = new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(cancelFromServerFailedEventCode, this, "The file transfer has been candelled by the server.");
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			103,
			107,
			102,
			146
		})]
		private void cancelFromClient()
		{
			this.state = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.CANCELLED;
			this.cleanUpOnAbort();
			// Client cancellations use code 2 regardless of state.
			this.failedException = new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(2, this, "The file transfer has been candelled by the client.");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			120,
			173,
			194
		})]
		private int getCancelFromServerFailedEventCode()
		{
			if (this.state == global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.NEW)
			{
				return 1;
			}
			return 3;
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			80,
			107,
			103,
			102,
			108
		})]
		private void failAndThrowImpl(global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException ex)
		{
			// The state, the stored exception, the cleanup and the listener call all happen before
			// the throw, so a caller that catches it sees a FAILED transfer on which
			// cleanUpOnAbort has already run.
			this.state = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.FAILED;
			this.failedException = ex;
			this.cleanUpOnAbort();
			this.eventListener.fileTransferFailed(ex);
			throw ex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			76,
			136,
			200,
			136
		})]
		private void cancelFromOtherSide()
		{
			// Records a remote cancel as coming from the peer: the client when this side holds the
			// server's file, the server otherwise.
			if (this.isServerFile)
			{
				this.cancelFromClient();
				return;
			}
			this.cancelFromServer();
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			111,
			107,
			102,
			146,
			115
		})]
		public virtual void timeout()
		{
			// Unlike the cancel paths, a timeout notifies the listener itself, uses code 7, and
			// does not throw.
			this.state = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.TIMEOUT;
			this.cleanUpOnAbort();
			this.failedException = new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(7, this, "The client has timed out during the file transfer.");
			this.eventListener.fileTransferFailed(this.failedException);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			129,
			131,
			232,
			52,
			136,
			235,
			75,
			107,
			108,
			139,
			103,
			103,
			104,
			103,
			131,
			205,
			135
		})]
		public FileTransferBase(string id, global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod, global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener eventListener, bool isServerFile)
		{
			// These defaults are set before validation; Validate throws IllegalArgumentException
			// for a null rpcFile or eventListener, or for a null or empty id.
			this.transferredBytes = 0L;
			this.state = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.NEW;
			global::org.apache.commons.lang.Validate.notNull(rpcFile, "rpcFile=null");
			global::org.apache.commons.lang.Validate.notNull(eventListener, "eventListener=null");
			global::org.apache.commons.lang.Validate.notEmpty(id, "id=empty");
			this.id = id;
			this.rpcFile = rpcFile;
			this.eventListener = eventListener;
			this.isServerFile = isServerFile;
			// A null hashMethod falls back to DEFAULT_HASH_METHOD.
			if (hashMethod == null)
			{
				this.hashMethod = global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase.DEFAULT_HASH_METHOD;
				return;
			}
			this.hashMethod = hashMethod;
		}
		public virtual long getTransferredBytes()
		{
			return this.transferredBytes;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			33,
			110
		})]
		protected internal virtual void incrementTransferredBytes(long newlyTransferredBytes)
		{
			// Synchronized so that increments from concurrent callers are not lost.
			this.transferredBytes += newlyTransferredBytes;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(96)]
		public virtual double getProgress()
		{
			// For example, 250 of 1000 bytes gives 0.25; with a file size of 0 the division of
			// doubles gives NaN for zero bytes and Infinity otherwise.
			return (double)this.transferredBytes / (double)this.rpcFile.getFileInfo().getFileSize();
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			56,
			108,
			102,
			102,
			107
		})]
		protected internal virtual void initialize()
		{
			// The listener is told first; the state moves to IN_PROGRESS only if no failure has
			// been recorded by then, otherwise the stored exception is reported and thrown and the
			// state stays as it was.
			this.eventListener.fileTransferInitialized(this);
			this.signalExceptionIfSet();
			this.throwExceptionIfSet();
			this.state = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.IN_PROGRESS;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			64,
			136,
			200,
			136
		})]
		public virtual void cancel()
		{
			// A local cancel is recorded as coming from this side: the server when it holds the
			// server's file, the client otherwise; no listener event is sent here.
			if (this.isServerFile)
			{
				this.cancelFromServer();
				return;
			}
			this.cancelFromClient();
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			97,
			102,
			104
		})]
		public virtual void cancelFromClientAndSendEvent()
		{
			// Same as a client cancel, but also reports the cancellation to the listener.
			this.cancelFromClient();
			this.signalExceptionIfSet();
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			99,
			107,
			110
		})]
		protected internal virtual void complete()
		{
			// Sets COMPLETED and notifies the listener without checking for a stored failure.
			this.state = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.COMPLETED;
			this.eventListener.fileTransferCompleted(this);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(260)]
		public override string toString()
		{
			return new global::java.lang.StringBuilder().append("FileTransferBase [id=").append(this.id).append(", hashMethod=").append(this.hashMethod).append(", eventListener=").append(this.eventListener).append(", transferredBytes=").append(this.transferredBytes).append(", state=").append(this.state).append(", isServerFile=").append(this.isServerFile).append(", rpcFile=").append(this.rpcFile).append("]").toString();
		}
		public virtual global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod getHashMethod()
		{
			return this.hashMethod;
		}
		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile getRpcFile()
		{
			return this.rpcFile;
		}
		[global::IKVM.Attributes.LineNumberTable(34)]
		static FileTransferBase()
		{
			global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase.DEFAULT_HASH_METHOD = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.MD5;
		}
		// Maps each State ordinal to the case number used in setIncomingServerState: CANCELLED is
		// 1, TIMEOUT 2 and FAILED 3; every other state keeps the array default of 0.
		internal static class StateSwitchMap
		{
			internal static int[] stateIndexes;
			static StateSwitchMap()
			{
				global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase.StateSwitchMap.stateIndexes = new int[global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.values().Length];
				// Each entry is set in its own try block, so a missing constant leaves only that
				// entry at 0.
				try
				{
					global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase.StateSwitchMap.stateIndexes[global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.CANCELLED.ordinal()] = 1;
				}
				catch (global::java.lang.NoSuchFieldError)
				{
				}
				try
				{
					global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase.StateSwitchMap.stateIndexes[global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.TIMEOUT.ordinal()] = 2;
				}
				catch (global::java.lang.NoSuchFieldError)
				{
				}
				try
				{
					global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase.StateSwitchMap.stateIndexes[global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.FAILED.ordinal()] = 3;
				}
				catch (global::java.lang.NoSuchFieldError)
				{
				}
			}
		}
	}
}
