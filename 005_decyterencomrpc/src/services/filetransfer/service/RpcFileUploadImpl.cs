/*
 * Serves the server side of a block-wise upload. initializeUpload creates an IncomingFileTransfer
 * and registers it with the configured timeout. continueUpload and completeUpload find the
 * transfer by id and pass it blocks and the end record, and cancelUpload aborts it from the client
 * side. These calls report the transfer's state instead of throwing: a FileTransferFailedException
 * is logged and the resulting state is returned. After each step the transfer leaves the registry
 * once it is no longer IN_PROGRESS, so later calls with that id get TIMEOUT.
 */
#nullable enable

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using de.cyteren.com.rpc.common.events;
using de.cyteren.com.rpc.services.filetransfer.common;
using org.apache.commons.logging;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	public class RpcFileUploadImpl : global::java.lang.Object, global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload
	{
		/// <summary>
		/// timeout is the period, in milliseconds, at which the registry checks each transfer for
		/// progress.
		/// </summary>
		public RpcFileUploadImpl(long timeout)
		{
			this.eventsSupport = new global::de.cyteren.com.rpc.common.events.EventsProviderSupport(typeof(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener));
			this.fileTransferRegistry = new global::de.cyteren.com.rpc.services.filetransfer.service.FileTransferRegistry();
			this.timeout = timeout;
		}

		public virtual void addEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}

		public virtual void removeEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}

		/// <summary>
		/// Drops a transfer that has left IN_PROGRESS right away, so its id stops resolving,
		/// instead of waiting for the timeout task's next run.
		/// </summary>
		private void updateRegistry(global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer)
		{
			if (incomingFileTransfer.getState() != global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.IN_PROGRESS)
			{
				this.fileTransferRegistry.unregisterFileTransfer(incomingFileTransfer);
			}
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.common.InitializeUploadResult initializeUpload(FileInfo fileInfo, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod)
		{
			global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile = new global::de.cyteren.com.rpc.services.filetransfer.RpcFile(fileInfo);
			// The transfer id is the RpcFile's id. The events distributor is passed as the
			// listener, so the transfer's events go out through eventsSupport to the listeners
			// added here.
			global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer = new global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer(rpcFile.getId(), rpcFile, hashMethod, (global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)this.eventsSupport.getEventsDistributor(), true);
			try
			{
				incomingFileTransfer.initializeTransfer();
				// Registration happens only after initializeTransfer succeeds. A failed transfer
				// is never registered, so this call returns its failure state and any later use of
				// its id gets TIMEOUT.
				this.fileTransferRegistry.registerFileTransfer(incomingFileTransfer, this.timeout);
			}
			catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException ex)
			{
				global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileUploadImpl.log.info("File upload failed.", ex);
			}
			return new global::de.cyteren.com.rpc.services.filetransfer.common.InitializeUploadResult(incomingFileTransfer.getId(), incomingFileTransfer.getState());
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.common.ContinueUploadResult continueUpload(string fileTransferId, global::de.cyteren.com.rpc.services.filetransfer.common.FileBlock fileBlock)
		{
			global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer = (global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer)this.fileTransferRegistry.getFileTransfer(fileTransferId);
			// A missing id yields TIMEOUT, whether the transfer timed out, already ended, or the
			// id was never issued.
			if (incomingFileTransfer == null)
			{
				return new global::de.cyteren.com.rpc.services.filetransfer.common.ContinueUploadResult(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.TIMEOUT);
			}
			try
			{
				incomingFileTransfer.receiveBlock(fileBlock);
			}
			catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException ex)
			{
				global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileUploadImpl.log.info("File upload failed.", ex);
			}
			// Runs even after a failure, so a failed transfer is removed as well.
			this.updateRegistry(incomingFileTransfer);
			return new global::de.cyteren.com.rpc.services.filetransfer.common.ContinueUploadResult(incomingFileTransfer.getState());
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.common.CompleteUploadResult completeUpload(string fileTransferId, global::de.cyteren.com.rpc.services.filetransfer.common.FileEnd fileEnd)
		{
			global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer = (global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer)this.fileTransferRegistry.getFileTransfer(fileTransferId);
			if (incomingFileTransfer == null)
			{
				return new global::de.cyteren.com.rpc.services.filetransfer.common.CompleteUploadResult(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.TIMEOUT);
			}
			try
			{
				incomingFileTransfer.completeTransfer(fileEnd);
			}
			catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException ex)
			{
				global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileUploadImpl.log.info("File upload failed.", ex);
			}
			this.updateRegistry(incomingFileTransfer);
			return new global::de.cyteren.com.rpc.services.filetransfer.common.CompleteUploadResult(incomingFileTransfer.getState());
		}

		public virtual void cancelUpload(string fileTransferId)
		{
			global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer = (global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer)this.fileTransferRegistry.getFileTransfer(fileTransferId);
			// Cancelling an unknown id does nothing.
			if (incomingFileTransfer != null)
			{
				incomingFileTransfer.cancelFromClientAndSendEvent();
				this.updateRegistry(incomingFileTransfer);
			}
		}

		static RpcFileUploadImpl()
		{
			global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileUploadImpl.log = global::org.apache.commons.logging.LogFactory.getLog(typeof(global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileUploadImpl));
		}

		private static global::org.apache.commons.logging.Log log;

		private global::de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;

		private global::de.cyteren.com.rpc.services.filetransfer.service.FileTransferRegistry fileTransferRegistry;

		private long timeout;
	}
}
