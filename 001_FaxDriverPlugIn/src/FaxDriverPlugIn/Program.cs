/*
 * Runs as a printer-driver hook that hands a printed PDF to the local UC client as a fax. It reads
 * the PDF's folder and file name from the command line and looks for a .txt file of the same name
 * beside it. It then passes both paths over a per-user named pipe and asks the client to show its
 * send-fax dialog. Logging is set up first, so every later step, including early exits and any
 * exception in the send step, ends up in the log file.
 */
using System;
using System.IO;
using System.ServiceModel;

using FaxDriverPlugIn.UccServiceReference;
using UccNlog;
using UccApiUtils;

namespace FaxDriverPlugIn
{
    class Program
    {
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();

        static void Main(string[] args)
        {
            // configure file folder where to write the log (.log) file.
            // create when it does not exist yet
            NLogConfigurator.Configure("FaxDriverPlugIn", true, 5);

            m_logger.Info("FaxDriverPlugIn. User: {0}", Environment.UserName);

            //////////////////////////////////////////////////////////////////////////
            // Read command line parameters
            // arg must have the following format:
            // /FILES="drucktest1 - PDFCreator.pdf"
            // /FOLDER="C:\Users\<user>\AppData\Local\Temp"
            // /PRINTER="PDFCreator"
            //
            //////////////////////////////////////////////////////////////////////////
            string folder = "";
            string pdffile = "";
            // Each argument is matched by its prefix at position 0, so a repeated key keeps its
            // last value. Double quotes are trimmed from both ends of the value.
            foreach (var arg in args)
            {
                m_logger.Info("arg: {0}", arg);
                if (arg.IndexOf("/FILES=") == 0)
                    pdffile = arg.Substring("/FILES=".Length).Trim(new char[] {'"'});
                else if (arg.IndexOf("/FOLDER=") == 0)
                    folder = arg.Substring("/FOLDER=".Length).Trim(new char[] { '"' });
                else if (arg.IndexOf("/PRINTER=") == 0)
                    arg.Substring("/PRINTER=".Length).Trim(new char[] { '"' });
            }

            //////////////////////////////////////////////////////////////////////////
            // Plausibility check
            //////////////////////////////////////////////////////////////////////////
            if (string.IsNullOrEmpty(folder))
            {
                m_logger.Warn("No folder name provided. Exit.");
                return;
            }
            if (string.IsNullOrEmpty(pdffile))
            {
                m_logger.Warn("No file name provided. Exit.");
                return;
            }

            string textFile = "";
            // This is a case-sensitive search for the last ".pdf". For example, "drucktest1 -
            // PDFCreator.pdf" gives 23, so the text file is "drucktest1 - PDFCreator.txt". A name
            // without ".pdf" leaves textFile empty, so textPath below is just the folder.
            int count = pdffile.LastIndexOf(".pdf");
            if (count != -1)
            {
                textFile = pdffile.Substring(0, count) + ".txt";
            }

            var pdfPath = System.IO.Path.Combine(folder, pdffile);
            var textPath = System.IO.Path.Combine(folder, textFile);

            if (!System.IO.File.Exists(pdfPath))
            {
                // don't use a message box here, because this would break the process chain of the printer driver app
                m_logger.Warn("PDF File not found: {0}. Exit.", pdfPath);
                return;
            }
            // A folder is not a file, so the empty-textFile case also lands here, and the fax is
            // offered with the PDF only.
            if (!System.IO.File.Exists(textPath))
            {
                // set empty string
                m_logger.Warn("Text file not found: {0}. Ignore.", textPath);
                textPath = "";
            }

            //////////////////////////////////////////////////////////////////////////
            // Send fax step
            //////////////////////////////////////////////////////////////////////////
            try
            {
                m_logger.Info("Connect to UC Client");
                // The pipe address is built from the lower-cased current user name, so it targets
                // the UC client of the user running this process.
                var namedPipeUri = new Uri(UccApiUtils.UccApiUtils.GetNetPipeName4CurrentUser());
                m_logger.Info("URI: {0}", namedPipeUri.AbsoluteUri);
                // The security mode and protection level have to match the binding the UC client
                // listens with; otherwise the call fails and ends in the catch below.
                NetNamedPipeBinding currentNamedPipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
                currentNamedPipeBinding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;
                EndpointAddress currentNamedPipeEndpointAddress = new EndpointAddress(namedPipeUri);
                m_logger.Info("Create UccSoftPhoneClient");
                var ucc = new UccSoftPhoneClient(currentNamedPipeBinding, currentNamedPipeEndpointAddress);

                m_logger.Info("Send fax. Text file: {0}, PDF file: {1}", textPath, pdfPath);
                // The first two arguments are passed empty, and textPath may also be empty, as set
                // above.
                ucc.SendFaxShowDialog("", "", textPath, pdfPath, true);

                m_logger.Info("Done");
            }
            catch (Exception e)
            {
                // Any connection or service failure is logged and swallowed, so the process still
                // logs "Bye" and returns normally.
                m_logger.ErrorException("Caught exception.", e);
            }
            m_logger.Info("Bye");
        }
    }
}
