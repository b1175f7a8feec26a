/*
 * Implements the four listener callbacks as empty virtual methods, so a subclass overrides only
 * the events it cares about and the others do nothing.
 */
using System;
namespace de.cyteren.com.rpc.services.filetransfer
{
	public class FileTransferEventListenerHelper : global::System.Object, FileTransferEventListener
	{
		public FileTransferEventListenerHelper() : base()
		{
		}
		public virtual void fileTransferProgress(FileTransfer file)
		{
		}
		public virtual void fileTransferCompleted(FileTransfer file)
		{
		}
		public virtual void fileTransferInitialized(FileTransfer file)
		{
		}
		public virtual void fileTransferFailed(FileTransferFailedEvent @event)
		{
		}
	}
}
