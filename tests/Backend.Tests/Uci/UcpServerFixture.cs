/*
 * Sets up one instance shared by every test class in the "UcpServer" collection. It writes an
 * accounts file and the UCI client properties files into a fresh temporary folder, then loads the
 * accounts and starts the server on them. The loaded dictionary is kept public and is the one the
 * server was given, so tests can add or change accounts while it runs. PropertiesFile turns a
 * version key into a file name in that folder, both when the files are written and when tests look
 * them up. ConnectionStates queues the connection states a proxy reports, and tests take them with
 * a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Backend.Tests.Uci
{
    /// <summary>
    /// Runs the UC server stand-in in the test process, as it runs the back end in its own, with
    /// one account per test, and writes the UCI client's properties files for v30 and v22 (direct
    /// transport) and for v30 over HTTP ("http"), the server serving HTTP on a free loopback port.
    /// </summary>
    public sealed class UcpServerFixture : IDisposable
    {
        public readonly string Directory;
        public readonly UcpServer.UcpServer Server;
        public readonly Dictionary<string, UcpServer.Account> Accounts;

        public UcpServerFixture()
        {
            // A new GUID in the folder name keeps separate runs from sharing files.
            Directory = Path.Combine(Path.GetTempPath(), "uci-tests-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Directory);
            string accounts = Path.Combine(Directory, "accounts.xml");
            // This one port goes into both the accounts file and the "http" properties file, so
            // the server and the HTTP client use the same port.
            int httpPort = Rpc.HttpTransportTests.FreePort();
            // Accounts 4711 and 4712 each have a key watching the other; others add a softphone, a
            // files folder or a line configuration, and login "22" has no phones at all.
            File.WriteAllText(accounts,
                "<accounts sipServers=\"127.0.0.1,192.0.2.10\" httpPort=\"" + httpPort + "\">" +
                "<account login=\"4711\" password=\"secret\" name=\"Alice Smith\" jabberId=\"alice@uc.test\" email=\"alice@mail.test\">" +
                "<phone id=\"4711-desk\"/><phone id=\"4711-soft\"/><softphone sipUserId=\"4711-soft\" realm=\"ucp\" port=\"5060\"/>" +
                "<key id=\"k2\" name=\"Bob\" watches=\"4712\"/><key id=\"k3\" name=\"Hotline\" number=\"0800123\"/></account>" +
                "<account login=\"4712\" password=\"secret\" name=\"Bob Jones\" jabberId=\"bob@uc.test\" email=\"bob@mail.test\">" +
                "<phone id=\"4712-desk\"/><key id=\"k1\" name=\"Alice\" watches=\"4711\"/></account>" +
                "<account login=\"4713\" password=\"secret\"><phone id=\"4713-desk\"/></account>" +
                "<account login=\"22\" password=\"secret\"/>" +
                "<account login=\"4714\" password=\"secret\"><phone id=\"4714-soft\"/><softphone sipUserId=\"4714-soft\" realm=\"ucp\" port=\"5060\"/></account>" +
                "<account login=\"4715\" password=\"secret\"><phone id=\"4715-desk\"/><phone id=\"4715-soft\"/></account>" +
                "<account login=\"4716\" password=\"secret\" name=\"Carol White\" files=\"files-4716\"><phone id=\"4716-desk\"/></account>" +
                "<account login=\"4717\" password=\"secret\"><phone id=\"4717-desk\"/><lineConfig countryCode=\"41\" country=\"CH\" areaCode=\"44\" " +
                "externalPrefix=\"0\" serviceNumbers=\"1818\"><block start=\"2000\" end=\"2999\"/><block prefix=\"8\" start=\"100\" end=\"999\" federation=\"true\"/>" +
                "</lineConfig></account>" +
                "</accounts>");
            // The v30 and v22 files differ only in the package of the direct transport's
            // configurator class.
            foreach (string version in new[] { "v30", "v22" })
            {
                File.WriteAllText(PropertiesFile(version),
                    "ucpTransportFactory.configuratorClass=de.cyteren.integration.uci." + version +
                    ".client.transport.direct.DirectUcpTransportFactory$Configurator\n" +
                    "directUcpTransportFactory.applicationName=backend-tests\n");
            }
            // The HTTP client gets the server's loopback host and port, SSL off, and a second free
            // port for its own application side.
            File.WriteAllText(PropertiesFile("http"),
                "ucpTransportFactory.configuratorClass=de.cyteren.integration.uci.v30.client.transport.http.HttpUcpTransportFactory$Configurator\n" +
                "httpUcpTransportFactory.serverHost=127.0.0.1\n" +
                "httpUcpTransportFactory.serverPort=" + httpPort + "\n" +
                "httpUcpTransportFactory.useSsl=false\n" +
                "httpUcpTransportFactory.applicationHost=127.0.0.1\n" +
                "httpUcpTransportFactory.applicationPort=" + Rpc.HttpTransportTests.FreePort() + "\n");
            // The server is loaded and started only after every file it or a client reads has been
            // written.
            Accounts = UcpServer.Account.Load(accounts);
            Server = new UcpServer.UcpServer(Accounts);
            Server.Start();
        }

        /// <summary>
        /// For example, "http" gives uci-proxy-http.properties in the fixture's folder; tests pass
        /// this path to UciProxyFactory.
        /// </summary>
        public string PropertiesFile(string version)
        {
            return Path.Combine(Directory, "uci-proxy-" + version + ".properties");
        }

        public void Dispose()
        {
            // The server is stopped before the folder and everything in it is deleted recursively.
            Server.Stop();
            System.IO.Directory.Delete(Directory, true);
        }
    }

    /// <summary>
    /// Binds the name used in [Collection("UcpServer")] to this fixture, so the classes in it share
    /// one server and, as xUnit does for one collection, do not run in parallel.
    /// </summary>
    [CollectionDefinition("UcpServer")]
    public class UcpServerCollection : ICollectionFixture<UcpServerFixture>
    {
    }

    /// <summary>
    /// Records the connection states a UCI proxy reports.
    /// </summary>
    public sealed class ConnectionStates : de.cyteren.integration.uci.v30.client.UciConnectionEvents, de.cyteren.integration.uci.v22.client.UciConnectionEvents
    {
        /// <summary>
        /// Implements both the v30 and the v22 event interface, so one recorder serves either
        /// client version; states are queued in order, and the two error callbacks record nothing.
        /// </summary>
        public readonly BlockingCollection<bool> States = new BlockingCollection<bool>();

        public void receiveConnectionState(bool newState)
        {
            States.Add(newState);
        }

        public void receiveConnectionError(de.cyteren.integration.uci.v30.client.UcpConnectionFailedException e)
        {
        }

        public void receiveConnectionError(de.cyteren.integration.uci.v22.client.UcpConnectionFailedException e)
        {
        }

        /// <summary>
        /// Takes the oldest unread state and fails the test if none arrives within the given
        /// seconds; for example, Next(5) waits up to five seconds.
        /// </summary>
        public bool Next(int seconds)
        {
            bool state;
            Assert.True(States.TryTake(out state, TimeSpan.FromSeconds(seconds)), "no connection state within " + seconds + " s");
            return state;
        }
    }
}
