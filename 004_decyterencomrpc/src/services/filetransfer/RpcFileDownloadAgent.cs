/*
 * Client-side agent that downloads a file by driving an RpcFileDownload proxy through a fixed call
 * sequence. It calls initializeDownload once, then continueDownload while blocks remain, then
 * completeDownload. An IncomingFileTransfer holds the local transfer state, receives each block
 * and reports progress and failures to listeners through the eventsSupport distributor. The proxy
 * must be set once, either by the proxy constructor or by setProxy, before downloadFile is called.
 * RPC runtime errors are reported as transfer failures with code 5, and when they happen
 * mid-transfer the server is first asked to cancel.
 */
using IKVM.Runtime;
using org.apache.commons.lang;
using System;
namespace de.cyteren.com.rpc.services.filetransfer
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/services/RpcAgent<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileDownload;>;")]
	[global::IKVM.Attributes.Implements(new global::System.String[] {
		"de.cyteren.com.rpc.services.RpcAgent"
	})]
	public class RpcFileDownloadAgent : global::java.lang.Object, RpcAgent
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;
		// Set at most once with a non-null value, because setProxy rejects a second assignment;
		// downloadFile uses it without a null check.
		private de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload fileDownloadProxy;
		[global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
		private global::de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 95, 110 })]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			eventsSupport.subscribeEvents(listener);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 106, 110 })]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			eventsSupport.unsubscribeEvents(listener);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new global::System.String[] {
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(82)]
		public virtual RpcFile downloadFile(global::System.String fileId)
		{
			return downloadFile(fileId, null);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 80, 136, 144, 103 })]
		public virtual void setProxy(de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload proxy)
		{
			if (fileDownloadProxy != null)
			{
				global::System.String message = "The proxy for this RpcFileDownloadAgent has allready been set.";
				throw new global::java.lang.IllegalStateException(message);
			}
			fileDownloadProxy = proxy;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new global::System.String[] {
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			48, 203, 110, 135, 109, 191, 0, 141, 204, 141,
			236, 69, 134, 149, 142, 109, 109, 130, 149, 142,
			109, 141, 159, 38, 130, 138, 135, 154, 130, 103,
			206, 185, 130, 223, 12
		})]
		public virtual RpcFile downloadFile(global::System.String fileId, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod)
		{
			global::org.apache.commons.lang.Validate.notEmpty(fileId, "fileId=empty");
			try
			{
				// The reply supplies the transfer id used for every later call, the file's
				// FileInfo and the initial transfer state.
				global::de.cyteren.com.rpc.services.filetransfer.common.InitializeDownloadResult result = fileDownloadProxy.initializeDownload(fileId, hashMethod);
				global::System.String fileTransferId = result.getFileTransferId();
				RpcFile downloadedFile = new RpcFile(fileId, result.getFileInfo());
				// The event distributor is cast to a single FileTransferEventListener, so the
				// transfer reaches every subscribed listener through one reference.
				global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer = new global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer(fileTransferId, downloadedFile, hashMethod, (FileTransferEventListener)eventsSupport.getEventsDistributor(), false);
				bool flag = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.FAILED == result.getFileTransferState();
				// A FAILED initial state means the server refused the request; the transfer is
				// failed with code 1 before any block is requested.
				if (flag)
				{
					incomingFileTransfer.failAndThrow(1, "The file transfer request was not accepted by the server.");
				}
				bool flag2 = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.RUNNING != result.getFileTransferState();
				// Any initial state other than RUNNING is handed to the transfer before it is
				// initialized, so the loop below can see that state on its first check.
				if (flag2)
				{
					incomingFileTransfer.setIncomingServerState(result.getFileTransferState());
				}
				try
				{
					incomingFileTransfer.initializeTransfer();
					// Pull loop: each continueDownload returns the server state and one block, and
					// the state is applied before the block is received. The loop stops once all
					// bytes have arrived or the local state is no longer RUNNING.
					for (;;)
					{
						bool flag3 = incomingFileTransfer.allBytesTransferred() || global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.RUNNING != incomingFileTransfer.getState();
						if (flag3)
						{
							break;
						}
						de.cyteren.com.rpc.services.filetransfer.common.ContinueDownloadResult continueDownloadResult = fileDownloadProxy.continueDownload(fileTransferId);
						incomingFileTransfer.setIncomingServerState(continueDownloadResult.getFileTransferState());
						incomingFileTransfer.receiveBlock(continueDownloadResult.getFileBlock());
					}
					bool flag4 = incomingFileTransfer.allBytesTransferred() && global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.RUNNING == incomingFileTransfer.getState();
					// completeDownload is called only when all bytes arrived and the transfer is
					// still RUNNING; in every other case the file is returned without calling
					// completeDownload.
					if (flag4)
					{
						de.cyteren.com.rpc.services.filetransfer.common.CompleteDownloadResult completeDownloadResult = fileDownloadProxy.completeDownload(fileTransferId);
						incomingFileTransfer.setIncomingServerState(completeDownloadResult.getFileTransferState());
						// The file-end data from the server is handed to completeTransfer after
						// the server's final state has been applied.
						incomingFileTransfer.completeTransfer(completeDownloadResult.getFileEnd());
					}
					return downloadedFile;
				}
				catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException ex)
				{
					bool flag5 = ex.getCode() == 2;
					// Only failures with code 2 lead to a server-side cancel; in every case the
					// same exception is rethrown.
					if (flag5)
					{
						cancelDownloadSilently(incomingFileTransfer);
					}
					throw;
				}
				catch (RpcRuntimeException ex)
				{
					// An RPC error mid-transfer first cancels the transfer on the server, then
					// reports a failure with code 5 that carries the original exception as its
					// cause.
					cancelDownloadSilently(incomingFileTransfer);
					incomingFileTransfer.failAndThrow(5, "An exception occurred during an XML-RPC call.", ex);
				}
			}
			catch (RpcRuntimeException ex)
			{
				// Handles RPC errors raised before the inner try, such as from initializeDownload,
				// when no transfer exists to report through. A transfer with null id and null file
				// is built only to pass the failure, with code 5, to listeners.
				new global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer(null, null, hashMethod, (FileTransferEventListener)eventsSupport.getEventsDistributor(), false).failAndThrow(5, "An exception occurred during an XML-RPC call.", ex);
			}
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 123, 255, 9, 69, 226, 61, 129, 144 })]
		private void cancelDownloadSilently(global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer transfer)
		{
			try
			{
				fileDownloadProxy.cancelDownload(transfer.getId());
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if ((object)ex2 == null)
				{
					throw;
				}
				log.info("Exception while cancelling file download.", ex2);
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 6, 232, 57, 240, 73 })]
		public RpcFileDownloadAgent() : base()
		{
			eventsSupport = new global::de.cyteren.com.rpc.common.events.EventsProviderSupport(global::ikvm.@internal.ClassLiteral<FileTransferEventListener>.Value);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 17, 232, 46, 240, 83, 105 })]
		public RpcFileDownloadAgent(de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload proxy) : base()
		{
			eventsSupport = new global::de.cyteren.com.rpc.common.events.EventsProviderSupport(global::ikvm.@internal.ClassLiteral<FileTransferEventListener>.Value);
			setProxy(proxy);
		}
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileDownload;>;")]
		[global::IKVM.Attributes.LineNumberTable(186)]
		public virtual global::java.lang.Class getProxyType()
		{
			return global::ikvm.@internal.ClassLiteral<de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload>.Value;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(41)]
		public virtual void setProxy(global::System.Object x0)
		{
			global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload proxy = (global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload)x0;
			setProxy(proxy);
		}
		[global::IKVM.Attributes.LineNumberTable(44)]
		static RpcFileDownloadAgent()
		{
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<RpcFileDownloadAgent>.Value);
		}
	}
}
