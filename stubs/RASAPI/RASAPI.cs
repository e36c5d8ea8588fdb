// Stand-in for the RAS dial-up API of Windows CE (coredll), with the members 030's VPN calls.
// Entries live in an in-memory phone book; a dial to a known entry opens a line that reports
// RASCS_Connected until it is hung up.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Braroren.Open.Server.Portal.PortalConnection
{
    /// <summary>RAS result codes.</summary>
    public static class RasError
    {
        public const uint ERROR_SUCCESS = 0;
        public const uint ERROR_INVALID_HANDLE = 6;
        public const uint ERROR_CANNOT_FIND_PHONEBOOK_ENTRY = 623;
        public const uint ERROR_NOT_CONNECTED = 668;
    }

    public static class RASAPI
    {
        [Flags] public enum RASEO : uint { RASEO_IpHeaderCompression = 0x8, RASEO_SwCompression = 0x200, RASEO_RequireDataEncryption = 0x1000, RASEO_SecureLocalFiles = 0x10000, RASEO_RequireMsCHAP2 = 0x20000000, RASEO_Custom = 0x80000 }
        [Flags] public enum RASEO2 : uint { RASEO2_SecureFileAndPrint = 0x1, RASEO2_SecureClientForMSNet = 0x2, RASEO2_DisableNbtOverIP = 0x8, RASEO2_UsePreSharedKey = 0x4000, RASEO2_DisableIKENameEkuCheck = 0x10000000 }
        [Flags] public enum RASNP : uint { RASNP_Ip = 0x4 }
        public enum RASFP : uint { RASFP_Ppp = 0x1 }
        public enum RASET : uint { RASET_Vpn = 2 }
        public enum ET : uint { ET_RequireMax = 2 }
        public enum VS : uint { VS_L2tpOnly = 3 }
        [Flags] public enum RASCM : uint { RASCM_PreSharedKey = 0x10 }
        public enum RASCONNSTATE : uint { RASCS_Connected = 0x2000 }
        public static class RASDT { public const string RASDT_Vpn = "vpn"; }

        public struct GUID { public uint Data1; public ushort Data2; public ushort Data3; public ulong Data4; }
        public struct RASIPADDR { public byte a, b, c, d; }
        public struct RASIPV6ADDR { public ulong High, Low; }

        public struct RASENTRY
        {
            public uint dwSize; public RASEO dwfOptions; public uint dwCountryID, dwCountryCode;
            public string szAreaCode, szLocalPhoneNumber; public uint dwAlternatesOffset;
            public RASIPADDR ipaddr, ipaddrDns, ipaddrDnsAlt, ipaddrWins, ipaddrWinsAlt;
            public uint dwFrameSize; public RASNP dwfNetProtocols; public RASFP dwFramingProtocol;
            public string szScript, szAutoDialDll, szAutoDialFunc, szDeviceType, szDeviceName;
            public string szX25PadType, szX25Address, szX25Facilities, szX25UserData;
            public uint dwChannels, dwReserved1, dwReserved2, dwSubEntries, dwDialMode, dwDialExtraPercent, dwDialExtraSampleSeconds;
            public uint dwHangUpExtraPercent, dwHangUpExtraSampleSeconds, dwIdleDisconnectSeconds;
            public RASET dwType; public ET dwEncryptionType; public uint dwCustomAuthKey; public GUID guidId;
            public string szCustomDialDll; public VS dwVpnStrategy; public RASEO2 dwfOptions2; public uint dwfOptions3;
            public string szDnsSuffix; public uint dwTcpWindowSize; public string szPrerequisitePbk, szPrerequisiteEntry;
            public uint dwRedialCount, dwRedialPause; public RASIPV6ADDR ipv6addrDns, ipv6addrDnsAlt;
            public uint dwIPv4InterfaceMetric, dwIPv6InterfaceMetric;
        }

        public struct RASDIALPARAMS
        {
            public uint dwSize; public string szEntryName, szPhoneNumber, szCallbackNumber, szUserName, szPassword, szDomain;
            public uint dwSubEntry; public IntPtr dwCallbackId;
        }

        public struct RASCONNSTATUS { public uint dwSize; public RASCONNSTATE rasConnState; public uint dwError; public string szDeviceType, szDeviceName; }

        public struct RASCREDENTIALS { public uint dwSize; public RASCM dwMask; public string szUserName, szPassword, szDomain; }

        private static readonly Dictionary<string, RASENTRY> s_PhoneBook = new Dictionary<string, RASENTRY>();
        private static readonly Dictionary<IntPtr, string> s_Lines = new Dictionary<IntPtr, string>();
        private static int s_LastHandle;

        /// <summary>
        /// The phone book, the sizes and the device info are ignored. Windows returns
        /// ERROR_BUFFER_TOO_SMALL with the needed size when entrySize is too small, which never
        /// happens here.
        /// </summary>
        public static uint RasGetEntryProperties(string phoneBook, string entryName, ref RASENTRY entry, ref uint entrySize, IntPtr deviceInfo, ref uint deviceInfoSize)
        {
            lock (s_PhoneBook)
            {
                RASENTRY found;
                if (!s_PhoneBook.TryGetValue(entryName, out found)) return RasError.ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
                entry = found;
                return RasError.ERROR_SUCCESS;
            }
        }

        /// <summary>
        /// Entries live in memory for this process only. Neither dwSize nor the entry name is
        /// checked the way Windows checks them.
        /// </summary>
        public static uint RasSetEntryProperties(string phoneBook, string entryName, ref RASENTRY entry, uint entrySize, IntPtr deviceInfo, uint deviceInfoSize)
        {
            lock (s_PhoneBook) s_PhoneBook[entryName] = entry;
            return RasError.ERROR_SUCCESS;
        }

        /// <summary>
        /// No credentials are stored; this only reports whether the entry exists.
        /// </summary>
        public static uint RasSetCredentials(string phoneBook, string entryName, ref RASCREDENTIALS credentials, int clearCredentials)
        {
            lock (s_PhoneBook) return s_PhoneBook.ContainsKey(entryName) ? RasError.ERROR_SUCCESS : RasError.ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
        }

        public static uint RasDeleteEntry(string phoneBook, string entryName)
        {
            lock (s_PhoneBook) return s_PhoneBook.Remove(entryName) ? RasError.ERROR_SUCCESS : RasError.ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
        }

        /// <summary>
        /// This connects at once without dialing: the notifier is never called and the user name
        /// and password go unchecked.
        /// </summary>
        public static uint RasDial(IntPtr dialExtensions, string phoneBook, ref RASDIALPARAMS parameters, uint notifierType, IntPtr notifier, ref IntPtr connection)
        {
            lock (s_PhoneBook)
            {
                if (!s_PhoneBook.ContainsKey(parameters.szEntryName)) return RasError.ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
                connection = new IntPtr(Interlocked.Increment(ref s_LastHandle));
                s_Lines[connection] = parameters.szEntryName;
                return RasError.ERROR_SUCCESS;
            }
        }

        public static uint RasGetConnectStatus(IntPtr connection, ref RASCONNSTATUS status)
        {
            lock (s_PhoneBook)
            {
                if (!s_Lines.ContainsKey(connection)) return RasError.ERROR_INVALID_HANDLE;
                // An open handle always reports RASCS_Connected with no error, unlike a real link,
                // which passes through earlier states and can drop.
                status.rasConnState = RASCONNSTATE.RASCS_Connected;
                status.dwError = 0;
                return RasError.ERROR_SUCCESS;
            }
        }

        public static uint RasHangUp(IntPtr connection)
        {
            lock (s_PhoneBook) return s_Lines.Remove(connection) ? RasError.ERROR_SUCCESS : RasError.ERROR_NOT_CONNECTED;
        }
    }
}
