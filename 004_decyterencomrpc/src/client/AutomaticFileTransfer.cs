/*
 * Swaps file values in RPC calls for server-side ids. translateFileToFileId uploads an RpcFile and
 * returns the id the upload agent reports, and translateFileIdToFile downloads the file for an id.
 * Instances are made per outgoing request through createAutomaticFileTransferForRequest, which
 * first asks the server-side AutomaticFileTransfer helper whether the request's method has file
 * transfer enabled. The constructor builds the upload and download agents on the request's
 * transport token, in namespaces derived from the RPC method name, and the listener methods add or
 * remove event listeners on those agents.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.common.valuetranslation;
using de.cyteren.com.rpc.server;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.lang;

namespace de.cyteren.com.rpc.client
{
    [Implements(new string[] {"de.cyteren.com.rpc.common.valuetranslation.FileTranslator"})]
    public class AutomaticFileTransfer : java.lang.Object, FileTranslator
    {
        // Created in the constructor and never replaced; all uploads and upload-listener changes
        // go through this agent.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private de.cyteren.com.rpc.services.filetransfer.RpcFileUploadAgent fileUploadAgent;
        // Created in the constructor and never replaced; all downloads and download-listener
        // changes go through this agent.
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadAgent fileDownloadAgent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {"de.cyteren.com.rpc.RpcException"})]
        [Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
        [LineNumberTable(new byte[] {159, 190, 104, 103, 103, 135, 189, 189})]
        private AutomaticFileTransfer(OutgoingRequest request)
        {
    // The RPC method name is the base from which the server-side helper derives both the download
    // and the upload namespace.
    string fileTransferServiceName = request.getRpcMethodName();
    de.cyteren.com.rpc.common.RpcTransportToken transportToken = request.getTargetTransportToken();
    RpcClientBase rpcClient = request.getRpcClient();

    // The cast requires the request's client to be an RpcClient. Both agents use the request's own
    // transport token, so file traffic goes through the same token as the call itself.
    this.fileDownloadAgent = (de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadAgent) ((RpcClient) rpcClient).createRpcAgent(de.cyteren.com.rpc.server.AutomaticFileTransfer.getFileDownloadNamespace(fileTransferServiceName), ikvm.@internal.ClassLiteral<de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadAgent>.Value, transportToken);
    this.fileUploadAgent = (de.cyteren.com.rpc.services.filetransfer.RpcFileUploadAgent) ((RpcClient) rpcClient).createRpcAgent(de.cyteren.com.rpc.server.AutomaticFileTransfer.getFileUploadNamespace(fileTransferServiceName), ikvm.@internal.ClassLiteral<de.cyteren.com.rpc.services.filetransfer.RpcFileUploadAgent>.Value, transportToken);
        }

        [LineNumberTable(new byte[] {27, 139, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void addFileDownloadEventListener(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            // Validate.notNull throws IllegalArgumentException with this message for a null
            // listener, before the agent is touched.
            Validate.notNull((object) listener, "listener=null");
            this.fileDownloadAgent.addEventListener(listener);
        }

        [LineNumberTable(new byte[] {20, 139, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void addFileUploadEventListener(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            // Same null check as the download variant; a null listener never reaches the upload
            // agent.
            Validate.notNull((object) listener, "listener=null");
            this.fileUploadAgent.addEventListener(listener);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {"de.cyteren.com.rpc.RpcException"})]
        [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<*>;Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;)Lde/cyteren/com/rpc/client/AutomaticFileTransfer;")]
        [LineNumberTable(new byte[] {159, 178, 147, 103, 103, 103, 130})]
        public static AutomaticFileTransfer createAutomaticFileTransferForRequest(OutgoingRequest request, de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener downloadListener, de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener uploadListener)
        {
            AutomaticFileTransfer automaticFileTransfer1;
            // Returns null instead of an instance when the method has no file transfer enabled, so
            // callers must check for null. Both listeners must be non-null; a null one throws
            // after the agents have already been created.
            if (de.cyteren.com.rpc.server.AutomaticFileTransfer.isFileTransferEnabledForMethod(request.getRpcInterface(), request.getRpcMethod()))
            {
                automaticFileTransfer1 = new AutomaticFileTransfer(request);
                automaticFileTransfer1.addFileDownloadEventListener(downloadListener);
                automaticFileTransfer1.addFileUploadEventListener(uploadListener);
            }
            else
                automaticFileTransfer1 = (AutomaticFileTransfer) null;
            return automaticFileTransfer1;
        }

        [LineNumberTable(new byte[] {13, 139, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void removeFileUploadEventListener(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            // Rejects null the same way as the add methods.
            Validate.notNull((object) listener, "listener=null");
            this.fileUploadAgent.removeEventListener(listener);
        }

        [LineNumberTable(new byte[] {34, 139, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void removeFileDownloadEventListener(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            Validate.notNull((object) listener, "listener=null");
            this.fileDownloadAgent.removeEventListener(listener);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {45, 137, 167, 159, 6, 156, 129})]
        public virtual string translateFileToFileId(de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile)
        {
            // A null file becomes an empty id without contacting the server. translateFileIdToFile
            // turns an empty or null id back into null, so a null file survives the round trip.
            if (rpcFile == null)
                return "";
            de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo = rpcFile.getFileInfo();
            try
            {
                // Sends the description, file name and MIME type from the file's FileInfo together
                // with the file itself, and keeps only the id of the upload result.
                string id = this.fileUploadAgent.uploadFile(fileInfo.getDescription(), fileInfo.getFileName(), fileInfo.getMimeType(), rpcFile.getFile()).getId();
                return id;
            }
            catch (de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException transferFailedException)
            {
                // Upload failures are rethrown as unchecked IllegalArgumentException with the
                // original as the cause, so the caller sees a bad parameter rather than a checked
                // transfer error.
                throw new global::java.lang.IllegalArgumentException("Could not upload file in method parameter to the server.", transferFailedException);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {66, 202, 159, 3, 129})]
        public virtual de.cyteren.com.rpc.services.filetransfer.RpcFile translateFileIdToFile(string fileId)
        {
            // StringUtils.isEmpty is true for both null and "", so either input returns null
            // without a download.
            if (StringUtils.isEmpty(fileId))
                return (de.cyteren.com.rpc.services.filetransfer.RpcFile) null;
            try
            {
                return this.fileDownloadAgent.downloadFile(fileId);
            }
            catch (de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException transferFailedException)
            {
                // The message includes the id so the failed download can be traced; the original
                // failure is kept as the cause.
                throw new global::java.lang.IllegalArgumentException("A file with the id " + fileId + " could not be retrieved from the server.", transferFailedException);
            }
        }
    }
}
