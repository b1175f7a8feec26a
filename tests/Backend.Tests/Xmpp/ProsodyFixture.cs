/*
 * Brings up prosody for a test class and removes it afterwards. The constructor makes a temporary
 * folder and picks a free loopback port. It fills the config template's @DIR@ and @PORT@, writes a
 * group file and registers each name in Users with prosodyctl. It then starts prosody and waits
 * until the port accepts a connection. Dispose deletes the folder after stopping the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Backend.Tests.Xmpp
{
    /// <summary>
    /// Starts its own prosody (Debian's XMPP server) with the config kept beside the tests, in its
    /// own folder (data, log, pid file) on a free loopback port, with the tests' accounts made by
    /// prosodyctl; stops only the process it started.
    /// </summary>
    public sealed class ProsodyFixture : IDisposable
    {
        public const string Domain = "localhost";
        public const string Password = "secret";
        public static readonly string[] Users = { "alice", "bob", "rpc-server", "rpc-client", "cyteren.xmpp.uci", "UCI-4711" };

        public readonly string Directory;
        public readonly int Port;
        private readonly string config;
        private readonly Process prosody;

        public ProsodyFixture()
        {
            Directory = ProgramRunner.NewTempDir();
            System.IO.Directory.CreateDirectory(Path.Combine(Directory, "data"));
            // prosodyctl run as root writes the accounts as the prosody user.
            Run("chmod", "-R a+rwx \"" + Directory + "\"");
            // Binding to port 0 lets the system choose a free port, which is read and released
            // again for prosody to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            config = Path.Combine(Directory, "prosody.cfg.lua");
            File.WriteAllText(config, File.ReadAllText(ProgramRunner.BinPath("Xmpp/prosody.cfg.lua"))
                .Replace("@DIR@", Directory).Replace("@PORT@", Port.ToString()));
            // The group file puts alice and bob in one group with display names, the roster names
            // the chat tests check.
            File.WriteAllText(Path.Combine(Directory, "groups.txt"), "[Team]\nalice@localhost=Alice\nbob@localhost=Bob\n");
            foreach (string user in Users)
            {
                Run("prosodyctl", "--config \"" + config + "\" register " + user + " " + Domain + " " + Password);
            }

            // -F keeps prosody in the foreground, so this Process is the server itself; its id
            // goes into the pid file in the folder.
            prosody = ProgramRunner.Start("prosody", "--config \"" + config + "\" -F");
            File.WriteAllText(Path.Combine(Directory, "prosody.pid"), prosody.Id.ToString());
            // Retries a TCP connect every 100 ms and gives up on the failure where i is 100, the
            // 101st try, or as soon as prosody has exited, naming the folder where its log lies.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        break;
                    }
                }
                catch (SocketException)
                {
                    if (i == 100 || prosody.HasExited)
                    {
                        throw new InvalidOperationException("prosody did not start; see " + Directory);
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        private static void Run(string command, string arguments)
        {
            Process process = ProgramRunner.Start(command, arguments);
            // A command that runs longer than 30 s or exits non-zero fails the fixture, naming its
            // command line.
            if (!process.WaitForExit(30000) || process.ExitCode != 0)
            {
                throw new InvalidOperationException(command + " " + arguments + " failed");
            }
        }

        public void Dispose()
        {
            if (!prosody.HasExited)
            {
                prosody.Kill();
                prosody.WaitForExit(10000);
            }
            System.IO.Directory.Delete(Directory, true);
        }
    }
}
