/*
 * Maps an older string-and-boolean upload API onto RpcFileUpload: initializeTransfer returns a
 * transfer id, or an empty string on failure, and sendBlock and finishTransfer reduce the returned
 * transfer state to true or false. Callers pass the id from initializeTransfer as fileId to the
 * other two calls.
 */
using System;
using de.cyteren.com.rpc.services.filetransfer.common;
using ikvm.@internal;
using java.lang;
using java.lang.annotation;
using org.apache.commons.logging;

namespace de.cyteren.com.rpc.services.filetransfer.service
{


    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.services.filetransfer.common.RpcFiletransferLegacy"})]
    public class RpcFiletransferLegacyAdapter : global::java.lang.Object, RpcFiletransferLegacy
    {

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        
        private static global::org.apache.commons.logging.Log log;

        private de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload fileUpload;
        
        public RpcFiletransferLegacyAdapter(RpcFileUpload fileUpload)
        {
            this.fileUpload = fileUpload;
        }
        
        public virtual string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName)
        {
            // A non-numeric fileSize throws here, outside the try, so it reaches the caller
            // instead of producing an empty string.
            long num = Long.parseLong(fileSize);
            try
            {
                // An unknown digestName makes valueOf throw IllegalArgumentException, which the
                // catch below turns into an empty string.
                FileTransfer.HashMethod hashMethod = FileTransfer.HashMethod.valueOf(digestName);
                InitializeUploadResult initializeUploadResult =
                    fileUpload.initializeUpload(new FileInfo(description, fileName, mimeType, num), hashMethod);
                // Any state other than fr after initialization counts as failure and also yields
                // an empty string.
                return FileTransfer.State.fr != initializeUploadResult.getFileTransferState()
                    ? ""
                    : initializeUploadResult.getFileTransferId();
            }
            catch (IllegalArgumentException ex)
            {
                log.info("Could not initialize file upload.", ex);
                return "";
            }
        }
        
        public virtual bool sendBlock(string fileId, int blockNumber, byte[] block, byte[] blockDigest)
        {
            // True only while the transfer is still in state fr after this block; any other state,
            // including fu for an unknown id, gives false.
            return FileTransfer.State.fr == fileUpload.continueUpload(fileId, new FileBlock(block, blockDigest)).getFileTransferState();
        }
        
        public virtual bool finishTransfer(string fileId, byte[] fileDigest)
        {
            // Success means the completed transfer reports state fw; every other state, including
            // fu for an unknown id, gives false.
            return FileTransfer.State.fw == fileUpload.completeUpload(fileId, new FileEnd(fileDigest)).getFileTransferState();
        }

        static RpcFiletransferLegacyAdapter()
        {
            log = LogFactory.getLog((java.lang.Class) ClassLiteral<RpcFiletransferLegacyAdapter>.Value);
        }
    }
}
