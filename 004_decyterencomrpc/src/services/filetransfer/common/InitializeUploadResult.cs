/*
 * Carries the reply to an upload initialization, holding only the transfer id and its state in
 * RPC-marked fields read back by getters.
 */
using System;
using de.cyteren.com.rpc.annotation;


namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class InitializeUploadResult : Object
	{
		[RpcValue]
		private string fileTransferId;

		[RpcValue]
		private FileTransfer.State fileTransferState;

		public virtual string getFileTransferId()
		{
			return fileTransferId;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return fileTransferState;
		}

		public InitializeUploadResult()
		{
		}

		public InitializeUploadResult(string fileTransferId, FileTransfer.State fileTransferState)
		{
			// The id is kept exactly as passed, null included, with none of the trimming the
			// download result applies.
			this.fileTransferId = fileTransferId;
			this.fileTransferState = fileTransferState;
		}
	}
}
