/*
 * Carries the state returned by completeUpload, which RpcFileUploadAgent passes to
 * setIncomingServerState before it completes the transfer. The parameterless constructor leaves
 * the state null.
 */
using System;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class CompleteUploadResult : java.lang.Object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		
		[LineNumberTable(new byte[] {159, 162, 136})]
		public CompleteUploadResult()
		{
		}
		
		[LineNumberTable(new byte[]
		{
			159, 167, 104, 103
		})]
		public CompleteUploadResult(FileTransfer.State fileTransferState)
		{
			this.fileTransferState = fileTransferState;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return fileTransferState;
		}
	}
}
