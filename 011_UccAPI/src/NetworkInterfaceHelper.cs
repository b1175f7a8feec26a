/*
 * Finds which local IPv4 address the machine would use to reach a given remote address.
 * GetBestOwnIp asks Windows for the best interface to the destination and looks it up in the
 * adapter cache kept by AdapterInfo. It returns that interface's address when there is exactly
 * one. Otherwise it asks for the best route and, if that route has a next hop, lets the socket
 * stack choose the source address. AdapterInfo loads the adapter list once in its static
 * constructor, keyed by interface index, and RefreshAdapterInfos replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace UccAPI
{

    class NetworkInterfaceHelper
    {
        private static NLog.Logger m_logger;

        static NetworkInterfaceHelper()
        {
            m_logger = NLog.LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Returns null when the text is not an IP address, and String.Empty when a later step
        /// fails, so callers can tell the two cases apart.
        /// </summary>
        internal static String GetBestOwnIp(String addressString)
        {
            IPAddress remoteIp;
            if(!IPAddress.TryParse(addressString, out remoteIp))
                return null;

            var bestHostIp = GetBestOwnIp(remoteIp);
            m_logger.Info("Remote IP: {0}, best own IP: {1}", addressString, bestHostIp);
            return bestHostIp;
        }

        private static String GetBestOwnIp(IPAddress address)
        {
            try
            {
                m_logger.Info("Destination: {0}", address.ToString());
                var destBytes = address.GetAddressBytes();
                var dest = BitConverter.ToUInt32(destBytes, 0);

                uint index;
                var result = IPHelperInvoke.GetBestInterface(dest, out index);
                if (0 != result)
                {
                    m_logger.Error("Did not find best interface for destination {0}, error: {1}", address.ToString(), result);
                    return String.Empty;
                }

                IPHelperInvoke.IP_ADAPTER_INFO adapterInfo;
                // The first access to AdapterInfo runs its static constructor, which loads the
                // cache. An interface added after that load is not found here until
                // RefreshAdapterInfos runs.
                if (!AdapterInfo.m_indexedIpAdapterInfos.TryGetValue(index, out adapterInfo))
                {
                    m_logger.Error("Did not find interface with index {0}", index);
                    return String.Empty;
                }

                m_logger.Info("Best interface: Adapter {0}, {1}", adapterInfo.AdapterName, adapterInfo.AdapterDescription);
                var current = adapterInfo.IpAddressList;
                // A single non-null address on the interface is taken as the answer without a
                // route lookup.
                if (current.Next == IntPtr.Zero && !AdapterInfo.IsNullIpAddress(current.IpAddress.Address))
                {
                    m_logger.Info("Adapter {0}, {1} has one single IP address {2} -> take it as own IP address", adapterInfo.AdapterName, adapterInfo.AdapterDescription, current.IpAddress.Address);
                    return adapterInfo.IpAddressList.IpAddress.Address;
                }

                m_logger.Info("Adapter {0}, {1} has mutiple IP addresses", adapterInfo.AdapterName, adapterInfo.AdapterDescription);
                {
                    // Logs the first address in the list and reads the entry its Next points to.
                    // An error while reading is only logged, and the route lookup below still
                    // runs.
                    try
                    {
                        var candidate = current.IpAddress.Address;

                        if (!AdapterInfo.IsNullIpAddress(candidate))
                        {
                            m_logger.Info("Available IP address: {0}", candidate);
                        }

                        if (current.Next != IntPtr.Zero)
                        {
                            current = (IPHelperInvoke.IP_ADDR_STRING)Marshal.PtrToStructure(current.Next, typeof(IPHelperInvoke.IP_ADDR_STRING));
                        }
                    }
                    catch (Exception ex)
                    {
                        m_logger.ErrorException("", ex);
                    }
                }

                m_logger.Info("-> look for best route");
                int bestRouteInterfaceIndex = -1;
                var bestRouteNextHop = GetBestRoute(address, out bestRouteInterfaceIndex);
                if (!AdapterInfo.IsNullIpAddress( bestRouteNextHop))
                {
                    m_logger.Info("Found next hop of best route: {0} on interface {1}", bestRouteNextHop, bestRouteInterfaceIndex);
                    if (AdapterInfo.m_indexedIpAdapterInfos.TryGetValue((uint)index, out adapterInfo))
                    {
                        m_logger.Info("Best route interface: Adapter {0}, {1}", adapterInfo.AdapterName, adapterInfo.AdapterDescription);
                    }
                    // Connecting a UDP socket sends no packet, but it makes the stack bind the
                    // local address for the route to the destination, and LocalEndPoint reports
                    // it. The port only completes the endpoint.
                    using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                        socket.Connect(address, 9);
                        var ownIp = ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
                        m_logger.Info("Own IP address on best route: {0}", ownIp);
                        return ownIp;
                    }
                }

                m_logger.Trace("Did not find best route -> fallback to first IP of best interface {0}", adapterInfo.IpAddressList.IpAddress.Address);
                return adapterInfo.IpAddressList.IpAddress.Address;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
            return String.Empty;
        }

        /// <summary>
        /// Handles only IPv4 destinations. On failure it returns String.Empty and interfaceIndex
        /// stays -1; passing source address 0 leaves the choice of source to the system.
        /// </summary>
        private static String GetBestRoute(IPAddress destination, out int interfaceIndex)
        {
            interfaceIndex = -1;
            try
            {
                m_logger.Info("Destination: {0}", destination);

                if (destination.AddressFamily != AddressFamily.InterNetwork)
                {
                    m_logger.Error("Destination IP is not IP4");
                    return String.Empty;
                }
                var destBytes = destination.GetAddressBytes();
                var dest = BitConverter.ToUInt32(destBytes, 0);

                IPHelperInvoke.MIB_IPFORWARDROW route;
                var result = IPHelperInvoke.GetBestRoute(dest, 0, out route);
                if (0 != result)
                {
                    m_logger.Error("Could not get best route to destination {0}, error {1}", destination, result);
                    return String.Empty;
                }

                var nextHop = IPAddressFromInt(route.dwForwardNextHop);
                var mask = IPAddressFromInt(route.dwForwardMask);
                interfaceIndex = route.dwForwardIfIndex;

                m_logger.Info("Best route to {0}: next hop {1}, mask {2}, interface index: {3}", destination, nextHop, mask, interfaceIndex);

                return nextHop.ToString();
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
            return String.Empty;
        }

        /// <summary>
        /// Widens the native Int32 to the Int64 the IPAddress constructor takes. That constructor
        /// reads the value as an address in network byte order.
        /// </summary>
        private static IPAddress IPAddressFromInt(int p)
        {
            Int64 ipInt = p;
            return IPAddressFromInt(ipInt);
        }

        private static IPAddress IPAddressFromInt(Int64 p2)
        {
            return new IPAddress(p2);
        }
    }

    /// <summary>
    /// Static cache of the adapter list from GetAdaptersInfo, kept both as a sequence and as a
    /// dictionary keyed by adapter Index.
    /// </summary>
    internal class AdapterInfo
    {
        private static NLog.Logger m_logger;

        internal static IEnumerable<IPHelperInvoke.IP_ADAPTER_INFO> m_ipAdapterInfos { get; private set; }
        internal static Dictionary<uint, IPHelperInvoke.IP_ADAPTER_INFO> m_indexedIpAdapterInfos { get; private set; }

        static AdapterInfo()
        {
            m_logger = NLog.LogManager.GetCurrentClassLogger();

            RefreshAdapterInfos();
        }

        internal static bool IsNullIpAddress(String candidate)
        {
            if (String.IsNullOrEmpty(candidate))
                return true;

            if (candidate == "0.0.0.0")
                return true;

            return false;
        }

        /// <summary>
        /// Both properties are replaced on success. If two adapters share an Index, ToDictionary
        /// throws after m_ipAdapterInfos is already set. The catch logs it, and the dictionary
        /// keeps its earlier value, which is null on the first load.
        /// </summary>
        internal static void RefreshAdapterInfos()
        {
            m_logger.Info("");
            try
            {
                var adapterInfos = RetrieveAdapters();
                m_ipAdapterInfos = adapterInfos;
                m_indexedIpAdapterInfos = adapterInfos.ToDictionary(o => (uint)o.Index);

                foreach (var adapterInfo in adapterInfos)
                {
                    m_logger.Info("Adapter {0}: {1}, {2}", adapterInfo.Index, adapterInfo.AdapterName, adapterInfo.AdapterDescription);

                    // Logs each adapter's first address and reads its next list entry. An error
                    // here is logged and the loop goes on with the next adapter.
                    try
                    {
                        IPHelperInvoke.IP_ADDR_STRING current = adapterInfo.IpAddressList;
                        var candidate = current.IpAddress.Address;

                        if (!IsNullIpAddress(candidate))
                        {
                            m_logger.Info("Available IP address: {0}", candidate);
                        }

                        if (current.Next != IntPtr.Zero)
                        {
                            current = (IPHelperInvoke.IP_ADDR_STRING)Marshal.PtrToStructure(current.Next, typeof(IPHelperInvoke.IP_ADDR_STRING));
                        }

                    }
                    catch (Exception ex)
                    {
                        m_logger.ErrorException("", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private static IEnumerable<IPHelperInvoke.IP_ADAPTER_INFO> RetrieveAdapters()
        {
            var adapterInfos = new List<IPHelperInvoke.IP_ADAPTER_INFO>();

            try
            {
                // The first call is sized for one adapter. With more adapters it returns
                // ERROR_BUFFER_OVERFLOW with the needed length, so the buffer is grown once and
                // the call repeated.
                var sizeOfAdapterList = Marshal.SizeOf(typeof(IPHelperInvoke.IP_ADAPTER_INFO));
                long bufferLength = sizeOfAdapterList;
                IntPtr buffer = Marshal.AllocHGlobal(new IntPtr(bufferLength));

                var result = IPHelperInvoke.GetAdaptersInfo(buffer, ref bufferLength);
                if (result == IPHelperInvoke.ERROR_BUFFER_OVERFLOW)
                {
                    buffer = Marshal.ReAllocHGlobal(buffer, new IntPtr(bufferLength));
                    result = IPHelperInvoke.GetAdaptersInfo(buffer, ref bufferLength);
                }

                if (result == 0)
                {
                    var current = buffer;
                    // Follows each adapter's Next pointer until it is zero, adding a copy of each
                    // entry.
                    do
                    {
                        IPHelperInvoke.IP_ADAPTER_INFO adapterInfo = (IPHelperInvoke.IP_ADAPTER_INFO)Marshal.PtrToStructure(current, typeof(IPHelperInvoke.IP_ADAPTER_INFO));

                        adapterInfos.Add(adapterInfo);

                        current = adapterInfo.Next;
                    } while (current != IntPtr.Zero);

                    Marshal.FreeHGlobal(buffer);
                }
                else
                {
                    Marshal.FreeHGlobal(buffer);
                }

            }
            catch (Exception)
            {
            }

            // Any other result code, or an exception, returns the entries gathered so far, which
            // may be none. An empty list leaves GetBestOwnIp unable to find any interface.
            return adapterInfos;
        }
    }

}
