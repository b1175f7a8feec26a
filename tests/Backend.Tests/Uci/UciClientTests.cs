/*
 * Tests the UCI client proxies directly against the server of the shared fixture. The tests cover
 * v30 and v22 login and logout, refusal of a wrong password as AUTHENTICATION_FAILED, a phone
 * request that raises a subscribed event, and recovery after the server drops a login. Each proxy
 * is made from the properties file the fixture gives for its protocol version. State is checked on
 * the proxy and on the server through IsLoggedIn. Where a ConnectionStates listener is registered,
 * its Next results must read true after each login and false after each logout. PhoneEvents
 * collects primary-phone changes in a blocking collection.
 */
using System.Collections.Concurrent;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.v30.client;
using Xunit;
using v22 = de.cyteren.integration.uci.v22.client;

namespace Backend.Tests.Uci
{
    /// <summary>
    /// Sharing the "UcpServer" collection makes xUnit run these tests one at a time with the other
    /// classes of that collection and give them the same fixture instance.
    /// </summary>
    [Collection("UcpServer")]
    public class UciClientTests
    {
        private readonly UcpServerFixture fixture;

        public UciClientTests(UcpServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void V30ProxyLogsInAndOutAndReportsEachState()
        {
            UciProxy proxy = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4711", "secret");
            var states = new ConnectionStates();
            // The listener is added before connect so that the login state is reported to it.
            proxy.addConnectionEventListener(states);

            proxy.connect();
            Assert.True(proxy.getConnectionState());
            Assert.True(states.Next(5));
            Assert.True(fixture.Server.IsLoggedIn("4711"));

            proxy.disconnect();
            Assert.False(proxy.getConnectionState());
            Assert.False(states.Next(5));
            Assert.False(fixture.Server.IsLoggedIn("4711"));
        }

        [Fact]
        public void V30WrongPasswordIsRefusedAsAuthenticationFailure()
        {
            UciProxy proxy = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4712", "wrong");
            try
            {
                // connect must throw with AUTHENTICATION_FAILED and leave neither the proxy nor
                // the server logged in. disconnect still runs in finally.
                var e = Assert.Throws<UcpConnectionFailedException>(() => proxy.connect());
                Assert.Equal(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, e.getCode());
                Assert.False(proxy.getConnectionState());
                Assert.False(fixture.Server.IsLoggedIn("4712"));
            }
            finally
            {
                proxy.disconnect();
            }
        }

        [Fact]
        public void V30RequestsReachTheServerAndSubscribedEventsArrive()
        {
            UciProxy proxy = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4711", "secret");
            proxy.connect();
            try
            {
                var phone = (UciPhoneRequests)proxy.getRequests(typeof(UciPhoneRequests));
                // The phone ids come back as a Java list, desk first and then soft.
                Assert.Equal(new object[] { "4711-desk", "4711-soft" }, phone.getPhoneIds().toArray());

                var events = new PhoneEvents();
                // The subscription is made before setPrimaryPhoneId so that the change reaches
                // PhoneEvents; the test waits up to 5000 ms for it.
                Assert.True(proxy.subscribeEvents(events, typeof(UciPhoneEvents)));
                phone.setPrimaryPhoneId("4711-soft");
                string primary;
                Assert.True(events.PrimaryPhones.TryTake(out primary, 5000));
                Assert.Equal("4711-soft", primary);
                Assert.Equal("4711-soft", phone.getPrimaryPhoneId());
            }
            finally
            {
                proxy.disconnect();
            }
        }

        [Fact]
        public void V22ProxyLogsInRefusesAWrongPasswordAndLogsOut()
        {
            var factory = v22.UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v22"));
            v22.UciProxy refused = factory.createUciProxy("22", "wrong");
            var e = Assert.Throws<v22.UcpConnectionFailedException>(() => refused.connect());
            Assert.Equal(v22.UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, e.getCode());
            // The refused proxy is disconnected before a second proxy for the same login id "22"
            // connects.
            refused.disconnect();

            v22.UciProxy proxy = factory.createUciProxy("22", "secret");
            proxy.connect();
            Assert.True(proxy.getConnectionState());
            Assert.True(fixture.Server.IsLoggedIn("22"));
            proxy.disconnect();
            Assert.False(proxy.getConnectionState());
            Assert.False(fixture.Server.IsLoggedIn("22"));
        }

        [Fact]
        public void DroppedLoginIsReportedAndReconnectedByTheTimer()
        {
            UciProxy proxy = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4713", "secret");
            var states = new ConnectionStates();
            proxy.addConnectionEventListener(states);
            proxy.connect();
            try
            {
                Assert.True(states.Next(5));
                // DropLogin ends the login on the server side. The proxy must report false and
                // then, with no new connect call, report true again once it is logged in anew.
                fixture.Server.DropLogin("4713");
                Assert.False(states.Next(5));
                Assert.False(proxy.getConnectionState());
                // The reconnect timer probes every 30 s and logs in again.
                Assert.True(states.Next(45));
                Assert.True(fixture.Server.IsLoggedIn("4713"));
            }
            finally
            {
                proxy.disconnect();
            }
        }

        /// <summary>
        /// Only primaryPhoneChangedEvent records anything; the other two callbacks do nothing.
        /// </summary>
        private sealed class PhoneEvents : UciPhoneEvents
        {
            /// <summary>
            /// A blocking collection lets the test wait with a timeout for the value the callback
            /// adds.
            /// </summary>
            public readonly BlockingCollection<string> PrimaryPhones = new BlockingCollection<string>();

            public void newSoftPhoneRegisteredEvent(SoftPhoneRegistrationInfo info)
            {
            }

            public void phonesChangedEvent(java.util.List phoneIds)
            {
            }

            public void primaryPhoneChangedEvent(string phoneId)
            {
                PrimaryPhones.Add(phoneId);
            }
        }
    }
}
