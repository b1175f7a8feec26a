/*
 * Uploads a local file to a remote file-transfer endpoint through an RpcFileUpload proxy, in three
 * phases. First, initializeUpload returns a transfer id and a state. Next, continueUpload sends
 * blocks taken from an OutgoingFileTransfer until all bytes are sent or the state leaves RUNNING.
 * Last, completeUpload sends the file end. The proxy must be set once, through setProxy or the
 * proxy constructor, before any upload, and the shorter uploadFile overloads fill the missing
 * arguments with null and pass them to the full one. Listeners added with addEventListener are
 * reached through one event distributor, which each OutgoingFileTransfer receives and which also
 * hears of failures in the initial call.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.common.events;
using de.cyteren.com.rpc.services.filetransfer.common;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using org.apache.commons.lang;
using org.apache.commons.logging;
using ikvm.@internal;

namespace de.cyteren.com.rpc.services.filetransfer
{
	[Implements(new string[] { "de.cyteren.com.rpc.services.RpcAgent" })]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/services/RpcAgent<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileUpload;>;")]
	public class RpcFileUploadAgent : java.lang.Object, RpcAgent
	{
		// Class-wide logger set in the static constructor; in this class its only use is to record
		// failed cancel calls.
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;
		
		// Remote upload endpoint, null until setProxy stores it; every upload step goes through
		// it, so an upload started before a proxy is set fails at the first proxy call.
		private de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload fileUploadProxy;
		
		// Holds the subscribed FileTransferEventListener instances; its distributor object is the
		// one listener that transfers and the initial-call failure path notify.
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
		private EventsProviderSupport eventsSupport;

		[LineNumberTable(new byte[]
		{
			160, 182, 110
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			eventsSupport.unsubscribeEvents(listener);
		}
		
		[LineNumberTable(new byte[]
		{
			160, 171, 110
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			eventsSupport.subscribeEvents(listener);
		}

		[LineNumberTable((ushort) 135), MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, string filename, string mimeType, File file)
		{
			// Passes a null hash method; the five-argument overload hands it unchanged to
			// initializeUpload and to OutgoingFileTransfer.
			return this.uploadFile(description, filename, mimeType, (FileTransfer.HashMethod) null, file);
		}

		[LineNumberTable(new byte[]
		{
			160, 156, 136, 144, 103
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setProxy(de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload proxy)
		{
			// The proxy can be set only once: a second call while one is stored throws
			// IllegalStateException and keeps the first. Only a non-null field blocks, so storing
			// null leaves the agent open to a later setProxy.
			if (this.fileUploadProxy != null)
			{
				string message = "The proxy for this FiletransferAgent has allready been set.";
				throw new java.lang.IllegalStateException(message);
			}
			this.fileUploadProxy = proxy;
		}

		[LineNumberTable((ushort) 111), MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, string filename, File file)
		{
			// Example chain: uploadFile("d", "a.txt", f) calls this overload with mimeType null,
			// which in turn calls the full overload with hashMethod null as well.
			return this.uploadFile(description, filename, (string) null, file);
		}
		
		[LineNumberTable(new byte[]
		{
			113, 139, 194, 111, 135, 106, 191, 2, 149, 205,
			141, 237, 69, 137, 183, 137, 144, 110, 103, 130,
			183, 137, 144, 110, 135, 159, 38, 130, 138, 136,
			154, 130, 104, 207, 185, 130, 208, 151
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, string filename, string mimeType, FileTransfer.HashMethod hashMethod, File file)
		{
			// Built once, the same FileInfo is sent to the server in initializeUpload and kept
			// inside the returned RpcFile.
			FileInfo fileInfo = new FileInfo(file, description, filename, mimeType);
			try
			{
				// First round trip: the server returns its initial state and the id that every
				// later continueUpload, completeUpload and cancelUpload call uses.
				de.cyteren.com.rpc.services.filetransfer.common.InitializeUploadResult uploadResult = this.fileUploadProxy.initializeUpload(fileInfo, hashMethod);
				string fileTransferId = uploadResult.getFileTransferId();
				RpcFile rpcFile = new RpcFile(fileTransferId, file, fileInfo);
				// Built before the acceptance check, because that check reports its failure
				// through this tracker, whose listener is the events distributor.
				de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer outgoingTransfer = new de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer(fileTransferId, rpcFile, hashMethod, (FileTransferEventListener) this.eventsSupport.getEventsDistributor(), false);
				// A FAILED state or an empty id (StringUtils.isEmpty also counts null) means the
				// server refused the request, which is reported with code 1.
				if (FileTransfer.State.FAILED.Equals(uploadResult.getFileTransferState()) || StringUtils.isEmpty(fileTransferId))
				{
					outgoingTransfer.failAndThrow(1, "The file transfer request was not accepted by the server.");
				}
				// Only a state other than RUNNING is handed to the tracker here; a RUNNING reply
				// leaves the tracker's state as constructed.
				if (!FileTransfer.State.RUNNING.Equals(uploadResult.getFileTransferState()))
				{
					outgoingTransfer.setIncomingServerState(uploadResult.getFileTransferState());
				}
				try
				{
					// Prepares the tracker to read from the file before the first block is
					// requested.
					outgoingTransfer.initializeTransfer(file);
					// Sends one block per round trip and feeds each reply's state back before the
					// next check, so a server state other than RUNNING stops the loop even while
					// bytes remain.
					while (!outgoingTransfer.allBytesTransferred() && FileTransfer.State.RUNNING.Equals(outgoingTransfer.getState()))
					{
						FileBlock blockToSend = outgoingTransfer.getBlockToSend();
						de.cyteren.com.rpc.services.filetransfer.common.ContinueUploadResult newState = this.fileUploadProxy.continueUpload(fileTransferId, blockToSend);
						outgoingTransfer.setIncomingServerState(newState.getFileTransferState());
						outgoingTransfer.signalProgress();
					}
					// The file end is sent only when every byte went out and the state is still
					// RUNNING; otherwise completeUpload is skipped and rpcFile is still returned,
					// unless a call above threw.
					if (outgoingTransfer.allBytesTransferred() && FileTransfer.State.RUNNING.Equals(outgoingTransfer.getState()))
					{
						FileEnd fileEnd = outgoingTransfer.getEndToSend();
						de.cyteren.com.rpc.services.filetransfer.common.CompleteUploadResult completeUploadResult = this.fileUploadProxy.completeUpload(fileTransferId, fileEnd);
						outgoingTransfer.setIncomingServerState(completeUploadResult.getFileTransferState());
						outgoingTransfer.completeTransfer();
					}
					return rpcFile;
				}
				catch (FileTransferFailedException ex2)
				{
					// Only failure code 2 sends a cancel request to the server; failures with
					// other codes are rethrown without one, and throw; keeps the original stack.
					if (ex2.getCode() == 2)
					{
						this.cancelUploadSilently(outgoingTransfer);
					}
					throw;
				}
				catch (RpcRuntimeException re)
				{
					// An RPC error during the block transfer first asks the server to cancel, then
					// reports failure code 5 through the tracker, with the RPC exception as cause.
					this.cancelUploadSilently(outgoingTransfer);
					outgoingTransfer.failAndThrow(5, "An exception occurred during an XML-RPC call.", re);
				}
				return null;
			}
			catch (RpcRuntimeException rre)
			{
				// Catches RPC errors raised outside the inner try, such as from initializeUpload,
				// where no tracker may exist yet. Code 5 and a null second argument are used here,
				// the listeners are told directly, and the exception is then thrown.
				FileTransferFailedException ex5 = new FileTransferFailedException(5, null, "An exception occurred during an XML-RPC call.", rre);
				((FileTransferEventListener) this.eventsSupport.getEventsDistributor()).fileTransferFailed(ex5);
				throw ex5;
			}
		}

		// Asks the server to cancel the transfer by its id, so that a failed cancel cannot replace
		// the exception already being handled.
		[LineNumberTable(new byte[]
		{
			160, 135, 255, 9, 69, 226, 61, 129, 144
		}), MethodImpl(MethodImplOptions.NoInlining)]
		private void cancelUploadSilently(de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer outgoingTransfer)
		{
			try
			{
				this.fileUploadProxy.cancelUpload(outgoingTransfer.getId());
			}
			catch (System.Exception ex)
			{
				// Exceptions that map to a java.lang.Exception are logged at info level and
				// swallowed; any other throwable maps to null and is rethrown unchanged.
				java.lang.Exception ex3 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex3 == null)
				{
					throw;
				}
				log.info("Exception while cancelling file upload.", ex3);
			}
		}

		[LineNumberTable(new byte[]
		{
			8, 232, 57, 240, 73
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public RpcFileUploadAgent()
		{
			// Creates listener support typed to FileTransferEventListener; the proxy stays null
			// until setProxy is called.
			eventsSupport = new EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
		}

		
		[LineNumberTable(new byte[]
		{
			19, 232, 46, 240, 83, 105
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public RpcFileUploadAgent(de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload proxy)
		{
			eventsSupport = new EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
			// Goes through setProxy, so the set-once rule applies; passing null leaves the agent
			// waiting for a later setProxy.
			this.setProxy(proxy);
		}

		[LineNumberTable((ushort) 89), MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
		public virtual RpcFile uploadFile(string description, File file)
		{
			// Passes a null filename; further down the chain the mime type and hash method become
			// null too.
			return this.uploadFile(description, (string) null, file);
		}

		[Signature("()Ljava/lang/Class<Lde/cyteren/com/rpc/services/filetransfer/common/RpcFileUpload;>;"), LineNumberTable((ushort) 262)]
		public virtual java.lang.Class getProxyType()
		{
			// Reports the proxy interface this agent expects, which is the type the typed setProxy
			// accepts.
			return ClassLiteral<de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload>.Value;
		}
		
		
		[LineNumberTable((ushort) 44), MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		public virtual void setProxy(object x0)
		{
			// Untyped entry for callers that hold the agent through its generic agent interface.
			// The cast fails if x0 is not an RpcFileUpload, and the typed setProxy then applies
			// the set-once rule.
			this.setProxy((de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload) x0);
		}

		[LineNumberTable((ushort) 46)]
		static RpcFileUploadAgent()
		{
			log = LogFactory.getLog(ClassLiteral<RpcFileUploadAgent>.Value);
		}
	}
}
