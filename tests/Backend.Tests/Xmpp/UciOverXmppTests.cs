using System;
using System.IO;
using Backend.Tests.Uci;
using de.cyteren.integration.uci.v30.client;
using UccAPI;
using Xunit;

namespace Backend.Tests.Xmpp
{
    /// <summary>
    /// The back end's UCI client configured with the XMPP transport factory reaches the
    /// UC-server stand-in, which serves UCI over XMPP on its own account at prosody.
    /// </summary>
    [Collection("UcpServer")]
    public class UciOverXmppTests : IClassFixture<ProsodyFixture>, IDisposable
    {
        private readonly UcpServerFixture ucp;
        private readonly ProsodyFixture xmpp;
        private readonly UcpServer.XmppTransport transport;

        public UciOverXmppTests(UcpServerFixture ucp, ProsodyFixture xmpp)
        {
            this.ucp = ucp;
            this.xmpp = xmpp;
            // Called before any UccServerConnection is built, since every test creates its
            // connection only after the constructor returns.
            UccEventQueue.Initialize();
            transport = new UcpServer.XmppTransport(ProsodyFixture.Domain, xmpp.Port, "cyteren.xmpp.uci", ProsodyFixture.Password);
            transport.Start(ucp.Server);
        }

        private string XmppProperties()
        {
            // The GUID gives each call its own file in the fixture directory, so repeated calls
            // never overwrite an earlier file.
            string properties = Path.Combine(xmpp.Directory, "uci-proxy-xmpp-" + Guid.NewGuid().ToString("N") + ".properties");
            File.WriteAllText(properties,
                "ucpTransportFactory.configuratorClass=de.cyteren.integration.uci.v30.client.transport.xmpp.XmppUcpTransportFactory$Configurator\n" +
                "xmppUcpTransportFactory.serverHost=" + ProsodyFixture.Domain + "\n" +
                "xmppUcpTransportFactory.serverPort=" + xmpp.Port + "\n" +
                "xmppUcpTransportFactory.useSsl=false\n" +
                "xmppUcpTransportFactory.applicationName=backend-tests\n");
            return properties;
        }

        private UciProxyFactory XmppProxyFactory()
        {
            return UciProxyFactory.createFromPropertiesFile(XmppProperties());
        }

        private UccServerConnection LogIn(string password, out bool loggedIn)
        {
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            var settings = new UccConnectionSettings { LoginId = "4711", Password = password, NetworkHost = ProsodyFixture.Domain };
            // The connection is returned even when login fails, so a caller can still read its
            // state.
            loggedIn = connection.Login(XmppProxyFactory(), settings);
            return connection;
        }

        public void Dispose()
        {
            transport.Stop();
        }

        [Fact]
        public void BackEndLogsInThroughTheXmppTransportAndGetsItsPhoneIds()
        {
            bool loggedIn;
            UccServerConnection connection = LogIn(ProsodyFixture.Password, out loggedIn);
            try
            {
                Assert.True(loggedIn);
                Assert.True(ucp.Server.IsLoggedIn("4711"));
                // Phone ids can arrive after Login returns, so the count is polled before the
                // exact ids are compared in order.
                Assert.True(ChatTests.Eventually(() => connection.GetPhoneIds().Count == 2));
                Assert.Equal(new[] { "4711-desk", "4711-soft" }, connection.GetPhoneIds());
            }
            finally
            {
                connection.Logout();
            }
            Assert.False(ucp.Server.IsLoggedIn("4711"));
        }

        [Fact]
        public void BackEndStartedOverTheXmppTransportEndsAfterItsStop()
        {
            // The start reads its settings beside UccAPI.exe: a copy of the build, with the XMPP transport
            // to the stand-in of its own process, which serves as this test's transport does.
            string dir = ProgramRunner.NewTempDir();
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            // Overwrite is true because the copied build may already hold a uci-proxy.properties
            // file.
            File.Copy(XmppProperties(), Path.Combine(dir, "uci-proxy.properties"), true);
            string accounts = Path.Combine(dir, "accounts.xml");
            File.WriteAllText(accounts, "<accounts><xmpp host=\"" + ProsodyFixture.Domain + "\" port=\"" + xmpp.Port + "\" user=\"cyteren.xmpp.uci\" password=\"" +
                ProsodyFixture.Password + "\"/><account login=\"4711\" password=\"secret\"><phone id=\"4711-desk\"/></account></accounts>");
            transport.Stop();
            try
            {
                var process = ProgramRunner.Start("mono", "\"" + Path.Combine(dir, "UcpServer.exe") + "\" \"" + accounts + "\" -- \"" + Path.Combine(dir, "UccAPI.exe") + "\"", dir);
                // Waits up to 60 seconds and kills the process if it is still running. The log is
                // checked before the exit, so a hang still reports what the log shows.
                bool ended = process.WaitForExit(60000);
                if (!ended)
                {
                    process.Kill();
                }
                string log = File.ReadAllText(Path.Combine(dir, "CYTEREN", "UccAPI", "logs", "UccAPI.log"));
                Assert.Contains("Connection state: ConnectionStateLoggedIn", log);
                Assert.Contains("Bye", log);
                Assert.True(ended, "the back end did not end after its stop");
            }
            finally
            {
                transport.Start(ucp.Server);
            }
        }

        [Fact]
        public void PasswordTheXmppServerRefusesEndsInTheFailedState()
        {
            bool loggedIn;
            UccServerConnection connection = LogIn("wrong", out loggedIn);

            Assert.False(loggedIn);
            // A password the XMPP server refuses leaves the connection in the
            // UCI-connection-failed state rather than a logged-in one.
            Assert.Equal(UccServerConnectionState.ConnectionStateUciConnectionFailed, connection.ConnectionState());
        }
    }
}
