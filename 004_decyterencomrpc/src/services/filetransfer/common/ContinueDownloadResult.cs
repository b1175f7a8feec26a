/*
 * Carries one step of a download as two fields marked for RPC transfer: the transfer state and the
 * next FileBlock. The parameterless constructor leaves both fields null; the two-argument
 * constructor stores them as given.
 */
using System;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class ContinueDownloadResult : java.lang.Object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;
		
		[RpcValue]
		private FileBlock fileBlock;

		
		[LineNumberTable(new byte[] {159, 166, 136})]
		public ContinueDownloadResult()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 171, 104, 103, 103
		})]
		public ContinueDownloadResult(FileTransfer.State fileTransferState, FileBlock fileTransferBlock)
		{
			this.fileTransferState = fileTransferState;
			fileBlock = fileTransferBlock;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return fileTransferState;
		}

		public virtual FileBlock getFileBlock()
		{
			return fileBlock;
		}
	}
}
