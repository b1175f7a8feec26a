/*
 * Carries the final result of a download as two fields marked for RPC transfer: the transfer state
 * and the FileEnd holding the file digest. The parameterless constructor leaves both fields null;
 * the other constructor sets them, and the getters return them as stored.
 */
using System;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class CompleteDownloadResult : java.lang.Object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;
		
		[RpcValue]
		private FileEnd fileEnd;

		
		[LineNumberTable(new byte[] {159, 166, 136})]
		public CompleteDownloadResult()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 171, 104, 103, 103
		})]
		public CompleteDownloadResult(FileTransfer.State fileTransferState, FileEnd fileTransferEnd)
		{
			this.fileTransferState = fileTransferState;
			fileEnd = fileTransferEnd;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return fileTransferState;
		}

		public virtual FileEnd getFileEnd()
		{
			return fileEnd;
		}
	}
}
