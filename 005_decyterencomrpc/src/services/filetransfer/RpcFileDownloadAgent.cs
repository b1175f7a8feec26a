/*
 * Drives a client-side file download over an RPC proxy in three phases. An initialize call returns
 * a transfer id, the server's file info and a state; repeated continue calls each fetch one block;
 * a final complete call delivers the file end. An IncomingFileTransfer holds the local state of
 * one download and reports events through the distributor of the shared eventsSupport, so
 * listeners added via addEventListener see every transfer this agent runs. The proxy must be set
 * once, through the constructor or setProxy, before downloadFile is called. RPC errors become
 * FileTransferFailedException, with a best-effort cancel sent when a transfer object exists.
 */
#define TRACE
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace de.cyteren.com.rpc.services.filetransfer
{
	[Implements(new string[] { "de.cyteren.com.rpc.services.RpcAgent" })]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/services/RpcAgent<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileDownload;>;")]
	public class RpcFileDownloadAgent : java.lang.Object, RpcAgent
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static org.apache.commons.logging.Log log;
		
		// Set at most once and null until the proxy constructor or setProxy supplies it; every RPC
		// in downloadFile and cancelDownloadSilently goes through it.
		private de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload fileDownloadProxy;
		
		// Holds the subscribed listeners; its distributor, cast to FileTransferEventListener, is
		// handed to each IncomingFileTransfer so transfer events fan out to all of them.
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
		private de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 95, 108
		})]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 106, 108
		})]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}
		
		// Downloads with a null hash method, which is passed unchanged to the server and to the
		// IncomingFileTransfer.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		[LineNumberTable(82)]
		public virtual RpcFile downloadFile(string fileId)
		{
			return this.downloadFile(fileId, null);
		}
		
		// A second call while a proxy is already set throws IllegalStateException. Passing null
		// while none is set leaves the field null, so a later call can still set it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 80, 136, 144, 103
		})]
		public virtual void setProxy(de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload proxy)
		{
			if (this.fileDownloadProxy != null)
			{
				string _message = "The proxy for this RpcFileDownloadAgent has allready been set.";
				throw new java.lang.IllegalStateException(_message);
			}
			this.fileDownloadProxy = proxy;
		}
		
		// Returns the RpcFile built from fileId and the server's file info; the same object is
		// given to the IncomingFileTransfer that receives the blocks.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		[LineNumberTable(new byte[]
		{
			48, 203, 110, 135, 109,
			191, 0, 141, 204, 141,
			236, 69, 134, 149, 142,
			109, 109, 130, 149, 142,
			109, 141, 159, 32, 130,
			138, 135, 154, 130, 103,
			206, 185, 130, 223, 12
		})]
		public virtual RpcFile downloadFile(string fileId, FileTransfer.HashMethod hashMethod)
		{
			// Rejects a null or empty fileId with IllegalArgumentException before any RPC is made.
			org.apache.commons.lang.Validate.notEmpty(fileId, "fileId=empty");
			try
			{
				// An RpcRuntimeException from this call, or anywhere before the inner try, is
				// handled by the outer catch below.
				de.cyteren.com.rpc.services.filetransfer.common.InitializeDownloadResult initializeDownload = this.fileDownloadProxy.initializeDownload(fileId, hashMethod);
				string fileTransferId = initializeDownload.getFileTransferId();
				RpcFile rpcFile = new RpcFile(fileId, initializeDownload.getFileInfo());
				de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer = new de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer(fileTransferId, rpcFile, hashMethod, (FileTransferEventListener)this.eventsSupport.getEventsDistributor(), false);
				// A CANCELLED reply means the server refused the request; the failure is raised
				// outside the inner try, so no cancel call is sent for it.
				if (FileTransfer.State.CANCELLED == initializeDownload.getFileTransferState())
				{
					incomingFileTransfer.failAndThrow(1, "The file transfer request was not accepted by the server.");
				}
				// Any other non-IN_PROGRESS state is passed to the transfer before
				// initializeTransfer; the loop and completion below run only while the transfer's
				// own state is IN_PROGRESS.
				if (FileTransfer.State.IN_PROGRESS != initializeDownload.getFileTransferState())
				{
					incomingFileTransfer.setIncomingServerState(initializeDownload.getFileTransferState());
				}
				FileTransferFailedException ex;
				try
				{
					incomingFileTransfer.initializeTransfer();
					// Each pass fetches one block, applies the server state before receiving it,
					// and stops once all bytes have arrived or the state leaves IN_PROGRESS.
					while (!incomingFileTransfer.allBytesTransferred() && incomingFileTransfer.getState() == FileTransfer.State.IN_PROGRESS)
					{
						de.cyteren.com.rpc.services.filetransfer.common.ContinueDownloadResult continueDownload = this.fileDownloadProxy.continueDownload(fileTransferId);
						incomingFileTransfer.setIncomingServerState(continueDownload.getFileTransferState());
						incomingFileTransfer.receiveBlock(continueDownload.getFileBlock());
					}
					// Completion is requested only when every byte arrived and the transfer is
					// still IN_PROGRESS; otherwise rpcFile is returned without the complete call.
					if (incomingFileTransfer.allBytesTransferred() && incomingFileTransfer.getState() == FileTransfer.State.IN_PROGRESS)
					{
						de.cyteren.com.rpc.services.filetransfer.common.CompleteDownloadResult completeDownload = this.fileDownloadProxy.completeDownload(fileTransferId);
						incomingFileTransfer.setIncomingServerState(completeDownload.getFileTransferState());
						incomingFileTransfer.completeTransfer(completeDownload.getFileEnd());
					}
					return rpcFile;
				}
				catch (FileTransferFailedException ex2)
				{
					ex = ex2;
				}
				catch (RpcRuntimeException ex3)
				{
					RpcRuntimeException _exception = ex3;
					// The server is asked to cancel first, then the RPC error is reported as
					// failure code 5 through the transfer; return null is reached only if
					// failAndThrow returns.
					this.cancelDownloadSilently(incomingFileTransfer);
					incomingFileTransfer.failAndThrow(5, "An exception occurred during an XML-RPC call.", _exception);
					return null;
				}
				FileTransferFailedException _exception2 = ex;
				// Only failures with code 2 send a cancel to the server; every caught
				// FileTransferFailedException is then rethrown unchanged.
				if (_exception2.getCode() == 2)
				{
					this.cancelDownloadSilently(incomingFileTransfer);
				}
				throw _exception2;
			}
			catch (RpcRuntimeException ex4)
			{
				RpcRuntimeException _exception3 = ex4;
				// No usable transfer exists here, so a throwaway IncomingFileTransfer with null id
				// and file is built only to notify listeners and raise code 5; the return below is
				// reached only if failAndThrow returns.
				new de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer(null, null, hashMethod, (FileTransferEventListener)this.eventsSupport.getEventsDistributor(), false).failAndThrow(5, "An exception occurred during an XML-RPC call.", _exception3);
			}
			return null;
		}
		
		// Sends a cancel for the transfer's id without letting a Java exception escape, so the
		// caller's own failure is the one that propagates.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			123, 255, 9, 69, 226,
			61, 129, 144
		})]
		private void cancelDownloadSilently(de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingTransfer)
		{
			try
			{
				this.fileDownloadProxy.cancelDownload(incomingTransfer.getId());
			}
			catch (Exception ex)
			{
				// Exceptions that do not map to java.lang.Exception are rethrown unchanged; the
				// rest are only logged at info level.
				java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				java.lang.Exception e = ex2;
				RpcFileDownloadAgent.log.info("Exception while cancelling file download.", e);
			}
		}
		
		// Leaves the proxy unset, so setProxy must be called before downloadFile.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			6, 232, 57, 240, 73
		})]
		public RpcFileDownloadAgent()
		{
			this.eventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
		}
		
		// A null proxy here leaves the agent in the same state as the no-argument constructor,
		// since setProxy simply stores it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			17, 232, 46, 240, 83,
			103
		})]
		public RpcFileDownloadAgent(de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload proxy)
		{
			this.eventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
			this.setProxy(proxy);
		}
		
		[Signature("()Ljava/lang/Class<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileDownload;>;")]
		[LineNumberTable(186)]
		public virtual java.lang.Class getProxyType()
		{
			return ClassLiteral<de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload>.Value;
		}
		
		// Untyped entry point for RpcAgent callers; the cast throws InvalidCastException for an
		// object that is not an RpcFileDownload, before the one-time check runs.
		[LineNumberTable(41)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void setProxy(object x0)
		{
			this.setProxy((de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload)x0);
		}
		
		// One logger per class, used only to record swallowed cancel errors.
		[LineNumberTable(44)]
		static RpcFileDownloadAgent()
		{
			RpcFileDownloadAgent.log = org.apache.commons.logging.LogFactory.getLog(ClassLiteral<RpcFileDownloadAgent>.Value);
		}
	}
}
