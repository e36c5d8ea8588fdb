/*
 * Declares P/Invoke entry points into the Windows IP Helper library, and the native structures
 * they use, for reading, adding, changing and deleting IPv4 routes and for listing adapters. The
 * two table readers fill a caller-allocated byte array sized through a ref length, so they are
 * called once for the size and again for the data.
 */
using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Server.Portal.PortalConnection
{
    public static class IPHelperAPI
    {
        private const string IPHELPERLIBRARY = "iphlpapi";

        // Constants
        public const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        public const int MAX_ADAPTER_NAME_LENGTH = 256;
        public const int MAX_ADAPTER_ADDRESS_LENGTH = 8;

        /// <summary>
        /// GetAdaptersInfo returns the first code and GetIpForwardTable the second when the buffer
        /// is too small; the ref length then holds the size required.
        /// </summary>
        public static readonly uint ERROR_BUFFER_OVERFLOW = 111;
        public static readonly uint ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Fourteen uints, 56 bytes per route, passed by ref to the create, set and delete calls.
        /// </summary>
        public struct MIB_IPFORWARDROW
        {
            public uint dwForwardDest;
            public uint dwForwardMask;
            public uint dwForwardPolicy;
            public uint dwForwardNextHop;
            public uint dwForwardIfIndex;
            public uint dwForwardType;
            public uint dwForwardProto;
            public uint dwForwardAge;
            public uint dwForwardNextHopAS;
            public uint dwForwardMetric1;
            public uint dwForwardMetric2;
            public uint dwForwardMetric3;
            public uint dwForwardMetric4;
            public uint dwForwardMetric5;
        }

        /// <summary>
        /// Matches the start of the GetIpForwardTable buffer: the entry count, followed by 56-byte
        /// route rows.
        /// </summary>
        public struct MIB_IPFORWARDTABLE
        {
            public uint dwNumEntries;
            public IntPtr table;
        }

        /// <summary>
        /// Offsets assume 4-byte pointers: Next at 0, 16-byte address and mask text at 4 and 20,
        /// and Context at 36, 40 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 40)]
        public struct IP_ADDR_STRING
        {
            [FieldOffset(0)]
            public IntPtr Next;
            [FieldOffset(4)]
            public IntPtr IpAddress;
            [FieldOffset(20)]
            public IntPtr IpMask;
            [FieldOffset(36)]
            public UInt32 Context;
        }

        /// <summary>
        /// Offsets follow the 32-bit layout: after Next and ComboIndex, a 260-byte name (256 + 4)
        /// and a 132-byte description (128 + 4) put AddressLength at 8 + 260 + 132 = 400.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 640)]
        public struct IP_ADAPTER_INFO
        {
            [FieldOffset(0)]
            public IntPtr Next;
            [FieldOffset(4)]
            public UInt32 ComboIndex;
            [FieldOffset(400)]
            public UInt32 AddressLength;
            [FieldOffset(404)]
            public UInt64 Address;
            [FieldOffset(412)]
            public UInt32 Index;
            [FieldOffset(416)]
            public UInt32 Type;
            [FieldOffset(420)]
            public UInt32 DhcpEnabled;
            [FieldOffset(424)]
            public IntPtr CurrentIpAddress;
            /// <summary>
            /// Address, gateway, DHCP and WINS entries are embedded 40-byte IP_ADDR_STRING blocks,
            /// so GatewayList sits at 428 + 40 = 468; each IntPtr overlays its block's Next link.
            /// </summary>
            [FieldOffset(428)]
            public IntPtr IpAddressList;
            [FieldOffset(468)]
            public IntPtr GatewayList;
            [FieldOffset(508)]
            public IntPtr DhcpServer;
            [FieldOffset(548)]
            public Int32 HaveWins;
            [FieldOffset(552)]
            public IntPtr PrimaryWinsServer;
            [FieldOffset(592)]
            public IntPtr SecondaryWinsServer;
            [FieldOffset(632)]
            public Int32 LeaseObtained;
            [FieldOffset(636)]
            public Int32 LeaseExpires;
        }

        [DllImport(IPHELPERLIBRARY)]
        public static extern UInt32 GetIpForwardTable(byte[] pIpForwardTable, ref UInt32 pdwSize, int bOrder);

        [DllImport(IPHELPERLIBRARY)]
        public static extern UInt32 DeleteIpForwardEntry(ref MIB_IPFORWARDROW pRoute);

        [DllImport(IPHELPERLIBRARY)]
        public static extern UInt32 GetAdaptersInfo(byte[] pAdapterInfo, ref UInt32 pOutBufLen);

        [DllImport(IPHELPERLIBRARY)]
        public static extern UInt32 SetIpForwardEntry(ref MIB_IPFORWARDROW pRoute);

        [DllImport(IPHELPERLIBRARY)]
        public static extern uint CreateIpForwardEntry(ref MIB_IPFORWARDROW pRoute);

        [DllImport(IPHELPERLIBRARY)]
        public static extern uint GetFriendlyIfIndex(uint IfIndex);
    }
}
