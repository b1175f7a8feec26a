using System;
using System.Linq;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.v30.client;
using UccAPI;
using Xunit;

namespace Backend.Tests.Uci
{
    /// <summary>
    /// Job 3 of the HTTP transport: the back end, its uci-proxy.properties naming the HTTP
    /// transport factory, against the UC-server stand-in serving UCI over HTTP.
    /// </summary>
    [Collection("UcpServer")]
    public class UciOverHttpTests
    {
        private readonly UcpServerFixture fixture;

        public UciOverHttpTests(UcpServerFixture fixture)
        {
            this.fixture = fixture;
            UccEventQueue.Initialize();
        }

        [Fact]
        public void BackEndLogsInOverHttpAndItsEventsReceiverGetsTheServersEvents()
        {
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            var settings = new UccConnectionSettings { LoginId = "4715", Password = "secret", UseSoftPhone = false, NetworkHost = "localhost" };
            UciProxy other = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4715", "secret");
            try
            {
                Assert.True(connection.Login(UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("http")), settings));
                Assert.Equal(new[] { "4715-desk", "4715-soft" }, UccApi.BackEndTests.Eventually(() => connection.GetPhoneIds(), ids => ids.Count == 2));

                // Another client of the account changes the primary phone; the server's event
                // reaches the back end over HTTP.
                string primary = connection.PhoneClient.PrimaryPhoneId == "4715-soft" ? "4715-desk" : "4715-soft";
                other.connect();
                ((UciPhoneRequests)other.getRequests(typeof(UciPhoneRequests))).setPrimaryPhoneId(primary);
                Assert.Equal(primary, UccApi.BackEndTests.Eventually(() => connection.PhoneClient.PrimaryPhoneId, id => id == primary));
            }
            finally
            {
                other.disconnect();
                connection.Logout();
            }
            Assert.False(fixture.Server.IsLoggedIn("4715"));
        }

        [Fact]
        public void WrongPasswordOverHttpIsRefusedAsAuthenticationFailure()
        {
            UciProxy proxy = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("http")).createUciProxy("4712", "wrong");
            try
            {
                var e = Assert.Throws<UcpConnectionFailedException>(() => proxy.connect());
                Assert.Equal(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, e.getCode());
                Assert.False(fixture.Server.IsLoggedIn("4712"));
            }
            finally
            {
                proxy.disconnect();
            }
        }
    }
}
