/*
 * Adapts the older string-and-boolean file transfer interface onto RpcFileUpload, turning each
 * call's result into an id or a success flag. A client calls initializeTransfer, then sendBlock
 * for each block, then finishTransfer with the whole-file digest, passing the returned id each
 * time.
 */
#nullable enable

using de.cyteren.com.rpc;
using de.cyteren.com.rpc.services.filetransfer.common;
using org.apache.commons.logging;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	public class RpcFiletransferLegacyAdapter : global::java.lang.Object, global::de.cyteren.com.rpc.services.filetransfer.common.RpcFiletransferLegacy
	{
		public RpcFiletransferLegacyAdapter(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload fileUpload)
		{
			this.fileUpload = fileUpload;
		}

		public virtual string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName)
		{
			// The size is parsed before the try, so a non-numeric fileSize throws to the caller
			// instead of yielding the empty string.
			long num = global::java.lang.Long.parseLong(fileSize);
			global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod;
			global::de.cyteren.com.rpc.services.filetransfer.common.InitializeUploadResult initializeUploadResult;
			try
			{
				// digestName is looked up by name as a HashMethod. An IllegalArgumentException
				// raised here or by initializeUpload is logged and yields the empty string.
				hashMethod = global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.valueOf(digestName);
				initializeUploadResult = this.fileUpload.initializeUpload(new FileInfo(description, fileName, mimeType, num), hashMethod);
				if (global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.IN_PROGRESS == initializeUploadResult.getFileTransferState())
				{
					return initializeUploadResult.getFileTransferId();
				}
			}
			catch (global::java.lang.IllegalArgumentException ex)
			{
				global::de.cyteren.com.rpc.services.filetransfer.service.RpcFiletransferLegacyAdapter.log.info("Could not initialize file upload.", ex);
			}
			// The empty string stands for every failure, including a transfer that starts in any
			// state other than IN_PROGRESS.
			return "";
		}

		public virtual bool sendBlock(string fileId, int blockNumber, byte[] block, byte[] blockDigest)
		{
			// True only while the transfer stays IN_PROGRESS after the block. A failed block, an
			// unknown id or a timed-out transfer all give false.
			if (global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.IN_PROGRESS == this.fileUpload.continueUpload(fileId, new global::de.cyteren.com.rpc.services.filetransfer.common.FileBlock(block, blockDigest)).getFileTransferState())
			{
				return true;
			}
			return false;
		}

		public virtual bool finishTransfer(string fileId, byte[] fileDigest)
		{
			// True only when the end record leaves the transfer COMPLETED. Any other state,
			// including TIMEOUT for an unknown id, gives false.
			if (global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.COMPLETED == this.fileUpload.completeUpload(fileId, new global::de.cyteren.com.rpc.services.filetransfer.common.FileEnd(fileDigest)).getFileTransferState())
			{
				return true;
			}
			return false;
		}

		static RpcFiletransferLegacyAdapter()
		{
			global::de.cyteren.com.rpc.services.filetransfer.service.RpcFiletransferLegacyAdapter.log = global::org.apache.commons.logging.LogFactory.getLog(typeof(global::de.cyteren.com.rpc.services.filetransfer.service.RpcFiletransferLegacyAdapter));
		}

		private static global::org.apache.commons.logging.Log log;

		private global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload fileUpload;
	}
}
