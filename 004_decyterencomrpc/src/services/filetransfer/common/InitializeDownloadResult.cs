/*
 * Carries the reply to a download initialization: the transfer id, its state and the file's info,
 * held in RPC-marked fields and read back through getters. The no-argument constructor leaves all
 * three unset.
 */
using System;
using de.cyteren.com.rpc.annotation;
using org.apache.commons.lang;


namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class InitializeDownloadResult : Object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		[RpcValue]
		private FileInfo fileInfo;

		[RpcValue]
		private string fileTransferId;

		public virtual string getFileTransferId()
		{
			return fileTransferId;
		}

		public virtual FileInfo getFileInfo()
		{
			return fileInfo;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return fileTransferState;
		}

		public InitializeDownloadResult()
		{
		}

		public InitializeDownloadResult(string fileTransferId, FileTransfer.State fileTransferState, FileInfo fileInfo)
		{
			// trimToEmpty turns null into an empty string and strips surrounding whitespace, so "
			// abc " is stored as "abc".
			this.fileTransferId = StringUtils.trimToEmpty(fileTransferId);
			this.fileTransferState = fileTransferState;
			this.fileInfo = fileInfo;
		}
	}
}
