/*
 * Holds the single transfer state returned when an upload is completed. The state is set only
 * through the constructor and read back through getFileTransferState.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
    [RpcValueObject, Modifiers(Modifiers.Public)]
    public class CompleteUploadResult : java.lang.Object
    {
        [RpcValue]
        private FileTransfer.State fileTransferState;

        public virtual FileTransfer.State getFileTransferState()
        {
            return fileTransferState;
        }

        /// <summary>
        /// Leaves the state null, and nothing in this class sets it afterwards.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 162, 134 }), Modifiers(Modifiers.Public)]
        public CompleteUploadResult()
        {
        }

        [LineNumberTable(new byte[] { 159, 167, 104, 103 }), Modifiers(Modifiers.Public)]
        public CompleteUploadResult(FileTransfer.State fileTransferState)
        {
            this.fileTransferState = fileTransferState;
        }
    }

}
