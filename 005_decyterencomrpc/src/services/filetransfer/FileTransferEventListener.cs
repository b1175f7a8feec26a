/*
 * Receives file transfer callbacks. Initialization, progress and completion come with the
 * transfer, and failure comes with a failure event.
 */
namespace de.cyteren.com.rpc.services.filetransfer {
    public interface FileTransferEventListener {
        void fileTransferInitialized(FileTransfer ft);
        void fileTransferProgress(FileTransfer ft);
        void fileTransferFailed(FileTransferFailedEvent ftfe);
        void fileTransferCompleted(FileTransfer ft);
    }
}
