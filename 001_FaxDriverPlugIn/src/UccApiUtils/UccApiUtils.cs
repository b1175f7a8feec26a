using System;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Linq;
using System.Security.Principal;

using NLog;

namespace UccApiUtils
{
    static class UccApiUtils
    {
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();

        internal static string GetNetPipeName4CurrentUser()
        {
            string pipeName = String.Format("net.pipe://localhost/cyteren/{0}/ucclient", Environment.UserName).ToLower();
            m_logger.Trace("return: {0}", pipeName);
            return pipeName;
        }

        // find free TCP port for us from startPort upto range
        internal static int FindFreeTcpPort(int startPort, int range)
        {
            // Checks startPort through startPort + range inclusive: 8000 with range 1000 tries
            // 1001 ports, 8000 to 9000. Returns 0 when none is free or when reading the tables
            // fails.
            int currentPort = startPort;
            int chosenPort = 0;
            try
            {
                // Evaluate current system tcp connections. This is the same information provided
                // by the netstat command line application, just in .Net strongly-typed object
                // form.  We will look through the list, and if our port we would like to use
                // in our TcpClient is occupied, we will treat it as in use.
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
                // Both lists are read once, so every port in the loop is judged against this
                // single snapshot.
                TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();
                IPEndPoint[] listeners = ipGlobalProperties.GetActiveTcpListeners();

                do
                {
                    m_logger.Trace("Try port: {0}", currentPort);

                    bool inUse = false;
                    foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
                    {
                        if (tcpi.LocalEndPoint.Port == currentPort)
                        {
                            m_logger.Trace("TCP port {0} is in use.", currentPort);
                            inUse = true;
                            break;
                        }
                    }

                    if ( ! inUse )
                    {
                        foreach (IPEndPoint endPoint in listeners)
                        {
                            if (endPoint.Port == currentPort)
                            {
                                m_logger.Trace("TCP port {0} is in use for listening.", currentPort);
                                inUse = true;
                                break;
                            }
                        }
                    }

                    if (!inUse)
                    {
                        m_logger.Trace("TCP port {0} is available.", currentPort);
                        chosenPort = currentPort;
                        break;
                    }

                    currentPort++;
                }
                while (currentPort <= startPort + range);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }

            return chosenPort;
        }

        /// <summary>
        /// Any failure to read the tables counts as in use, so callers never pick a port that could
        /// not be checked.
        /// </summary>
        internal static bool IsTcpPortInUse(int currentPort)
        {
            try
            {
                // Evaluate current system tcp connections. This is the same information provided
                // by the netstat command line application, just in .Net strongly-typed object
                // form.  We will look through the list, and if our port we would like to use
                // in our TcpClient is occupied, we will treat it as in use.
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
                TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();

                foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
                {
                    if (tcpi.LocalEndPoint.Port == currentPort)
                    {
                        m_logger.Trace("TCP port {0} is in use.", currentPort);
                        return true;
                    }
                }

                // Listeners are read only after no connection has matched.
                IPEndPoint[] listeners = ipGlobalProperties.GetActiveTcpListeners();
                foreach (IPEndPoint endPoint in listeners)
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
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }

            return true;
        }

        // find free UDP port for us from startPort upto range
        internal static int FindFreeUdpPort(int startPort, int range)
        {
            // Uses the same inclusive range as the TCP search and returns 0 when nothing is found.
            int currentPort = startPort;
            int chosenPort = 0;
            bool found = false;
            do
            {
                try
                {
                    m_logger.Trace("Try port: {0}", currentPort);

                    // The listener list is reread for every port. An exception here skips only
                    // this port, and the search goes on.
                    IPEndPoint[] activeUdpListeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners();
                    var count = activeUdpListeners.Where(p => p.Port == currentPort).Count();
                    if(count == 0)
                    {
                        m_logger.Trace("Found port: {0}", currentPort);
                        found = true;
                        chosenPort = currentPort;
                    }
                }
                catch (Exception)
                {
                    // ignore exception in call itself, continue
                }
                currentPort++;
            }
            while (currentPort <= startPort + range && !found);

            return chosenPort;
        }



        internal static string GetTcpBindingName4CurrentUser(int startPort, int range, ref int chosenPort)
        {
            // chosenPort is always overwritten. A value of 0 means no free port was found, and an
            // empty name is returned.
            chosenPort = FindFreeTcpPort(startPort, range);
            if (chosenPort == 0)
                return string.Empty;

            string bindingName = String.Format("net.tcp://{2}:{1}/cyteren/{0}/ucclient", Environment.UserName, chosenPort, IPAddress.Loopback).ToLower();
            m_logger.Trace("return: {0}", bindingName);
            return bindingName;
        }

        internal static string GetHttpMetaDataUri()
        {
            // The port is checked as a TCP port from 8000 through 9000.
            int port = FindFreeTcpPort(8000, 1000);
            string metaDataUri = String.Format("http://localhost:{0}/cyteren/ucclient", port).ToLower();
            m_logger.Trace("return: {0}", metaDataUri);
            return metaDataUri;
        }

    }
}
