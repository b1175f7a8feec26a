/*
 * Declares a download: initialize with a string and a hash method, then continue and complete
 * calls, each taking a string. cancelDownload abandons the download, and the interface is marked
 * for RPC value translation.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.services.filetransfer;

namespace de.cyteren.com.rpc.services.filetransfer.common {
   [RpcValueTranslation]
    public interface RpcFileDownload {
        InitializeDownloadResult initializeDownload(string str, FileTransfer.HashMethod fthm);
        ContinueDownloadResult continueDownload(string str);
        CompleteDownloadResult completeDownload(string str);
        void cancelDownload(string str);
    }
}
