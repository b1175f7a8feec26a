/*
 * Checks that the back end's UCI login and its events work when the UCI client is configured
 * through the fixture's "http" properties file. All three tests share the one server of the
 * "UcpServer" collection. The first logs account 4715 in and has a second proxy on the direct v30
 * transport change its primary phone. The second seeds group and redirect settings into account
 * 4713 before login, then follows a redirect change and a placed call. The third checks that a
 * wrong password is refused. Seeded data is changed under the account's lock and cleared in
 * finally, so later tests see the account as it was loaded.
 */
using System;
using System.Linq;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using de.cyteren.integration.uci.v30.client;
using UccAPI;
using Xunit;

namespace Backend.Tests.Uci
{
    /// <summary>
    /// Over the HTTP transport: the back end, its uci-proxy.properties naming the HTTP
    /// transport factory, against the UC-server stand-in serving UCI over HTTP.
    /// </summary>
    [Collection("UcpServer")]
    public class UciOverHttpTests : UccApi.BackEndSession
    {
        public UciOverHttpTests(UcpServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void BackEndLogsInOverHttpAndItsEventsReceiverGetsTheServersEvents()
        {
            // The back end logs in with the "http" properties file, while the second proxy below
            // uses "v30", so the change travels from a direct-transport client to the HTTP one.
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            var settings = new UccConnectionSettings { LoginId = "4715", Password = "secret", UseSoftPhone = false, NetworkHost = "localhost" };
            UciProxy other = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4715", "secret");
            try
            {
                Assert.True(connection.Login(UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("http")), settings));
                // Eventually gets the phone-list getter and the condition of two ids; the list it
                // returns must hold both phones of 4715 in this order.
                Assert.Equal(new[] { "4715-desk", "4715-soft" }, UccApi.BackEndTests.Eventually(() => connection.GetPhoneIds(), ids => ids.Count == 2));

                // Another client of the account changes the primary phone; the server's event
                // reaches the back end over HTTP.
                string primary = connection.PhoneClient.PrimaryPhoneId == "4715-soft" ? "4715-desk" : "4715-soft";
                // Connecting the second proxy logs account 4715 in a second time, as another
                // client of the same account.
                other.connect();
                ((UciPhoneRequests)other.getRequests(typeof(UciPhoneRequests))).setPrimaryPhoneId(primary);
                Assert.Equal(primary, UccApi.BackEndTests.Eventually(() => connection.PhoneClient.PrimaryPhoneId, id => id == primary));
            }
            finally
            {
                // Both sessions are closed in finally, so even a failed assertion leaves no login
                // of 4715; the assertion after the block checks that the server agrees.
                other.disconnect();
                connection.Logout();
            }
            Assert.False(fixture.Server.IsLoggedIn("4715"));
        }

        [Fact]
        public void ValueObjectsReachTheBackEndOverHttpAsRequestResultsAndEvents()
        {
            UcpServer.Account account = fixture.Accounts["4713"];
            var group = new GroupSetting();
            group.setId("g1");
            group.setName("Sales");
            var redirect = new RedirectSetting();
            redirect.setType(RedirectSettingType.ALWAYS);
            redirect.setCalledNumber("4713");
            redirect.setDestinationType(RedirectSettingDestinationType.PHONENUMBER);
            redirect.setDestination(Outside);
            // The account lists are filled under the account's lock, the same lock taken when
            // clearing them, and before login so that login can see them.
            lock (account)
            {
                account.GroupSettings.Add(group);
                account.RedirectSettings.Add(redirect);
            }
            try
            {
                UccServerConnection connection = LogIn("4713", false, "http");
                // Group settings are read from the cache at once after login, while the redirect
                // settings are waited for until at least one is cached.
                Assert.Equal("Sales", connection.GetCachedGroupSettings().Single().Name);
                UccRedirectSetting setting = UccApi.BackEndTests.Eventually(() => connection.GetCachedRedirectSettings(), l => l.Count > 0).Single();
                Assert.Equal(Outside, setting.Destination);
                // The edited setting is sent back and must return as an update event carrying the
                // new destination.
                setting.Destination = "0305555";
                connection.SetRedirectSetting(setting);
                Assert.Equal("0305555", Next<UccRedirectionsChangedEvent>(e => e.IsUpdate).Redirections.Single().Destination);

                // The placed call's states come as Call objects in the server's call events.
                string callId = connection.PlaceCallWithPhone(Outside, "4713-desk", "");
                // For the call id PlaceCallWithPhone returned, ringback must be seen before
                // connected.
                NextState(callId, UccCallState.CallStateRingback);
                NextState(callId, UccCallState.CallStateConnected);
            }
            finally
            {
                // Emptying both lists restores account 4713 to its loaded state, which has only a
                // phone, for other tests in the collection.
                lock (account)
                {
                    account.GroupSettings.Clear();
                    account.RedirectSettings.Clear();
                }
            }
        }

        [Fact]
        public void WrongPasswordOverHttpIsRefusedAsAuthenticationFailure()
        {
            // Account 4712 with a wrong password: connect must throw with the
            // authentication-failed code, and the server must not count 4712 as logged in.
            UciProxy proxy = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("http")).createUciProxy("4712", "wrong");
            try
            {
                var e = Assert.Throws<UcpConnectionFailedException>(() => proxy.connect());
                Assert.Equal(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, e.getCode());
                Assert.False(fixture.Server.IsLoggedIn("4712"));
            }
            finally
            {
                // disconnect runs even though connect failed.
                proxy.disconnect();
            }
        }
    }
}
