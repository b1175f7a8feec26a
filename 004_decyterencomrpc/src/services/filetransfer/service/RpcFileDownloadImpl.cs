/*
 * Serves file downloads over RPC as a step-by-step protocol. initializeDownload looks up a file id
 * in the file registry and wraps the file in an outgoing transfer with a random UUID id, kept in a
 * per-instance transfer registry under the configured timeout. continueDownload hands out one
 * block per call, completeDownload hands out the end data, and cancelDownload stops the transfer.
 * After each of these steps, a transfer that is no longer RUNNING is dropped from the registry.
 * Transfer failures are logged rather than thrown, so callers learn the outcome only from the
 * state in each result object.
 */
using System;
using java.lang;
using java.util;
using ikvm.runtime;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.service{
	[IKVM.Attributes.SourceFile("RpcFileDownloadImpl.java")]
	public class RpcFileDownloadImpl : java.lang.Object, de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload
	{
		/// <summary>
		/// The timeout given here is passed to registerFileTransfer for every transfer this
		/// instance starts.
		/// </summary>
		[LineNumberTable(new byte[]{5, 232, 54, 176, 235, 72, 103})]
		public RpcFileDownloadImpl(long timeout)
		{
			eventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ikvm.@internal.ClassLiteral<de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener>.Value);
			fileTransferRegistry = new FileTransferRegistry();
			this.timeout = timeout;
		}
		[LineNumberTable(new byte[]{11, 110})]
		public virtual void  addEventListener(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			eventsSupport.subscribeEvents(listener);
		}
		[LineNumberTable(new byte[]{16, 110})]
		public virtual void  removeEventListener(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			eventsSupport.unsubscribeEvents(listener);
		}
		public virtual void  setFileRegistry(RpcFileRegistry fileRegistry)
		{
			this.fileRegistry = fileRegistry;
		}
		/// <summary>
		/// Falls back to the shared static registry when no registry was set, or when null was set.
		/// </summary>
		[LineNumberTable(new byte[]{160, 68, 136, 198})]
		public virtual RpcFileRegistry getFileRegistry()
		{
			if (fileRegistry == null)
			{
				return RpcFileRegistry.DEFAULT_REGISTY;
			}
			else
			{
				return fileRegistry;
			}
		}
		/// <summary>
		/// Once a transfer leaves RUNNING (finished, failed or cancelled), its id is removed, so
		/// later calls with that id get FILE_TRANSFER_NOT_FOUND.
		/// </summary>
		[LineNumberTable(new byte[]{124, 141, 142})]
		private void  updateRegistry(de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer transfer)
		{
			if (transfer.getState() != de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.RUNNING)
			{
				fileTransferRegistry.unregisterFileTransfer(transfer);
			}
		}
		
		private static readonly org.apache.commons.logging.Log log;
		
		/// <summary>
		/// Its events distributor is passed into every transfer, so transfer events reach all
		/// listeners subscribed through addEventListener.
		/// </summary>
		private de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;
		
		/// <summary> Beinhaltet alle aktuellen FileTransfer-Anfragen.</summary>
		private FileTransferRegistry fileTransferRegistry;
		
		private RpcFileRegistry fileRegistry;
		
		/// <summary> Die Defaultzeit eines serverseitigen Timeouts.</summary>
		private long timeout;
		/// <summary>
		/// Note that getFile may count down a file's access limit and remove the file, so each call
		/// here uses up one access even if the transfer then fails.
		/// </summary>
		[LineNumberTable(new byte[]{25, 141, 131, 173, 255, 9, 69, 108, 255, 5, 69, 226, 61, 129, 144})]
		public virtual de.cyteren.com.rpc.services.filetransfer.common.InitializeDownloadResult initializeDownload(System.String fileId, de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod)
		{
			RpcFile rpcFile = getFileRegistry().getFile(fileId);
			if (rpcFile == null)
			{
				// Unknown file ids give a result with no transfer id and no file info.
				return new de.cyteren.com.rpc.services.filetransfer.common.InitializeDownloadResult(null, de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.FILE_NOT_FOUND, null);
			}
			de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer transfer = new de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer(java.util.UUID.randomUUID().ToString(), rpcFile, hashMethod, (de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener) eventsSupport.getEventsDistributor(), true);
			try
			{
				transfer.initializeTransfer(rpcFile.getFile());
				// Reached only if initializeTransfer did not throw; a failed transfer is never
				// registered, yet its id and state are still returned, and a follow-up
				// continueDownload with that id reports FILE_TRANSFER_NOT_FOUND.
				fileTransferRegistry.registerFileTransfer(transfer, timeout);
			}
			catch (de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException e)
			{
				log.info("File download failed.", e);
			}
			return new de.cyteren.com.rpc.services.filetransfer.common.InitializeDownloadResult(transfer.getId(), transfer.getState(), rpcFile.getFileInfo());
		}
		[LineNumberTable(new byte[]{53, 146, 131, 172, 130, 205, 103, 248, 69, 226, 61, 129, 176, 103})]
		public virtual de.cyteren.com.rpc.services.filetransfer.common.ContinueDownloadResult continueDownload(System.String fileTransferId)
		{
			de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer transfer = (de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
			if (transfer == null)
			{
				return new de.cyteren.com.rpc.services.filetransfer.common.ContinueDownloadResult(de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.FILE_TRANSFER_NOT_FOUND, null);
			}
			de.cyteren.com.rpc.services.filetransfer.common.FileBlock blockToSend = null;
			// Only a RUNNING transfer yields a block; in any other state the result carries the
			// current state and a null block.
			if (de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.RUNNING == transfer.getState())
			{
				try
				{
					blockToSend = transfer.getBlockToSend();
					// Progress is signalled only after a block was obtained; if getBlockToSend
					// throws, no progress is reported.
					transfer.signalProgress();
				}
				catch (de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException e)
				{
					log.info("File download failed.", e);
				}
			}
			// Runs on success and on failure, so a transfer that just failed or reached its end is
			// removed here.
			updateRegistry(transfer);
			return new de.cyteren.com.rpc.services.filetransfer.common.ContinueDownloadResult(transfer.getState(), blockToSend);
		}
		[LineNumberTable(new byte[]{83, 146, 131, 172, 130, 205, 103, 248, 69, 226, 61, 129, 176, 103})]
		public virtual de.cyteren.com.rpc.services.filetransfer.common.CompleteDownloadResult completeDownload(System.String fileTransferId)
		{
			de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer transfer = (de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
			if (transfer == null)
			{
				return new de.cyteren.com.rpc.services.filetransfer.common.CompleteDownloadResult(de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.FILE_TRANSFER_NOT_FOUND, null);
			}
			de.cyteren.com.rpc.services.filetransfer.common.FileEnd endToSend = null;
			// Same pattern as continueDownload: the end data is fetched first, then the transfer
			// is marked complete, and the registry is updated either way.
			if (de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.RUNNING == transfer.getState())
			{
				try
				{
					endToSend = transfer.getEndToSend();
					transfer.completeTransfer();
				}
				catch (de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException e)
				{
					log.info("File download failed.", e);
				}
			}
			updateRegistry(transfer);
			return new de.cyteren.com.rpc.services.filetransfer.common.CompleteDownloadResult(transfer.getState(), endToSend);
		}
		/// <summary>
		/// An unknown or already removed transfer id is ignored silently; there is no result to
		/// report it.
		/// </summary>
		[LineNumberTable(new byte[]{113, 146, 131, 102, 137})]
		public virtual void  cancelDownload(System.String fileTransferId)
		{
			de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer transfer = (de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
			if (transfer != null)
			{
				transfer.cancelFromClientAndSendEvent();
				updateRegistry(transfer);
			}
		}
		[LineNumberTable(43)]
		static RpcFileDownloadImpl()
		{
			log = org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<RpcFileDownloadImpl>.Value);
		}
	}
}
