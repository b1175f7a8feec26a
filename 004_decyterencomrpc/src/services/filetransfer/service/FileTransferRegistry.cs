/*
 * Keeps transfers by id in a concurrent map and gives each one a repeating task on a shared daemon
 * timer. That task drops the transfer when it is no longer running or has made no progress over a
 * whole period. A second task purges cancelled tasks from the timer's queue every hour.
 */
using de.cyteren.com.rpc.services.filetransfer.common;
using java.util;
using java.util.concurrent;
using System;
using System.Runtime.CompilerServices;


namespace de.cyteren.com.rpc.services.filetransfer.service
{
	internal sealed class TimerPurgeTask : TimerTask
	{
		internal TimerPurgeTask()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			FileTransferRegistry.getTimeoutTimer().purge();
		}
	}
	public class FileTransferRegistry : Object
	{
		internal sealed class TimeoutTask : TimerTask
		{
			private FileTransferBase fileTransfer;

			private long sendBytes;

			internal FileTransferRegistry registry;

			public TimeoutTask(FileTransferRegistry fileTransferRegistry, FileTransferBase fileTransfer)
			{
				registry = fileTransferRegistry;
				this.fileTransfer = fileTransfer;
				sendBytes = fileTransfer.getTransferredBytes();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void run()
			{
				// The lock is taken on the transfer itself, the same monitor
				// OutgoingFileTransfer's synchronized methods use, so a check never overlaps
				// sending a block.
				lock (fileTransfer)
				{
					if (fileTransfer.getState() != FileTransfer.State.RUNNING)
					{
						cancel();
						registry.unregisterFileTransfer(fileTransfer);
					}
					else
					{
						long transferredBytes = fileTransfer.getTransferredBytes();
						// Progress is measured between ticks. With a 30000 ms timeout, 5000 bytes
						// at the first tick keeps the transfer alive, but still 5000 at the next
						// tick times it out.
						if (transferredBytes != sendBytes)
						{
							sendBytes = transferredBytes;
						}
						else
						{
							fileTransfer.timeout();
							cancel();
							registry.unregisterFileTransfer(fileTransfer);
						}
					}
				}
			}
		}

		private static Timer timeoutTimer;

		private Map registeredFileTransfers;

		internal static Timer getTimeoutTimer()
		{
			return timeoutTimer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unregisterFileTransfer(FileTransferBase fileTransfer)
		{
			registeredFileTransfers.remove(fileTransfer.getId());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void createNewTimoutTask(FileTransferBase fileTransfer, long timeout)
		{
			TimeoutTask task = new TimeoutTask(this, fileTransfer);
			// The timeout serves as both the first delay and the period, so checks start one full
			// period after registration.
			timeoutTimer.schedule(task, timeout, timeout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileTransferRegistry()
		{
			registeredFileTransfers = new ConcurrentHashMap();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void registerFileTransfer(FileTransferBase fileTransfer, long timeout)
		{
			registeredFileTransfers.put(fileTransfer.getId(), fileTransfer);
			createNewTimoutTask(fileTransfer, timeout);
		}

		public virtual FileTransferBase getFileTransfer(string fileTransferId)
		{
			// Returns null for an unknown or already unregistered id.
			return (FileTransferBase)registeredFileTransfers.get(fileTransferId);
		}

		static FileTransferRegistry()
		{
			timeoutTimer = new Timer("XML-RPC File transfer timeout", true);
			timeoutTimer.schedule(new TimerPurgeTask(), 3600000L, 3600000L);
		}
	}
}
