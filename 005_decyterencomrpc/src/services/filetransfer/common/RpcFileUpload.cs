/*
 * Declares an upload: initialize with file info and a hash method, then send blocks and an end,
 * each keyed by a string. cancelUpload abandons the upload, and the interface is marked for RPC
 * value translation.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.services.filetransfer;

namespace de.cyteren.com.rpc.services.filetransfer.common {
   [RpcValueTranslation]
    public interface RpcFileUpload {
        InitializeUploadResult initializeUpload(FileInfo fi, FileTransfer.HashMethod fthm);
        ContinueUploadResult continueUpload(string str, FileBlock fb);
        CompleteUploadResult completeUpload(string str, FileEnd fe);
        void cancelUpload(string str);
    }
}
