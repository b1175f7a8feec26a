/*
 * Tests the file transfer services over the direct transport. PublishFileServices puts one
 * RpcFileRegistry between the two services: the upload service's listener registers each completed
 * upload there and the download service serves from the same instance, so an upload's id can be
 * downloaded. The first test writes 20000 seeded random bytes to a temporary file, uploads it,
 * downloads it by the returned id, and compares the bytes, the file name and the MIME type. The
 * second test checks what the server answers for a transfer id and a file id that were never
 * issued.
 */
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.com.rpc.services.filetransfer.common;
using de.cyteren.com.rpc.services.filetransfer.service;
using Xunit;

namespace Backend.Tests.Rpc
{
    /// <summary>A file uploaded through RpcFileUploadAgent/Service and downloaded through
    /// RpcFileDownloadAgent/Service over the direct transport arrives unchanged.</summary>
    public class FileTransferTests
    {
        /// <summary>The server program's part: an uploaded file is offered for download under its id.</summary>
        private sealed class OfferUploads : FileTransferEventListenerHelper
        {
            private readonly RpcFileRegistry registry;
            public OfferUploads(RpcFileRegistry registry) { this.registry = registry; }
            /// <summary>
            /// Runs when an upload completes; registering the transfer's file here is what lets the
            /// download service find it by its id.
            /// </summary>
            public override void fileTransferCompleted(FileTransfer transfer) => registry.registerRpcFile(transfer.getRpcFile(), null, null);
        }

        /// <summary>Publishes the upload service as "upload" and the download service as "download".</summary>
        internal static void PublishFileServices(RpcServer server)
        {
            var registry = new RpcFileRegistry();
            var upload = new RpcFileUploadService("upload", null);
            var download = new RpcFileDownloadService("download", null);
            // Must be the same registry instance that OfferUploads fills, or uploaded ids are
            // unknown to downloads.
            download.setFileRegisty(registry);
            upload.addEventListener(new OfferUploads(registry));
            server.setRegistry(new RpcObjectRegistry());
            server.getRegistry().registerRpcService(upload);
            server.getRegistry().registerRpcService(download);
            server.startup();
        }

        [Fact]
        public void UploadedFileDownloadsByteForByte()
        {
            PublishFileServices(DirectRpcServer.createWithServerName("filetransfer-1"));
            var client = DirectRpcClient.createWithDefaultServer("filetransfer-1");

            byte[] content = new byte[20000];
            // The fixed seed makes the content the same on every run.
            new System.Random(7).NextBytes(content);
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(path, content);
            var uploadAgent = (RpcFileUploadAgent)client.createRpcAgent("upload", typeof(RpcFileUploadAgent));
            RpcFile uploaded = uploadAgent.uploadFile("fax", "fax.pdf", new java.io.File(path));

            var downloadAgent = (RpcFileDownloadAgent)client.createRpcAgent("download", typeof(RpcFileDownloadAgent));
            // The returned RpcFile refers to a local file, whose bytes are compared with the
            // original below.
            RpcFile downloaded = downloadAgent.downloadFile(uploaded.getId(), FileTransfer.HashMethod.SHA);

            Assert.Equal(content, System.IO.File.ReadAllBytes(downloaded.getFile().getPath()));
            Assert.Equal("fax.pdf", downloaded.getFileInfo().getFileName());
            // No MIME type was passed to uploadFile, so this value has to follow from the .pdf
            // name.
            Assert.Equal("application/pdf", downloaded.getFileInfo().getMimeType());
        }

        [Fact]
        public void UnknownTransferAndFileIdsAreRefused()
        {
            DirectRpcServer server = DirectRpcServer.createWithServerName("filetransfer-2");
            server.setRegistry(new RpcObjectRegistry());
            // The upload service is registered without a name and reached through a plain
            // RpcFileUpload proxy, and the download service under files.
            server.getRegistry().registerRpcService(new RpcFileUploadService(null, null));
            server.getRegistry().registerRpcService(new RpcFileDownloadService("files", null));
            server.startup();
            var client = DirectRpcClient.createWithDefaultServer("filetransfer-2");
            var downloadAgent = (RpcFileDownloadAgent)client.createRpcAgent("files", typeof(RpcFileDownloadAgent));

            var upload = (RpcFileUpload)client.createRpcProxy(typeof(RpcFileUpload));
            // An unknown transfer id is answered with the state TIMEOUT instead of an exception.
            // The block holds a single data byte and a second array of 16 bytes.
            Assert.Equal(FileTransfer.State.TIMEOUT, upload.continueUpload("no-such-transfer", new FileBlock(new byte[] { 1 }, new byte[16])).getFileTransferState());
            // The server answers FAILED without file info; the agent refuses to build a file from it.
            Assert.Throws<java.lang.IllegalArgumentException>(() => downloadAgent.downloadFile("no-such-file"));
        }
    }
}
