using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

using Microsoft.Win32;


using log4net;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Classe de gestion des informations de la plate-forme.
    /// </summary>
    public static class Platform {

        #region private fields

        private static readonly ILog m_Logger = LogManager.GetLogger("Framework.System");
        private static String FOLDERNAME = "Nand Flash";

        /// <summary>
        /// Description du fichier dans lequel le serial est enregistré.
        /// </summary>
        private const String SERIAL_FILENAME = "serial.ini";

        // using domovea registry
        private const String PLATFORM_REG_KEY_NAME = @"HKEY_LOCAL_MACHINE\Platform";
        private const String DOMOVEA_REG_KEY_NAME = @"HKEY_LOCAL_MACHINE\Software\braroren\domovea";

        // path of the serial number on device
        private static String m_SerialPath = null;

        // serial number of this platform
        private static String m_SerialNumber = null;

        /// <summary>
        /// Référence à une expression régulière permettant de contrôler
        /// le format du numéro de série.
        /// </summary>
        private static readonly Regex m_SerialNumberValidationExpression =
            new Regex("^T[ABCDEFGHJKLMNPQRSTUVWXYZ23456789]{19}[0-9A-F]{4}$");

        /// <summary>
        /// Référence à une expression régulière permettant de contrôler
        /// le format du code d'activation.
        /// </summary>
        private static readonly Regex m_ActivationCodeValidationExpression =
            new Regex("^[a-zA-Z0-9]{4}$");

        #endregion

        #region unsafe implementation of Registry

        /// <summary>
        /// Hkey
        /// </summary>
        public enum HKEY : uint {
            // For key handles
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003
        }

        /// <summary>
        /// Mettre en place les modifictions du registre courant.
        /// </summary>
        /// <param name="hKey">hkey a appliquer.</param>
        [DllImportAttribute("coredll", EntryPoint = "RegFlushKey")]
        public extern static int RegFlushKey(HKEY hKey);

        /// <summary>
        /// Obtenir la place libre du disque.
        /// </summary>
        /// <param name="lpDirectoryName">Requete sur le QFE Folder name</param>
        [DllImport("coredll", EntryPoint="GetDiskFreeSpaceEx", 
         CharSet = CharSet.Auto)]
        static extern int GetDiskFreeSpaceEx(string lpDirectoryName,
         out ulong lpFreeBytesAvailable,
         out ulong lpTotalNumberOfBytes,
         out ulong lpTotalNumberOfFreeBytes);

        #endregion

        #region public properties

        /// <summary>
        /// Accesseur en lecture du numéro de série.
        /// </summary>
        public static String SerialNumber {
            get {
                if (m_SerialNumber==null) {
                    // The registry value is read as raw bytes. When it exists it is mirrored to
                    // serial.ini, so the file can serve as a fallback if the registry key is ever
                    // absent.
                    byte[] serial = ((byte[])Registry.GetValue(PLATFORM_REG_KEY_NAME, "SERIAL", null));
                    if (serial!=null) {
                        SaveSerial(serial);
                    } else {
                        // try to load
                        // register don't exist
                        m_Logger.Error("The serial number is not available in the registry.");
                        // This fallback returns the bytes of the UTF-16 characters written to
                        // serial.ini, two bytes per character.
                        serial = LoadSerial();
                        if (serial==null) {
                            // registery not initialised with serial
                            m_Logger.Error("The serial number is empty. The connection with the portal will not be possible.");
                        }

                    }

                    if (serial!=null) {
                        // Decoding reads two bytes per character as UTF-16, and trailing NUL
                        // characters are then trimmed. For example, the bytes 'T' 0 'A' 0 decode
                        // to "TA".
                        String temp = Encoding.Unicode.GetString(serial, 0, serial.Length);
                        m_SerialNumber = temp.TrimEnd(new Char[]{'\0'});
                    }
                }
                // A missing serial in both the registry and the file gives an empty string, never
                // null, so callers can concatenate or compare it directly. A failed lookup is not
                // cached, so every later read tries the registry and the file again.
                return m_SerialNumber ?? String.Empty;
            }
        }

        /// <summary>
        /// Accesseur en lecture / écriture du code d'activation.
        /// </summary>
        public static String ActivationCode {
            get {
                return Registry.GetValue(DOMOVEA_REG_KEY_NAME,
                    "ActivationCode", "").ToString();
            }
            set {
                // A null value makes IsMatch throw ArgumentNullException. Anything other than
                // exactly four ASCII letters or digits is rejected before the registry is touched.
                if (!m_ActivationCodeValidationExpression.IsMatch(value)) {
                    throw new ArgumentException(
                        "Activation code value is not valid. The format should be " +
                        m_ActivationCodeValidationExpression.ToString(), "value");
                }
                Registry.SetValue(DOMOVEA_REG_KEY_NAME,
                    "ActivationCode", value, RegistryValueKind.String);
                // The flush makes the new value persist in the registry hive. Without it, a reset
                // or power loss could drop the write.
                RegFlushKey(HKEY.HKEY_LOCAL_MACHINE);
            }
        }

        /// <summary>
        /// Product identifier of the operating system installation (empty when absent).
        /// </summary>
        public static String WindowsProductKey {
            get {
                return (Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows NT\CurrentVersion", "ProductId", "") ?? "").ToString();
            }
        }

        /// <summary>
        /// Obtenir l'adresse IP locale.
        /// </summary>
        public static IPAddress IP {
            get {
                try {
                    IPHostEntry localhost = Dns.GetHostEntry("");
                    // Only the first non-loopback IPv4 address whose ARP-resolved hardware address
                    // equals the registry MAC is returned. With several interfaces, for example a
                    // VPN adapter, this picks the physical one.
                    for(int i=0; i<localhost.AddressList.Length; i++) {
                        // check the fist ipv4 adresses found, exclude the loopback
                        if (localhost.AddressList[i].AddressFamily == AddressFamily.InterNetwork
                            && !IPAddress.IsLoopback(localhost.AddressList[i])) {

                            // may be in a vpn network, use the mac adress to find the right one
                            // CAUTION arp send a request on the network (DEVICE <==> BOX) to obtain the mac adress when called for the first
                            // time: the first time may be long (more than 1 sec)
                            byte[] addressBytes = ARP.GetMACAddress(localhost.AddressList[i]);

                            if (addressBytes.Length == 6) {
                                Boolean areEquals = true;
                                // The registry MAC is reread on every candidate address. The
                                // comparison below assumes it holds at least six bytes.
                                byte[] resultBytes = MACAddress;

                                for (int j = 0; j < addressBytes.Length; j++) {
                                    if (addressBytes[j] != resultBytes[j]) {
                                        areEquals = false;
                                        break;
                                    }
                                }
                                
                                if (areEquals) {

                                    if (m_Logger.IsInfoEnabled) m_Logger.Info("Platform IP address is: " + localhost.AddressList[i]);
                                    return localhost.AddressList[i];
                                }
                            }
                        }
                    }
                
                } catch (Exception e) {
                    m_Logger.Error("Unable to get local host IP address", e);
                }
                // The loopback address is returned both when no address matches and when the
                // lookup throws, so callers never receive null.
                return IPAddress.Loopback;
            }
        }

        /// <summary>
        /// Get the netbios name of the platform.
        /// </summary>
        /// <returns>The netbios name of the platform.</returns>
        public static String HostName {
            get {
                String strHostName = Dns.GetHostName();
                // Only the part before the first dot is kept, and only that part is uppercased.
                // For example, "box.local" becomes "BOX", but "box" stays "box".
                if (strHostName.IndexOf('.')!=-1) {
                    int index = strHostName.IndexOf('.');

                    if (index != -1) {
                        strHostName = strHostName.Substring(0, index).ToUpper();
                    } else {
                        strHostName = strHostName.ToUpper();
                    }

                }
                return strHostName;
            }
        }

        /// <summary>
        /// Accesseur en lecture de l'adresse MAC.
        /// </summary>
        public static byte[] MACAddress {
            get {
                byte[] resultBytes = null;

                if (resultBytes == null || resultBytes.Length==0)
                {
                    // The value is expected as twelve hex digits, with or without colons, such as
                    // "00:11:22:33:44:55".
                    string mac = (Registry.GetValue(PLATFORM_REG_KEY_NAME, "MAC", "") ?? "").ToString();
                    if (!String.IsNullOrEmpty(mac) == true)
                    {
                        mac = mac.Replace(":", ""); // just in case, do this check even if it
                        // should be there

                        if (Regex.IsMatch(mac, @"^[0-9a-fA-F]{12}$"))
                        {
                            // ok, it looks good
                            byte[] res = new byte[6];
                            try
                            {
                                // The twelve digits fit in 48 bits, so the parse cannot overflow a
                                // long. On a little-endian CPU, GetBytes places the six
                                // significant bytes first, and reversing them restores the written
                                // order. For example, "001122334455" gives 00 11 22 33 44 55.
                                long value = long.Parse(mac, NumberStyles.HexNumber);
                                byte[] temp = BitConverter.GetBytes(value);
                                if (BitConverter.IsLittleEndian)
                                {
                                    // make sure we have only 6 high bytes from temp.
                                    Array.Copy(temp, res, res.Length);
                                    Array.Reverse(res);
                                }
                                else
                                {
                                    // On a big-endian CPU, the six significant bytes are the last
                                    // six of the eight.
                                    Array.Copy(temp, temp.Length - res.Length, res, 0, res.Length);
                                }
                                return res;
                            }
                            catch (Exception e)
                            {
                                m_Logger.Error("Unable to find MAC address in registry (probably not an BrarorenBox)", e);
                            }
                        }
                    }
                }
            
                // This is reached when the value is absent, malformed or unparseable.
                return resultBytes;
            }
        }

        /// <summary>
        /// Indique si le VPN doit etre activé
        /// </summary>
        public static Boolean IsVPNActivated {
            get {
                try {
                    // The DWord is unboxed as Int32. A missing value yields the string default,
                    // the cast throws, and the catch then reports VPN as activated.
                    if ((Int32)Registry.GetValue(DOMOVEA_REG_KEY_NAME, "VPNActivated", "") == 1)
                        return true;
                    else
                        return false;
                } catch(Exception) {
                    return true;
                }
            }
            set {
                // The value is stored as DWord 1 or 0, the only values the getter distinguishes.
                Registry.SetValue(DOMOVEA_REG_KEY_NAME, "VPNActivated", (value ? 1 : 0), RegistryValueKind.DWord);
                RegFlushKey(HKEY.HKEY_LOCAL_MACHINE);
            }
        }

        /// <summary>
        /// Provides the date and time of the last power failure
        /// </summary>
        public static DateTime LastPowerFailure {
            get {
                String val = (Registry.GetValue(PLATFORM_REG_KEY_NAME, "POWERFAIL", "") ?? "").ToString();
                if (!String.IsNullOrEmpty(val)) {
                    DateTime result;
                    try {
                        // The only accepted stored format is "yyyy/MM/dd HH:mm:ss" with invariant
                        // culture, for example "2001/02/03 04:05:06". An absent or unparseable
                        // value gives DateTime.MinValue.
                        result = DateTime.ParseExact(val, "yyyy/MM/dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                    } catch (FormatException) {
                        result = DateTime.MinValue;
                    }
                    return result;
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Accesseur en lecture du bootloader de la plate-forme.
        /// </summary>
        public static String Bootloader {
            get {
                return (Registry.GetValue(PLATFORM_REG_KEY_NAME, "Bootloader", "") ?? "").ToString();
            }
        }

        /// <summary>
        /// Accesseur en lecture du BSP de la plate-forme.
        /// </summary>
        public static String BSP {
            get {
                return (Registry.GetValue(PLATFORM_REG_KEY_NAME, "Description", "") ?? "").ToString();
            }
        }

        public static UInt64 DiskSize {

            get {
                ulong FreeBytesAvailable;
                ulong TotalNumberOfBytes;
                ulong TotalNumberOfFreeBytes;
                // The return code is ignored. If the call fails, the output is whatever the out
                // variable holds, which the runtime initializes to zero.
                int hr = GetDiskFreeSpaceEx(FOLDERNAME, out FreeBytesAvailable, 
                out TotalNumberOfBytes, out TotalNumberOfFreeBytes);

                return TotalNumberOfBytes;
            }
        }


        /// <summary>
        /// Accesseur en lecture/ecriture du Web portal address.
        /// </summary>
        public static String WebPortalAddress {
            get {
                String adress = Registry.GetValue(DOMOVEA_REG_KEY_NAME, "WebPortalAddress", "").ToString();
                // An absent or empty value is reported as null rather than an empty string. The
                // setter refuses empty values, so this getter never returns "".
                if (!String.IsNullOrEmpty(adress)) {
                    return adress;
                }

                return null;
            }
            set {
                if (String.IsNullOrEmpty(value)) {
                    throw new ArgumentException("Address of the portal web is null or empty.");
                }
                Registry.SetValue(DOMOVEA_REG_KEY_NAME, "WebPortalAddress", value, RegistryValueKind.String);
                RegFlushKey(HKEY.HKEY_LOCAL_MACHINE);
            }
        }


        /// <summary>
        /// Accesseur en lecture/ecriture du nom de domaine VPN.
        /// </summary>
        public static String VpnDomainName {
            get {
                String adress = Registry.GetValue(DOMOVEA_REG_KEY_NAME, "VpnDomainName", "").ToString();
                // As with the portal address, an absent or empty value is returned as null.
                if (!String.IsNullOrEmpty(adress)) {
                    return adress;
                }

                return null;
            }
            set {
                if (String.IsNullOrEmpty(value)) {
                    throw new ArgumentException("VpnDomainName key is null or empty.");
                }
                Registry.SetValue(DOMOVEA_REG_KEY_NAME, "VpnDomainName", value, RegistryValueKind.String);
                RegFlushKey(HKEY.HKEY_LOCAL_MACHINE);
            }
        }


        /// <summary>
        /// Get a detailed string representation of a operating system.
        /// </summary>
        /// <param name="operatingSystem">Operating system to inspect.</param>
        /// <returns>A detailed string representation of a operating system.</returns>
        public static String GetOSName(OperatingSystem operatingSystem) {
            String result = String.Empty;

            if (operatingSystem != null) {

                PlatformID currentPlatform = operatingSystem.Platform;
                Version currentVersion = operatingSystem.Version;
                result = currentVersion.ToString();



                switch (currentPlatform) {
                    case PlatformID.Win32NT:
                        switch (currentVersion.Major) {
                            case 3:
                                result = "Windows NT 3.51";
                                break;
                            case 4:
                                result = "Windows NT 4.0";
                                break;
                            case 5:
                                switch (currentVersion.Minor) {
                                    case 0:
                                        result = "Windows 2000";
                                        break;
                                    case 1:
                                        result = "Windows XP";
                                        break;
                                    case 2:
                                        result = "Windows Server 2003";
                                        break;
                                }
                                break;
                            case 6:
                                switch (currentVersion.Minor) {
                                    case 0:
                                        result = "Windows Vista";
                                        break;
                                    case 1:
                                        result = "Windows 7";
                                        break;
                                    case 2:
                                        result = "Windows 8";
                                        break;
                                    case 3:
                                        result = "Windows 8.1";
                                        break;
                                }
                                break;

                            case 10:
                                switch(currentVersion.Minor) {
                                    case 0:
                                        result = "Windows 10";
                                        break;
                                }

                                break;
                        }
                        break;
                    case PlatformID.Win32Windows:
                        // Win32Windows versions below 4 keep the raw version string. Minor 0 is
                        // 95, minor 1 to 89 is 98, and minor 90 and above is Me.
                        if (currentVersion.Major < 4)
                            break;
                            
                        if(currentVersion.Minor == 0) {
                            result = "Windows 95";
                        } else if(currentVersion.Minor < 90){
                            result = "Windows 98";
                        } else {
                            result = "Windows Me";
                        }
                        break;
                    case PlatformID.WinCE:
                        result = "Windows CE";
                        break;
                        
                }

            }
            return result;
        }

        #endregion

        #region private util function

        /// <summary>
        /// Enregistre le numéro de série dans un fichier s'il n'existe pas encore.
        /// </summary>
        /// <param name="serial">Numéro de série à enregistrer.</param>
        private static void SaveSerial(byte[] serial) {
            // The file is written only once: an existing serial.ini is never overwritten by later
            // registry reads. The path is relative, so its location depends on how the platform
            // resolves relative paths.
            if (serial!=null && serial.Length>0 && !File.Exists(GetSerialPath())) {
                using(StreamWriter writer = new StreamWriter(GetSerialPath())) {
                    try {
                        // A block copy of N bytes fills N/2 chars, each char taking two bytes in
                        // memory order. For example, 48 registry bytes become 24 chars.
                        Char[] charSerial = new Char[serial.Length/2];
                        Buffer.BlockCopy(serial, 0, charSerial, 0, serial.Length);
                        String strSerial = new String(charSerial);

                        writer.WriteLine(strSerial);
                    } catch (Exception e) {
                        m_Logger.Error("Can't save the serial number.", e);
                    }
                }
            }
        }

        private static String GetSerialPath() {
            if (m_SerialPath==null) {
                // The path is computed once and cached for every later save and load.
                m_SerialPath = SERIAL_FILENAME;
            }
            return m_SerialPath;
        }
        
        private static byte[] LoadSerial() {
            byte[] serial = null;

            if (File.Exists(GetSerialPath())) {
                using(StreamReader reader = new StreamReader(GetSerialPath())) {
                    try {
                        String str = reader.ReadLine();
                        if (!String.IsNullOrEmpty(str)) {
                            // Each char takes two bytes, so a line of 24 chars yields a 48-byte
                            // array holding the chars' in-memory UTF-16 bytes.
                            serial = new Byte[str.Length*2];
                            Buffer.BlockCopy(str.ToCharArray(), 0, serial, 0, serial.Length);
                        }
                    } catch (Exception e) {
                        m_Logger.Error("Can't load the serial number.", e);
                    }
                }
            } else {
                m_Logger.Error("The file 'serial.ini' don't exist.");
            }
            return serial;
        }


        #endregion
    }
}
