/*
 * Holds the result of starting an upload: the identifier the transfer is known by and its initial
 * state. Both are fixed by the two-argument constructor and read back through getters.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
    [RpcValueObject, Modifiers(Modifiers.Public)]
    public class InitializeUploadResult : java.lang.Object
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

        /// <summary>
        /// Leaves both the identifier and the state null.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 166, 134 }), Modifiers(Modifiers.Public)]
        public InitializeUploadResult()
        {
        }

        [LineNumberTable(new byte[] { 159, 171, 104, 103, 103 }), Modifiers(Modifiers.Public)]
        public InitializeUploadResult(string fileTransferId, FileTransfer.State fileTransferState)
        {
            this.fileTransferId = fileTransferId;
            this.fileTransferState = fileTransferState;
        }
    }
}
