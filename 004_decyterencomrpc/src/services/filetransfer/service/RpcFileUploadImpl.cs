/*
 * Serves the server side of a file upload as three calls: initializeUpload creates an
 * IncomingFileTransfer for the described file and registers it under its id with the configured
 * timeout, continueUpload feeds it one block at a time, and completeUpload hands it the closing
 * FileEnd. The later calls find the transfer by the id that initializeUpload returned, so that
 * call must come first. After each block, completion or cancel, updateRegistry drops the transfer
 * once its state is no longer fr, and later calls with that id get state fu. A
 * FileTransferFailedException is logged and reported only through the returned state.
 */
using System;
using de.cyteren.com.rpc.common.events;
using de.cyteren.com.rpc.services.filetransfer.common;
using de.cyteren.com.rpc.services.filetransfer.service;
using ikvm.@internal;
using java.lang;
using java.lang.annotation;
using org.apache.commons.logging;

namespace de.cyteren.com.rpc.services.filetransfer.service
{


    [global::IKVM.Attributes.Implements(new string[] {
        "de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload"})]
    public class RpcFileUploadImpl : global::java.lang.Object, de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload
    {

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]

        private static global::org.apache.commons.logging.Log log;

        // Its distributor is handed to every new transfer as the FileTransferEventListener it
        // reports to, so subscribing here is how callers observe transfer events.
        [global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/servi"
            + "ces/filetransfer/FileTransferEventListener;>;")]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]

        private de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;

        [global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/services/filetransfer/service/FileTransferRegistry<Lde/starfac"
            + "e/com/rpc/services/filetransfer/common/IncomingFileTransfer;>;")]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]

        private de.cyteren.com.rpc.services.filetransfer.service.FileTransferRegistry fileTransferRegistry;

        // Passed to the registry with each registration; what it limits and its unit are decided
        // by FileTransferRegistry.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]

        private long timeout;

        public RpcFileUploadImpl(long timeout)
        {
            eventsSupport = new EventsProviderSupport((Class) ClassLiteral<FileTransferEventListener>.Value);
            fileTransferRegistry = new FileTransferRegistry();
            this.timeout = timeout;
        }

        public virtual void addEventListener(FileTransferEventListener listener)
        {
            eventsSupport.subscribeEvents(listener);
        }

        public virtual void removeEventListener(FileTransferEventListener listener)
        {
            eventsSupport.unsubscribeEvents(listener);
        }

        // Keeps a transfer registered only while its state is fr; any other state removes it, so
        // its id no longer resolves and later calls answer fu.
        private void updateRegistry(IncomingFileTransfer fileTransfer)
        {
            if (fileTransfer.getState() != FileTransfer.State.fr)
                fileTransferRegistry.unregisterFileTransfer(fileTransfer);
        }

        public virtual InitializeUploadResult initializeUpload(FileInfo fileInfo, FileTransfer.HashMethod hashMethod)
        {
            var rpcFile = new RpcFile(fileInfo);
            var fileTransfer = new IncomingFileTransfer(rpcFile.getId(), rpcFile, hashMethod,
                (FileTransferEventListener) eventsSupport.getEventsDistributor(), true);
            // Registration happens only if initializeTransfer succeeds, so a failed transfer is
            // never reachable by id, though its id and state are still returned.
            try
            {
                fileTransfer.initializeTransfer();
                fileTransferRegistry.registerFileTransfer(fileTransfer, timeout);
            }
            catch (FileTransferFailedException ex)
            {
                log.info("File upload failed.", ex);
            }
            return new InitializeUploadResult(fileTransfer.getId(), fileTransfer.getState());
        }

        public virtual ContinueUploadResult continueUpload(string fileTransferId, FileBlock fileBlock)
        {
            var fileTransfer = (IncomingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
            // An unknown or already unregistered id answers with state fu instead of throwing.
            if (fileTransfer == null)
                return new ContinueUploadResult(FileTransfer.State.fu);
            try
            {
                fileTransfer.receiveBlock(fileBlock);
            }
            catch (FileTransferFailedException ex)
            {
                log.info("File upload failed.", ex);
            }
            // Runs after a failure too, so a transfer that has left fr is removed here.
            updateRegistry(fileTransfer);
            return new ContinueUploadResult(fileTransfer.getState());
        }

        public virtual CompleteUploadResult completeUpload(string fileTransferId, FileEnd fileEnd)
        {
            var fileTransfer = (IncomingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
            if (fileTransfer == null)
                return new CompleteUploadResult(FileTransfer.State.fu);
            try
            {
                fileTransfer.completeTransfer(fileEnd);
            }
            catch (FileTransferFailedException ex)
            {
                log.info("File upload failed.", ex);
            }
            updateRegistry(fileTransfer);
            return new CompleteUploadResult(fileTransfer.getState());
        }

        public virtual void cancelUpload(string fileTransferId)
        {
            var fileTransfer = (IncomingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
            // Cancel returns nothing, so an unknown id is silently ignored.
            if (fileTransfer == null)
                return;
            // Unlike block and completion failures, this call sits outside any try, so whatever it
            // throws reaches the caller.
            fileTransfer.cancelFromClientAndSendEvent();
            updateRegistry(fileTransfer);
        }

        static RpcFileUploadImpl()
        {
            // One shared logger for all instances, set once when the class is initialized.
            log = LogFactory.getLog((Class) ClassLiteral<RpcFileUploadImpl>.Value);
        }
    }
}
