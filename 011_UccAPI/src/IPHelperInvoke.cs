/*
 * Declares P/Invoke entry points into the Windows IP Helper library iphlpapi.dll, plus managed
 * copies of the native structs they fill. NetworkInterfaceHelper uses GetAdaptersInfo to list
 * adapters, GetBestInterface to pick the interface for a destination, and the out-struct
 * GetBestRoute overload to read the best route. The structs must keep the native field order and
 * sizes for that marshalling to work.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

namespace UccAPI
{
    public class IPHelperInvoke
    {
        /// <summary>
        /// The length is passed by reference. When the buffer is too small, the call returns
        /// ERROR_BUFFER_OVERFLOW and writes the needed size back into it.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref Int64 pBufOutLen);


        /// <summary>
        /// DestAddr is an IPv4 address held as a 32-bit value in network byte order.
        /// </summary>
        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern int GetBestInterface(uint DestAddr, out uint BestIfIndex);


        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern int GetBestRoute(uint dwDestAddr, uint dwSourceAddr, IntPtr pBestRoute);


        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern int GetBestRoute(uint dwDestAddr, uint dwSourceAddr, out MIB_IPFORWARDROW pBestRoute);


        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern int GetBestInterfaceEx(byte[] socketAddress, out int pdwBestIfIndex);


        /// <summary>
        /// Fields follow the native order. The name and description strings are fixed inline arrays
        /// sized to the limits below plus 4, and Next links to the following adapter in the same
        /// buffer.
        /// </summary>
        public struct IP_ADAPTER_INFO
        {
            public IntPtr Next;
            public int ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string AdapterDescription;
            public uint AddressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Address;
            public int Index;
            public uint Type;
            public uint DhcpEnabled;
            public IntPtr CurrentIpAddress;
            public IP_ADDR_STRING IpAddressList;
            public IP_ADDR_STRING GatewayList;
            public IP_ADDR_STRING DhcpServer;
            /// <summary>
            /// A bool field marshals by default as a 4-byte Win32 BOOL, which matches the native
            /// field.
            /// </summary>
            public bool HaveWins;
            public IP_ADDR_STRING PrimaryWinsServer;
            public IP_ADDR_STRING SecondaryWinsServer;
            public Int32 LeaseObtained;
            public Int32 LeaseExpires;
        }

        public const int MAX_ADAPTER_ADDRESS_LENGTH = 8;
        public const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        public const int MAX_ADAPTER_NAME_LENGTH = 256;
        public const int ERROR_BUFFER_OVERFLOW = 111;

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public struct IP_ADDRESS_STRING
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Address;
        }
        /// <summary>
        /// One entry of a linked list; Next is zero on the last entry.
        /// </summary>
        public struct IP_ADDR_STRING
        {
            public IntPtr Next;
            public IP_ADDRESS_STRING IpAddress;
            public IP_ADDRESS_STRING IpMask;
            public Int32 Context;
        }

        public struct MIB_IPFORWARDROW
        {
            internal Int32 dwForwardDest;
            internal Int32 dwForwardMask;
            internal Int32 dwForwardPolicy;
            internal Int32 dwForwardNextHop;
            internal Int32 dwForwardIfIndex;
            internal Int32 dwForwardType;
            internal Int32 dwForwardProto;
            internal Int32 dwForwardAge;
            internal Int32 dwForwardNextHopAS;
            internal Int32 dwForwardMetric1;
            internal Int32 dwForwardMetric2;
            internal Int32 dwForwardMetric3;
            internal Int32 dwForwardMetric4;
            internal Int32 dwForwardMetric5;
        }

    }
}
