namespace de.cyteren.security.auth
{
    /// <summary>
    /// Reports each login to an XML-RPC server of the application to a watcher on the reporter's
    /// host and port, so that it can act on repeated failures: one UDP datagram per login, the
    /// line "application remoteAddress user OK|FAILED" in UTF-8. Sending is best effort.
    /// </summary>
    public class CyterenAuthReporter : java.lang.Object
    {
        private readonly string application;

        private readonly System.Net.IPEndPoint watcher;

        public CyterenAuthReporter(string application, int port, global::java.net.InetAddress host)
        {
            this.application = application;
            this.watcher = new System.Net.IPEndPoint(host.ToIPAddress(), port);
        }

        public virtual void sendAuthReport(string remoteAddress, string user, bool successful)
        {
            byte[] report = System.Text.Encoding.UTF8.GetBytes(this.application + " " + remoteAddress + " " + user + " " + (successful ? "OK" : "FAILED"));
            using (var udp = new System.Net.Sockets.UdpClient(this.watcher.AddressFamily))
            {
                udp.Send(report, report.Length, this.watcher);
            }
        }
    }
}
