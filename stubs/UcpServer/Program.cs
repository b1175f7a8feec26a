// Stand-in for the UC ("UCP") server process. Usage:
//   UcpServer.exe accounts.xml [-- Program.exe args...]
// Starts the UCI server (see UcpServer.cs; accounts file format in Accounts.cs), then runs the
// named program in this process, so its UCI client reaches the server over the direct transport;
// the server stops when the program returns, and the process ends with the program's exit code
// even where threads of the program are left running. Without a program it serves until Ctrl+C.
using System;
using System.IO;
using System.Threading;

namespace UcpServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int exitCode = Serve(args);
            Environment.Exit(exitCode);
            return exitCode;
        }

        private static int Serve(string[] args)
        {
            if (args.Length < 1 || args[0] == "--")
            {
                Console.Error.WriteLine("Usage: UcpServer.exe accounts.xml [-- Program.exe args...]");
                return 2;
            }
            var server = new UcpServer(Account.Load(args[0]));
            server.Start();
            XmppTransport xmpp = XmppTransport.Load(args[0]);
            xmpp?.Start(server);
            try
            {
                int separator = Array.IndexOf(args, "--");
                if (separator > 0 && separator + 1 < args.Length)
                {
                    string[] programArgs = new string[args.Length - separator - 2];
                    Array.Copy(args, separator + 2, programArgs, 0, programArgs.Length);
                    return AppDomain.CurrentDomain.ExecuteAssembly(Path.GetFullPath(args[separator + 1]), programArgs);
                }
                Console.WriteLine("UCP server stand-in serving " + UcpServer.SERVER_NAME + "; Ctrl+C stops it.");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
                return 0;
            }
            finally
            {
                xmpp?.Stop();
                server.Stop();
            }
        }
    }
}
