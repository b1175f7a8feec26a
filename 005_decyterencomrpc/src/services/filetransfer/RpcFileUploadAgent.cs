/*
 * Drives a client-side file upload over an RPC proxy in three phases. An initialize call sends the
 * local file's FileInfo and returns a transfer id and state; continue calls each send one block
 * taken from an OutgoingFileTransfer; a complete call sends the file end. The OutgoingFileTransfer
 * holds local progress and reports events through the distributor of the shared eventsSupport, so
 * every registered listener sees each upload. The proxy must be set once, by constructor or
 * setProxy, before uploading. Shorter uploadFile overloads fill missing arguments with null and
 * funnel into the five-argument version, which maps RPC errors to FileTransferFailedException.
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
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/services/RpcAgent<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileUpload;>;")]
	public class RpcFileUploadAgent : java.lang.Object, RpcAgent
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static org.apache.commons.logging.Log log;
		
		// Null until the proxy constructor or setProxy supplies it, and never replaced afterwards;
		// all upload and cancel RPCs go through it.
		private de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload fileUploadProxy;
		
		// Its distributor, cast to FileTransferEventListener, is the single listener given to each
		// OutgoingFileTransfer and to the early-failure path, fanning events out to every
		// subscriber.
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
		private de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 182, 108
		})]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 171, 108
		})]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}
		
		// Passes a null hash method to the five-argument version, which forwards it to both the
		// server and the OutgoingFileTransfer.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(135)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, string filename, string mimeType, java.io.File file)
		{
			return this.uploadFile(description, filename, mimeType, null, file);
		}
		
		// A second call while a proxy is set throws IllegalStateException; passing null while
		// unset keeps the field null, so a later call can still set it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 156, 136, 144, 103
		})]
		public virtual void setProxy(de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload proxy)
		{
			if (this.fileUploadProxy != null)
			{
				string _message = "The proxy for this FiletransferAgent has allready been set.";
				throw new java.lang.IllegalStateException(_message);
			}
			this.fileUploadProxy = proxy;
		}
		
		// Passes a null mimeType on to the four-argument overload.
		[LineNumberTable(111)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, string filename, java.io.File file)
		{
			return this.uploadFile(description, filename, null, file);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			113, 139, 194, 111, 135,
			106, 191, 2, 149, 205,
			141, 237, 69, 137, 183,
			137, 144, 110, 103, 130,
			183, 137, 144, 110, 135,
			159, 32, 130, 138, 136,
			154, 130, 104, 207, 185,
			130, 208, 151
		})]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, string filename, string mimeType, FileTransfer.HashMethod hashMethod, java.io.File file)
		{
			// Built outside the try, so anything FileInfo throws reaches the caller without
			// listener notification.
			FileInfo fileInfo = new FileInfo(file, description, filename, mimeType);
			try
			{
				de.cyteren.com.rpc.services.filetransfer.common.InitializeUploadResult initializeUpload = this.fileUploadProxy.initializeUpload(fileInfo, hashMethod);
				string fileTransferId = initializeUpload.getFileTransferId();
				// The RpcFile here is keyed by the server's transfer id and keeps the local file,
				// whereas the download side keys it by the file id.
				RpcFile rpcFile = new RpcFile(fileTransferId, file, fileInfo);
				de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer outgoingFileTransfer = new de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer(fileTransferId, rpcFile, hashMethod, (FileTransferEventListener)this.eventsSupport.getEventsDistributor(), false);
				// The upload counts as refused when the server answers CANCELLED or returns a null
				// or empty transfer id; the failure is raised outside the inner try, so no cancel
				// call follows.
				if (FileTransfer.State.CANCELLED == initializeUpload.getFileTransferState() || org.apache.commons.lang.StringUtils.isEmpty(fileTransferId))
				{
					outgoingFileTransfer.failAndThrow(1, "The file transfer request was not accepted by the server.");
				}
				// Other non-IN_PROGRESS states are applied before initializeTransfer; the loop and
				// completion run only while the transfer's state is IN_PROGRESS.
				if (FileTransfer.State.IN_PROGRESS != initializeUpload.getFileTransferState())
				{
					outgoingFileTransfer.setIncomingServerState(initializeUpload.getFileTransferState());
				}
				FileTransferFailedException ex;
				try
				{
					outgoingFileTransfer.initializeTransfer(file);
					// Each pass takes the next block from the transfer, sends it, applies the
					// returned server state, then calls signalProgress; it ends once all bytes are
					// sent or the state leaves IN_PROGRESS.
					while (!outgoingFileTransfer.allBytesTransferred() && outgoingFileTransfer.getState() == FileTransfer.State.IN_PROGRESS)
					{
						de.cyteren.com.rpc.services.filetransfer.common.FileBlock blockToSend = outgoingFileTransfer.getBlockToSend();
						de.cyteren.com.rpc.services.filetransfer.common.ContinueUploadResult continueUpload = this.fileUploadProxy.continueUpload(fileTransferId, blockToSend);
						outgoingFileTransfer.setIncomingServerState(continueUpload.getFileTransferState());
						outgoingFileTransfer.signalProgress();
					}
					// The file end is taken and sent only when every byte went out and the state
					// is still IN_PROGRESS; otherwise rpcFile is returned without completing.
					if (outgoingFileTransfer.allBytesTransferred() && outgoingFileTransfer.getState() == FileTransfer.State.IN_PROGRESS)
					{
						de.cyteren.com.rpc.services.filetransfer.common.FileEnd endToSend = outgoingFileTransfer.getEndToSend();
						de.cyteren.com.rpc.services.filetransfer.common.CompleteUploadResult completeUpload = this.fileUploadProxy.completeUpload(fileTransferId, endToSend);
						outgoingFileTransfer.setIncomingServerState(completeUpload.getFileTransferState());
						outgoingFileTransfer.completeTransfer();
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
					// An RPC error mid-transfer first sends a cancel, then raises code 5 through
					// the transfer; return null is reached only if failAndThrow returns.
					this.cancelUploadSilently(outgoingFileTransfer);
					outgoingFileTransfer.failAndThrow(5, "An exception occurred during an XML-RPC call.", _exception);
					return null;
				}
				FileTransferFailedException _exception2 = ex;
				// Only failures with code 2 trigger a cancel; all caught
				// FileTransferFailedExceptions are rethrown as is.
				if (_exception2.getCode() == 2)
				{
					this.cancelUploadSilently(outgoingFileTransfer);
				}
				throw _exception2;
			}
			catch (RpcRuntimeException ex4)
			{
				RpcRuntimeException _exception3 = ex4;
				// An RpcRuntimeException raised outside the inner try is wrapped as code 5 with a
				// null second argument, delivered to every listener through the distributor, and
				// then thrown; no temporary transfer object is built here.
				FileTransferFailedException _exception4 = new FileTransferFailedException(5, null, "An exception occurred during an XML-RPC call.", _exception3);
				((FileTransferEventListener)this.eventsSupport.getEventsDistributor()).fileTransferFailed(_exception4);
				throw _exception4;
			}
		}
		
		// Asks the server to cancel by the transfer's id; a Java exception from that call is
		// logged at info and dropped, so the caller's original failure is what propagates.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 135, 255, 9, 69,
			226, 61, 129, 144
		})]
		private void cancelUploadSilently(de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer outgoingTransfer)
		{
			try
			{
				this.fileUploadProxy.cancelUpload(outgoingTransfer.getId());
			}
			catch (Exception ex)
			{
				// Only exceptions that map to java.lang.Exception are swallowed; anything else is
				// rethrown unchanged.
				java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				java.lang.Exception e = ex2;
				RpcFileUploadAgent.log.info("Exception while cancelling file upload.", e);
			}
		}
		
		// Leaves the proxy unset, so setProxy must be called before any uploadFile.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			8, 232, 57, 240, 73
		})]
		public RpcFileUploadAgent()
		{
			this.eventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
		}
		
		// eventsSupport exists before setProxy runs; a null proxy leaves the agent as the
		// no-argument constructor would.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			19, 232, 46, 240, 83,
			103
		})]
		public RpcFileUploadAgent(de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload proxy)
		{
			this.eventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
			this.setProxy(proxy);
		}
		
		// Shortest overload: uploadFile(d, f) calls uploadFile(d, null, f), then uploadFile(d,
		// null, null, f), reaching the five-argument version with filename, mimeType and
		// hashMethod all null.
		[LineNumberTable(89)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, java.io.File file)
		{
			return this.uploadFile(description, null, file);
		}
		
		[LineNumberTable(262)]
		[Signature("()Ljava/lang/Class<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileUpload;>;")]
		public virtual java.lang.Class getProxyType()
		{
			return ClassLiteral<de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload>.Value;
		}
		
		// Untyped entry point for RpcAgent callers; a non-RpcFileUpload argument throws
		// InvalidCastException before the one-time check.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(44)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void setProxy(object x0)
		{
			this.setProxy((de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload)x0);
		}
		
		// One logger per class, used only by cancelUploadSilently.
		[LineNumberTable(46)]
		static RpcFileUploadAgent()
		{
			RpcFileUploadAgent.log = org.apache.commons.logging.LogFactory.getLog(ClassLiteral<RpcFileUploadAgent>.Value);
		}
	}
}
