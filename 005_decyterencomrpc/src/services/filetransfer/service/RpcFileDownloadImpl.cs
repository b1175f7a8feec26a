/*
 * Serves file downloads: a client starts a download by file id, pulls one block per call, then
 * asks for the end marker, or cancels. Each started transfer is an OutgoingFileTransfer kept in a
 * registry under a random UUID with the configured timeout, and every later call looks it up by
 * that id. A transfer leaves the registry as soon as its state is anything other than IN_PROGRESS.
 * Transfer failures are logged and reported to the client through the returned state rather than
 * thrown.
 */
using de.cyteren.com.rpc.common.events;
using de.cyteren.com.rpc.services.filetransfer.common;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using org.apache.commons.logging;
using System;
using java.util;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[Implements(new string[] { "de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload" })]
	public class RpcFileDownloadImpl : java.lang.Object, RpcFileDownload
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		// Its distributor is handed to every transfer as the event listener, so listeners added
		// here receive events from all transfers.
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private EventsProviderSupport eventsSupport;

		[Signature("Lde/cyteren/com/rpc/services/filetransfer/service/FileTransferRegistry<Lde/cyteren/com/rpc/services/filetransfer/common/OutgoingFileTransfer;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private FileTransferRegistry fileTransferRegistry;

		[Modifiers(Modifiers.Private)]
		private RpcFileRegistry fileRegistry;

		// Passed to the registry along with each newly registered transfer.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private long timeout;

		[LineNumberTable(new byte[] { 5, 232, 54, 176, 235, 72, 103 })]
		public RpcFileDownloadImpl(long timeout)
		{
			eventsSupport = new EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
			fileTransferRegistry = new FileTransferRegistry();
			this.timeout = timeout;
		}

		[LineNumberTable(new byte[] { 11, 108 })]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			eventsSupport.subscribeEvents(listener);
		}

		[LineNumberTable(new byte[] { 16, 108 })]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			eventsSupport.unsubscribeEvents(listener);
		}

		public virtual void setFileRegistry(RpcFileRegistry fileRegistry)
		{
			this.fileRegistry = fileRegistry;
		}

		[LineNumberTable(new byte[] { 160, 68, 136, 198 })]
		public virtual RpcFileRegistry getFileRegistry()
		{
			// Without an explicit registry, files are looked up in the shared default registry.
			if ((object)fileRegistry == null)
			{
				return RpcFileRegistry.DEFAULT_REGISTY;
			}

			return fileRegistry;
		}

		[LineNumberTable(new byte[] { 124, 141, 140 })]
		private void updateRegistry(OutgoingFileTransfer fileTransfer)
		{
			// Reference comparison works because the states are shared constants. Any transfer no
			// longer in progress is dropped, so a later call with its id is answered as TIMEOUT.
			if ((object)fileTransfer.getState() != (object)FileTransfer.State.IN_PROGRESS)
			{
				fileTransferRegistry.unregisterFileTransfer(fileTransfer);
			}
		}

		[LineNumberTable(new byte[] { 25, 141, 131, 173, 255, 9, 69, 108, 255, 5, 69, 226, 61, 129, 144 })]
		public virtual InitializeDownloadResult initializeDownload(string fileId, FileTransfer.HashMethod hashMethod)
		{
			RpcFile file = getFileRegistry().getFile(fileId);
			if ((object)file == null)
			{
				// An unknown file id yields FAILED, with neither a transfer id nor file info.
				return new InitializeDownloadResult(null, FileTransfer.State.FAILED, null);
			}

			// The transfer is registered only after initialization succeeds. A failed start still
			// returns its id and resulting state, but later calls with that id get TIMEOUT.
			OutgoingFileTransfer fileTransfer = new OutgoingFileTransfer(UUID.randomUUID().ToString(), file, hashMethod, (FileTransferEventListener)eventsSupport.getEventsDistributor(), true);
			try
			{
				fileTransfer.initializeTransfer(file.getFile());
				fileTransferRegistry.registerFileTransfer(fileTransfer, timeout);
			}
			catch (FileTransferFailedException ex)
			{
				log.info("File download failed.", ex);
			}

			return new InitializeDownloadResult(fileTransfer.getId(), fileTransfer.getState(), file.getFileInfo());
		}

		[LineNumberTable(new byte[] { 53, 146, 131, 172, 130, 205, 103, 248, 69, 226, 61, 129, 176, 103 })]
		public virtual ContinueDownloadResult continueDownload(string fileTransferId)
		{
			OutgoingFileTransfer fileTransfer = (OutgoingFileTransfer)fileTransferRegistry.getFileTransfer(fileTransferId);
			if ((object)fileTransfer == null)
			{
				// An unknown or already unregistered id is reported as TIMEOUT with no block.
				return new ContinueDownloadResult(FileTransfer.State.TIMEOUT, null);
			}

			FileBlock result = null;
			// A transfer that is not in progress yields no block, and its current state is
			// returned instead.
			if (FileTransfer.State.IN_PROGRESS == fileTransfer.getState())
				try
                {
					result = fileTransfer.getBlockToSend();
					// Progress is signalled only after a block has been read successfully.
					fileTransfer.signalProgress();
				}
				catch (FileTransferFailedException ex)
				{
					log.info("File download failed.", ex);
				}

			updateRegistry(fileTransfer);
			return new ContinueDownloadResult(fileTransfer.getState(), result);
		}

		[LineNumberTable(new byte[] { 83, 146, 131, 172, 130, 205, 103, 248, 69, 226, 61, 129, 176, 103 })]
		public virtual CompleteDownloadResult completeDownload(string fileTransferId)
		{
			OutgoingFileTransfer fileTransfer = (OutgoingFileTransfer)fileTransferRegistry.getFileTransfer(fileTransferId);
			if ((object)fileTransfer == null)
			{
				return new CompleteDownloadResult(FileTransfer.State.TIMEOUT, null);
			}

			FileEnd result = null;
			if (FileTransfer.State.IN_PROGRESS == fileTransfer.getState())
				try
				{
					// If the end cannot be produced, completeTransfer is skipped and the reported
					// state is whatever the failure left.
					result = fileTransfer.getEndToSend();
					fileTransfer.completeTransfer();
				}
				catch (FileTransferFailedException ex)
				{
					log.info("File download failed.", ex);
				}

			updateRegistry(fileTransfer);
			return new CompleteDownloadResult(fileTransfer.getState(), result);
		}

		[LineNumberTable(new byte[] { 113, 146, 131, 102, 135 })]
		public virtual void cancelDownload(string fileTransferId)
		{
			OutgoingFileTransfer fileTransfer = (OutgoingFileTransfer)fileTransferRegistry.getFileTransfer(fileTransferId);
			if ((object)fileTransfer != null)
			{
				// Unknown ids are ignored. A found transfer is cancelled, then removed from the
				// registry once it is no longer IN_PROGRESS.
				fileTransfer.cancelFromClientAndSendEvent();
				updateRegistry(fileTransfer);
			}
		}

		[LineNumberTable((ushort)43)]
		static RpcFileDownloadImpl()
		{
			log = LogFactory.getLog(ClassLiteral<RpcFileDownloadImpl>.Value);
		}
	}
}
