/*
 * Builds per-user service endpoint addresses and searches for unused local ports. The named-pipe
 * and TCP addresses embed the lowercased current user name, so each user gets a distinct endpoint.
 * The TCP and HTTP addresses take their port from FindFreeTcpPort, which checks candidates against
 * the active TCP connections and listeners. The UDP search checks active UDP listeners instead.
 * Both port searches return 0 when no candidate is free.
 */
using NLog;
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace UccApiUtils
{
    internal static class UccApiUtils
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The whole string is lowercased, so a user named Admin gives a pipe path ending in
        /// /admin/ucclient.
        /// </summary>
        internal static string GetNetPipeName4CurrentUser()
        {
            // Zum Beispiel: net.pipe://localhost/cyteren/Administrator/ucclient
            string pipeName = string.Format("net.pipe://localhost/cyteren/{0}/ucclient", Environment.UserName).ToLower();
            m_logger.Trace("return: {0}", pipeName);
            return pipeName;
        }

        /// <summary>
        /// Tries startPort through startPort+range inclusive, which is range+1 ports; for example
        /// (8000, 1000) tries 8000 to 9000. Returns the first port that matches neither a
        /// connection's local port nor a listener port. Returns 0 when none is free or when reading
        /// the tables throws.
        /// </summary>
        internal static int FindFreeTcpPort(int startPort, int range)
        {
            int currentPort = startPort;
            int chosenPort = 0;
            try
            {
                // ermitteln aller tcp-port, die auf diesem Rechner verwendet werden
                IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                // Both tables are read once before the loop, so a port taken while the loop runs
                // is not seen.
                TcpConnectionInformation[] connections = properties.GetActiveTcpConnections();
                IPEndPoint[] endPoints = properties.GetActiveTcpListeners();
                do
                {
                    m_logger.Trace("Try port: {0}", currentPort);
                    bool isPortUsed = false;
                    foreach (TcpConnectionInformation information in connections)
                    {
                        if (information.LocalEndPoint.Port == currentPort)
                        {
                            m_logger.Trace("TCP port {0} is in use.", currentPort);
                            isPortUsed = true;
                            break;
                        }
                    }

                    if (isPortUsed == false)
                    {
                        foreach (IPEndPoint endPoint in endPoints)
                        {
                            if (endPoint.Port == currentPort)
                            {
                                m_logger.Trace("TCP port {0} is in use for listening.", currentPort);
                                isPortUsed = true;
                                break;
                            }
                        }
                    }

                    if (isPortUsed == false)
                    {
                        m_logger.Trace("TCP port {0} is available.", currentPort);
                        chosenPort = currentPort;
                        break;
                    }
                    // The do-while checks startPort at least once even when range is negative.
                    currentPort++;
                } while (currentPort <= startPort + range);
            }

            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
            }
            return chosenPort;
        }

        /// <summary>
        /// Reads fresh tables on each call. Any error makes it report the port as in use.
        /// </summary>
        internal static bool IsTcpPortInUse(int currentPort)
        {
            try
            {
                // ermitteln aller tcp-port, die auf diesem Rechner verwendet werden
                IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                TcpConnectionInformation[] connections = properties.GetActiveTcpConnections();
                foreach (TcpConnectionInformation information in connections)
                {
                    if (information.LocalEndPoint.Port == currentPort)
                    {
                        m_logger.Trace("TCP port {0} is in use.", currentPort);
                        return true;
                    }
                }

                // Listeners are read only when no active connection matched the port.
                IPEndPoint[] endPoints = properties.GetActiveTcpListeners();
                foreach (IPEndPoint endPoint in endPoints)
                {
                    if (endPoint.Port == currentPort)
                    {
                        m_logger.Trace("TCP port {0} is in use for listening.", currentPort);
                        return true;
                    }
                }

                m_logger.Trace("TCP port {0} is available.", currentPort);
                return false;
            }

            catch (Exception exception)
            {
                m_logger.ErrorException("", exception);
                // bei einem Fehler gehen wir sicherheitshalber davon aus, dass der 
                // Port schon belegt ist, weil das das einfachste Handling ergibt
                return true;
            }
        }

        /// <summary>
        /// Re-reads the UDP listener table for each candidate. An exception for one port is
        /// swallowed and the search moves on to the next port. The loop stops at the first free
        /// port or after startPort+range.
        /// </summary>
        internal static int FindFreeUdpPort(int startPort, int range)
        {
            int currentPort = startPort;
            int chosenPort = 0;
            bool foundPort = false;

            do
            {
                try
                {
                    m_logger.Trace("Try port: {0}", currentPort);

                    var possiblyUsedUdpPorts = IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners();
                    bool isUsed = possiblyUsedUdpPorts.Any(p => p.Port == currentPort);

                    if (!isUsed)
                    {
                        m_logger.Trace("Found port: {0}", currentPort);
                        foundPort = true;
                        chosenPort = currentPort;
                    }
                }
                catch (Exception)
                {
                }

                // The port still advances after a find, but the value is already saved and
                // foundPort ends the loop.
                currentPort++;
            } while (currentPort <= startPort + range && !foundPort);

            return chosenPort;
        }

        /// <summary>
        /// Der gleiche aufwand zum Ermitteln wie beim FileMetaDataUri
        /// </summary>
        /// <returns></returns>
        internal static string GetTcpBindingName4CurrentUser(int startPort, int range, ref int chosenPort)
        {
            // The port comes back through the ref parameter. When it is 0 the method returns an
            // empty string and the caller sees chosenPort 0.
            chosenPort = UccApiUtils.FindFreeTcpPort(startPort, range);
            if (chosenPort == 0)
                return String.Empty;
            string tcpName =
                string.Format("net.tcp://{2}:{1}/cyteren/{0}/ucclient",
                    Environment.UserName, chosenPort, IPAddress.Loopback).ToLower();
            m_logger.Trace("return: {0}", tcpName);
            return tcpName;
        }

        /// <summary>
        /// Gibt den klassichen File-URI zurück "http://localhost:8080/cyteren/ucclient". Der Port 8080 wird dabei
        /// dynamisch gesucht
        /// </summary>
        /// <returns></returns>
        internal static string GetHttpMetaDataUri()
        {
            // Ermitteln von verfügbaren Ports -> Ab Port 8000 im Bereich 1000 bis Port 9000
            int chosenPort = (int)FindFreeTcpPort(8000, 1000);
            string metaDataUri =
                string.Format("http://localhost:{0}/cyteren/ucclient", chosenPort).ToLower();
            m_logger.Trace("return: {0}", metaDataUri);
            return metaDataUri;
        }
    }
}
