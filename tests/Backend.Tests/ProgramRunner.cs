/*
 * Starts programs of the build as child processes, with their output streams drained in the
 * background. It also hands out fresh temporary folders that those programs can use as TMPDIR.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Backend.Tests
{
    /// <summary>Runs a program of the build under Mono, as its start command does.</summary>
    internal static class ProgramRunner
    {
        public static string BinPath(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        /// <summary>
        /// The working directory is the test's output folder, so relative paths in the started
        /// program resolve next to its binaries. Passing tempDir replaces TMPDIR for the child
        /// only.
        /// </summary>
        public static Process Start(string command, string arguments, string tempDir = null, bool keepInputOpen = false)
        {
            var info = new ProcessStartInfo(command, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            };
            if (tempDir != null)
            {
                info.EnvironmentVariables["TMPDIR"] = tempDir;
            }
            var process = Process.Start(info);
            // The programs read no input; a closed input ends the back end's wait for its stop.
            if (!keepInputOpen)
            {
                process.StandardInput.Close();
            }
            // Empty handlers plus asynchronous reads keep both redirected pipes drained, so a
            // chatty child cannot block on a full pipe before WaitForExit returns.
            process.OutputDataReceived += delegate { };
            process.ErrorDataReceived += delegate { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "backend-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
