// Stand-in for the file services and fax sending of the UC ("UCP") server. The RPC library's file
// download and upload services are served on the direct transport under the UCI names of
// UciFileDownloadRequests and UciFileUploadRequests. A list's get...FileUrl offers the entry's
// file in the account's files folder (Accounts.cs) for download under its URL; an uploaded file
// is kept under its id for the request that takes it. sendFax stores the uploaded PDF in the files
// folder as an outgoing entry of the account's fax list (the cover text as its description) and
// reports the fax as the server's fax device sends it: waiting, sending, sent, then the new fax
// list entry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.com.rpc.services.filetransfer.service;
using ikvm.@internal;
using v30 = de.cyteren.integration.uci.java.v30;

namespace UcpServer
{
    public partial class UcpServer
    {
        private readonly RpcFileRegistry files = new RpcFileRegistry();
        private readonly Dictionary<string, RpcFile> uploads = new Dictionary<string, RpcFile>();

        private void RegisterFileServices(RpcObjectRegistry registry)
        {
            var download = new RpcFileDownloadService(v30.UciServices.getServiceName(ClassLiteral<v30.messages.requests.UciFileDownloadRequests>.Value), ClassLiteral<Login>.Value);
            download.setFileRegisty(files);
            var upload = new RpcFileUploadService(v30.UciServices.getServiceName(ClassLiteral<v30.messages.requests.UciFileUploadRequests>.Value), ClassLiteral<Login>.Value);
            upload.addEventListener(new KeepUploads(uploads));
            registry.registerRpcService(download);
            registry.registerRpcService(upload);
        }

        /// <summary>
        /// The URL of a file in the account's files folder, under which it can be downloaded.
        /// </summary>
        internal string FileUrl(Account account, string fileName)
        {
            string path = account.FilesFolder == null || string.IsNullOrEmpty(fileName) ? null : Path.Combine(account.FilesFolder, fileName);
            if (path == null || !File.Exists(path))
            {
                throw new v30.exceptions.UciException("No file " + fileName + " of " + account.Login + ".");
            }
            string url = new Uri(Path.GetFullPath(path)).AbsoluteUri;
            lock (files)
            {
                if (files.getFile(url) == null)
                {
                    files.registerFile(url, new java.io.File(path), fileName, "", null, null, null);
                }
            }
            return url;
        }

        /// <summary>
        /// The path of an uploaded file.
        /// </summary>
        internal string Uploaded(string fileId)
        {
            lock (uploads)
            {
                RpcFile file;
                if (fileId == null || !uploads.TryGetValue(fileId, out file))
                {
                    throw new v30.exceptions.UciException("No uploaded file " + fileId + ".");
                }
                return file.getFile().getPath();
            }
        }

        private class KeepUploads : FileTransferEventListenerHelper
        {
            private readonly Dictionary<string, RpcFile> uploads;

            internal KeepUploads(Dictionary<string, RpcFile> uploads)
            {
                this.uploads = uploads;
            }

            public override void fileTransferCompleted(FileTransfer transfer)
            {
                lock (uploads)
                {
                    uploads[transfer.getRpcFile().getId()] = transfer.getRpcFile();
                }
            }
        }
    }

    internal class FaxRequests : AccountRequests, v30.messages.requests.UciFaxRequests
    {
        internal FaxRequests(UcpServer server) : base(server)
        {
        }

        /// <summary>
        /// Sends the fax at once; the answer is the fax waiting, its pages counted in the PDF.
        /// </summary>
        public v30.types.Fax sendFax(string calledNumber, string faxId, string pdfFileId, string textFileId)
        {
            Account account = CallerAccount();
            if (string.IsNullOrEmpty(calledNumber) || account.FilesFolder == null)
            {
                throw new v30.exceptions.UciException(string.IsNullOrEmpty(calledNumber) ? "No number to send the fax to." : account.Login + " has no files folder.");
            }
            string pdf = server.Uploaded(pdfFileId);
            string text = string.IsNullOrEmpty(textFileId) ? "" : File.ReadAllText(server.Uploaded(textFileId)).Trim();
            var entry = new v30.types.FaxListEntry();
            entry.setId(Guid.NewGuid().ToString("N"));
            entry.setGroupId("");
            entry.setFolder(v30.values.FaxListEntryFolder.SENT);
            entry.setIncomingFax(false);
            entry.setCallDescription(text);
            entry.setCalledNumber(calledNumber);
            entry.setCallerNumber(account.Login);
            entry.setReceptionTime(new java.util.Date());
            Directory.CreateDirectory(account.FilesFolder);
            File.Copy(pdf, Path.Combine(account.FilesFolder, entry.getId() + ".pdf"));

            var fax = new v30.types.Fax();
            fax.setId(string.IsNullOrEmpty(faxId) ? entry.getId() : faxId);
            fax.setCalledNumber(calledNumber);
            fax.setTimestamp(new java.util.Date());
            fax.setTotalPages(Math.Max(1, Regex.Matches(File.ReadAllText(pdf), @"/Type\s*/Page\b").Count));
            v30.types.Fax answer = Report(account, fax, v30.values.FaxState.WAITING, 0);
            Report(account, fax, v30.values.FaxState.SENDING, 0);
            Report(account, fax, v30.values.FaxState.SENT, fax.getTotalPages());
            lock (account)
            {
                account.FaxListEntries.Add(entry);
            }
            v30.types.FaxListEntry report = Copy(entry);
            server.Post(account, ClassLiteral<v30.messages.events.UciFaxListEvents>.Value, e => ((v30.messages.events.UciFaxListEvents)e).newFaxListEntry(report));
            return answer;
        }

        private v30.types.Fax Report(Account account, v30.types.Fax fax, v30.values.FaxState state, int sentPages)
        {
            fax.setState(state);
            fax.setSentPages(sentPages);
            v30.types.Fax report = Copy(fax);
            if (state != v30.values.FaxState.WAITING)
            {
                server.Post(account, ClassLiteral<v30.messages.events.UciFaxEvents>.Value, e => ((v30.messages.events.UciFaxEvents)e).faxStateChanged(report));
            }
            return report;
        }
    }
}
