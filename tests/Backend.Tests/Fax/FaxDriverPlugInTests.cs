/*
 * Runs the fax driver plug-in as its own Mono process with printer-style arguments and reads back
 * the log it writes, to see which exit or send path each set of arguments takes. RunPlugIn starts
 * the program through ProgramRunner with a fresh TMPDIR, waits for it and returns that run's log.
 * The test then fills one folder step by step, so each run finds one more file than the run
 * before.
 */
using System.IO;
using Xunit;

namespace Backend.Tests.Fax
{
    public class FaxDriverPlugInTests
    {
        /// <summary>
        /// The log is read from under the folder passed as TMPDIR, so a new folder per run means
        /// the text holds only that run's lines. Even the early exits must finish within 60 seconds
        /// with exit code 0.
        /// </summary>
        private static string RunPlugIn(string arguments, string tempDir)
        {
            var process = ProgramRunner.Start("mono", "\"" + ProgramRunner.BinPath("FaxDriverPlugIn.exe") + "\" " + arguments, tempDir);
            Assert.True(process.WaitForExit(60000));
            Assert.Equal(0, process.ExitCode);
            return File.ReadAllText(Path.Combine(tempDir, "CYTEREN", "FaxDriverPlugIn", "logs", "FaxDriverPlugIn.log"));
        }

        [Fact]
        public void PrinterArgumentsLeadToTheSendFaxCallOrToTheLoggedExit()
        {
            // This folder is shared by the later runs. Its contents grow from nothing, to the PDF
            // alone, to the PDF and the text file.
            string dir = ProgramRunner.NewTempDir();

            string log = RunPlugIn("/FILES=\"fax.pdf\" /PRINTER=\"p\"", ProgramRunner.NewTempDir());
            Assert.Contains("No folder name provided. Exit.", log);
            Assert.DoesNotContain("Connect to UC Client", log);

            log = RunPlugIn("/FILES=\"fax.pdf\" /FOLDER=\"" + dir + "\"", ProgramRunner.NewTempDir());
            Assert.Contains("PDF File not found: " + Path.Combine(dir, "fax.pdf") + ". Exit.", log);
            Assert.DoesNotContain("Connect to UC Client", log);

            File.WriteAllText(Path.Combine(dir, "fax.pdf"), "%PDF-1.4");
            log = RunPlugIn("/FILES=\"fax.pdf\" /FOLDER=\"" + dir + "\"", ProgramRunner.NewTempDir());
            Assert.Contains("Text file not found: " + Path.Combine(dir, "fax.txt") + ". Ignore.", log);
            Assert.Contains("Send fax. Text file: , PDF file: " + Path.Combine(dir, "fax.pdf"), log);
            // Mono's client side cannot open a session channel on the pipe; the code catches it.
            Assert.Contains("Caught exception.", log);
            Assert.Contains("Bye", log);

            File.WriteAllText(Path.Combine(dir, "fax.txt"), "cover");
            log = RunPlugIn("/FILES=\"fax.pdf\" /FOLDER=\"" + dir + "\" /PRINTER=\"p\"", ProgramRunner.NewTempDir());
            Assert.Contains("Send fax. Text file: " + Path.Combine(dir, "fax.txt") + ", PDF file: " + Path.Combine(dir, "fax.pdf"), log);
            Assert.Contains("URI: net.pipe://localhost/cyteren/", log);
            Assert.Contains("Bye", log);
        }
    }
}
