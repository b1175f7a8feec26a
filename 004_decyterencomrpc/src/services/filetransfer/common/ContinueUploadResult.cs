/*
 * Carries the state returned by each continueUpload call; RpcFileUploadAgent feeds it to the
 * tracker, and a value other than RUNNING ends its block loop. The parameterless constructor
 * leaves the state null.
 */
using System;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class ContinueUploadResult : java.lang.Object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		
		[LineNumberTable(new byte[] {159, 162, 136})]
		public ContinueUploadResult()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 167, 104, 103
		})]
		public ContinueUploadResult(FileTransfer.State fileTransferState)
		{
			this.fileTransferState = fileTransferState;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return fileTransferState;
		}
	}
}
