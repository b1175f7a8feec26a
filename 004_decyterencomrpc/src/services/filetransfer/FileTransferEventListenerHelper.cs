/*
 * Implements every FileTransferEventListener callback with an empty body. A subclass can then
 * override only the events it needs—progress, completion, initialization or failure—and the rest
 * do nothing.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer
{
	[global::IKVM.Attributes.SourceFile("FileTransferEventListenerHelper.java")]
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener" })]
	public class FileTransferEventListenerHelper : global::java.lang.Object, FileTransferEventListener
	{
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		public FileTransferEventListenerHelper()
		{
		}

		public virtual void fileTransferProgress(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer file)
		{
		}

		public virtual void fileTransferCompleted(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer file)
		{
		}

		public virtual void fileTransferInitialized(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer file)
		{
		}

		// The failure callback receives a FileTransferFailedEvent carrying the transfer, message,
		// code and cause, rather than the FileTransfer alone.
		public virtual void fileTransferFailed(global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedEvent @event)
		{
		}
	}
}
