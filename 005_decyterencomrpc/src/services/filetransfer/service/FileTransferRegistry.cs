/*
 * Keeps active file transfers by id and times out those that stop making progress. Each registered
 * transfer gets its own repeating TimeoutTask on one shared daemon Timer. That task unregisters
 * the transfer once it stalls or leaves IN_PROGRESS. A separate hourly task purges cancelled tasks
 * from the timer's queue.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using de.cyteren.com.rpc.services.filetransfer.common;
using java.lang;
using java.util;
using java.util.concurrent;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	public class FileTransferRegistry : Object
	{
		private static Timer timeoutTimer;

		private void createNewTimoutTask(FileTransferBase fileTransferToTimeout, long timeout)
		{
			FileTransferRegistry.TimeoutTask task = new FileTransferRegistry.TimeoutTask(this, fileTransferToTimeout);
			// The first check comes one period after registration and then repeats every period,
			// so a stalled transfer times out one to two periods after its last progress. Timer
			// rejects a period that is not positive.
			timeoutTimer.schedule(task, timeout, timeout);
		}

		public FileTransferRegistry()
		{
			this.registeredFileTransfers = new ConcurrentHashMap();
		}

		public virtual void registerFileTransfer(FileTransferBase fileTransfer, long timeout)
		{
			this.registeredFileTransfers.put(fileTransfer.getId(), fileTransfer);
			this.createNewTimoutTask(fileTransfer, timeout);
		}

		public virtual void unregisterFileTransfer(FileTransferBase fileTransfer)
		{
			this.registeredFileTransfers.remove(fileTransfer.getId());
		}

		public virtual FileTransferBase getFileTransfer(string fileTransferId)
		{
			return (FileTransferBase)this.registeredFileTransfers.get(fileTransferId);
		}

		static FileTransferRegistry()
		{
			FileTransferRegistry.timeoutTimer = new Timer("XML-RPC File transfer timeout", true);
			FileTransferRegistry.timeoutTimer.schedule(new TimeoutTimerTask(), 3600000L, 3600000L);
		}

		internal sealed class TimeoutTimerTask : TimerTask
		{
			internal TimeoutTimerTask()
			{
			}

			public override void run()
			{
				FileTransferRegistry.timeoutTimer.purge();
			}
		}

		private Map registeredFileTransfers;

		internal sealed class TimeoutTask : TimerTask
		{
			private FileTransferBase fileTransfer;

			private long sendBytes;

			internal FileTransferRegistry registry;

			public TimeoutTask(FileTransferRegistry registry, FileTransferBase fileTransfer)
			{
				this.registry = registry;
				this.fileTransfer = fileTransfer;
				this.sendBytes = fileTransfer.getTransferredBytes();
			}

			/// <summary>
			/// Locks the transfer so the state check and the timeout cannot interleave with other
			/// code that synchronizes on the same transfer. Example with a 60 s period: 0 bytes at
			/// registration, then 4096 at 60 s, so the snapshot moves to 4096. Still 4096 at 120 s,
			/// so the transfer is timed out, its task cancelled and the transfer removed.
			/// </summary>
			public override void run()
			{
				lock (fileTransfer)
				{
					if (this.fileTransfer.getState() == FileTransfer.State.IN_PROGRESS)
					{
						long transferredBytes = this.fileTransfer.getTransferredBytes();
						if (transferredBytes == this.sendBytes)
						{
							this.fileTransfer.timeout();
							this.cancel();
							this.registry.unregisterFileTransfer(this.fileTransfer);
						}
						else
						{
							this.sendBytes = transferredBytes;
						}
					}
					else
					{
						this.cancel();
						this.registry.unregisterFileTransfer(this.fileTransfer);
					}
				}
			}
		}
	}
}
