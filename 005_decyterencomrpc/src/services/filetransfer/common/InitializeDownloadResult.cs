/*
 * Holds the result of starting a download: a transfer id, its FileTransfer.State and a FileInfo.
 * Each field is marked RpcValue on a class marked RpcValueObject and is exposed only through
 * getters. The no-argument constructor leaves all three fields null.
 */
using System;
using de.cyteren.com.rpc.annotation;
namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject(new object[]
	{
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueObject;"
	})]
	public class InitializeDownloadResult : global::System.Object
	{
		[RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private FileTransfer.State fileTransferState;
		[RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private FileInfo fileInfo;
		[RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string fileTransferId;
		public virtual string getFileTransferId()
		{
			return this.fileTransferId;
		}
		public virtual FileInfo getFileInfo()
		{
			return this.fileInfo;
		}
		public virtual FileTransfer.State getFileTransferState()
		{
			return this.fileTransferState;
		}
		public InitializeDownloadResult()
		{
		}
		public InitializeDownloadResult(string fileTransferId, FileTransfer.State fileTransferState, FileInfo fileInfo)
		{
			// trimToEmpty strips surrounding whitespace and turns a null id into an empty string,
			// so " ab12 " becomes "ab12"; state and file info are stored as given, even when null.
			this.fileTransferId = global::org.apache.commons.lang.StringUtils.trimToEmpty(fileTransferId);
			this.fileTransferState = fileTransferState;
			this.fileInfo = fileInfo;
		}
	}
}
