/*
 * Tests the registry service's cache of client registrations in three ways. The service executable
 * runs under mono-service and is killed, UccClientRegistrar is driven in process, and calls are
 * made that lack an authenticated session. The constructor saves any existing cache text and
 * deletes the file; Dispose deletes what the test left and writes the saved text back. WriteCache
 * and ReadCache use the RegistrationCache XML shape, and ReadLogFrom reads the service's log from
 * an offset taken before the run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using UccApiRegistryService;
using Xunit;

namespace Backend.Tests.Registry
{
    /// <summary>
    /// The service keeps its cache at a fixed place (common application data), so these tests
    /// share one class and run one after the other.
    /// </summary>
    public class RegistryServiceTests : IDisposable
    {
        private static readonly string Base = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CYTEREN", "UccApiRegistryService");
        private static readonly string CacheFile = Path.Combine(Base, "RegistrationCache.xml");
        private static readonly string LogFile = Path.Combine(Base, "logs", "UccApiRegistryService.log");

        /// <summary>
        /// Null when no cache existed before the test, in which case Dispose leaves no file behind.
        /// </summary>
        private readonly string m_savedCache;

        public RegistryServiceTests()
        {
            Directory.CreateDirectory(Base);
            m_savedCache = File.Exists(CacheFile) ? File.ReadAllText(CacheFile) : null;
            File.Delete(CacheFile);
        }

        public void Dispose()
        {
            File.Delete(CacheFile);
            if (m_savedCache != null)
            {
                File.WriteAllText(CacheFile, m_savedCache);
            }
        }

        private static void WriteCache(params CachedRegistration[] items)
        {
            using (var stream = File.Create(CacheFile))
            {
                new XmlSerializer(typeof(RegistrationCache)).Serialize(stream, new RegistrationCache { Items = items });
            }
        }

        private static CachedRegistration[] ReadCache()
        {
            using (var stream = File.OpenRead(CacheFile))
            {
                return ((RegistrationCache)new XmlSerializer(typeof(RegistrationCache)).Deserialize(stream)).Items;
            }
        }

        /// <summary>
        /// FileShare.ReadWrite lets this read while the service still has the log open for writing.
        /// Seeking to the offset skips lines from earlier runs.
        /// </summary>
        private static string ReadLogFrom(long offset)
        {
            using (var stream = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        [Fact]
        public void MonoServiceStartLoadsTheCacheAndStopSavesIt()
        {
            var lastSeen = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Local);
            WriteCache(new CachedRegistration { WindowsUserName = "alice", PermanentLineId = 1234, LastSeen = lastSeen });
            // The log's length before the start, so only this run's lines are searched.
            long offset = File.Exists(LogFile) ? new FileInfo(LogFile).Length : 0;

            string lockFile = Path.Combine(ProgramRunner.NewTempDir(), "service.lock");
            Process service = ProgramRunner.Start("mono-service",
                "--no-daemon -l:" + lockFile + " \"" + ProgramRunner.BinPath("UccApiRegistryService.exe") + "\"");
            string log = "";
            // Polls every 100 ms for at most 300 rounds, about 30 seconds, until the host failure
            // is logged. The assertions then check whatever had been read by that point.
            for (int i = 0; i < 300 && !log.Contains("Could not create WCF service host"); i++)
            {
                Thread.Sleep(100);
                log = File.Exists(LogFile) ? ReadLogFrom(offset) : "";
            }
            Assert.Contains("Load cached registration for alice, permanent line id 1234", log);
            // Mono lacks MetadataExporter.PolicyVersion: the host is not created, and that is logged.
            Assert.Contains("MissingMethodException", log);

            // Deleting the cache before the kill means any file found afterwards was written by
            // the service on stop.
            File.Delete(CacheFile);
            // kill sends SIGTERM by default; the test expects the service to stop on it, run
            // OnStop and write its one cached item.
            Process.Start("kill", service.Id.ToString()).WaitForExit();
            Assert.True(service.WaitForExit(30000));

            log = ReadLogFrom(offset);
            Assert.Contains("OnStop done", log);
            Assert.Contains("Items to cache: 1", log);
            CachedRegistration saved = ReadCache().Single();
            Assert.Equal("alice", saved.WindowsUserName);
            Assert.Equal(1234, saved.PermanentLineId);
            Assert.Equal(lastSeen, saved.LastSeen);
        }

        [Fact]
        public void RegistrationsSavedByOneRegistrarAreLoadedByANewOne()
        {
            WriteCache(new CachedRegistration { WindowsUserName = "bob", PermanentLineId = 0 },
                       null,
                       new CachedRegistration { WindowsUserName = "carol", PermanentLineId = 77 });

            // Each registrar loads the file, which is then deleted before it saves, so the second
            // registrar sees only what the first one wrote.
            var first = new UccClientRegistrar();
            first.LoadCachedRegistrations();
            File.Delete(CacheFile);
            first.SaveCachedRegistrations();

            var second = new UccClientRegistrar();
            second.LoadCachedRegistrations();
            File.Delete(CacheFile);
            second.SaveCachedRegistrations();

            // An entry without a line id gets one from its user name; a null entry is dropped.
            CachedRegistration[] saved = ReadCache();
            Assert.Equal(new[] { "bob", "carol" }, saved.Select(c => c.WindowsUserName));
            // The entry stored with 0 must come back with its user name's GetHashCode as computed
            // in this process, while 77 is kept as it was.
            Assert.Equal(new[] { "bob".GetHashCode(), 77 }, saved.Select(c => c.PermanentLineId));
        }

        [Fact]
        public void CallsWithoutAnAuthenticatedSessionAreDenied()
        {
            // Mono's ServiceSecurityContext.WindowsIdentity is not implemented, so no operation
            // context built here can pass IsAuthenticated; a call without one must be denied.
            var registrar = new UccClientRegistrar();
            registrar.RegisterClient(new UccClientInformation("net.pipe://localhost/cyteren/dave/ucclient", "dave"));
            registrar.RegisterCallback();

            // Nothing was registered, so no cache file is expected. Every lookup comes back empty:
            // no clients, an empty pipe URI and no callback.
            Assert.False(File.Exists(CacheFile));
            Assert.Empty(registrar.GetClients());
            Assert.Equal("", registrar.GetNamedPipeUri("dave"));
            Assert.False(registrar.IsCallbackRegistered());
        }
    }
}
