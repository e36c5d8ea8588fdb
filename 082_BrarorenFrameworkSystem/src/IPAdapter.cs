/*
 * Configures the TCP/IP settings of one NDIS adapter on Windows CE through the registry and the
 * NDIS driver. Setters validate addresses with IPAddress.Parse and write into the staging key
 * Comm\<adapter>\Parms\TcpIpAuto, which the getters also read. ApplyChanges copies every staged
 * value into the adapter's Parms\TcpIp key. It then sends a rebind IOCTL through the handle the
 * constructor opened on NDS0:. SaveChanges flushes HKEY_LOCAL_MACHINE so the registry changes
 * persist. The expected sequence is: construct, call setters, ApplyChanges, optionally
 * SaveChanges, then Dispose to close the device handle.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Provides ability to configure the IP addresses on a Windows CE adapter.
    /// Only NDIS compliant adapters are supported.
    /// </summary>
    /// <remarks>
    /// See https://msdn.microsoft.com/en-us/library/ff559308.aspx for more information about NDIS.
    /// </remarks>
    public class IPAdapter : IDisposable
    {
        /// <summary>
        /// Writes cached registry changes under the given root to persistent storage. SaveChanges
        /// treats a return of 0 (ERROR_SUCCESS) as success.
        /// </summary>
        [DllImport("coredll")]
        static extern Int32 RegFlushKey(HKEY hKey);

        #region Helpers

        /// <summary>
        /// Predefined registry root handles as the native API numbers them. Only HKEY_LOCAL_MACHINE
        /// is ever passed by this class.
        /// </summary>
        enum HKEY : uint
        {
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003,
        }

        /// <summary>
        /// Buffering method stored in the low two bits of an I/O control code. Both codes built
        /// here use METHOD_OUT_DIRECT, which is 2.
        /// </summary>
        enum METHOD : uint
        {
            METHOD_BUFFERED = 0,
            METHOD_IN_DIRECT = 1,
            METHOD_OUT_DIRECT = 2,
            METHOD_NEITHER = 3,
        }

        #endregion

        /// <summary>
        /// Stream device name of the NDIS driver. Both constructors open it, and every IOCTL in
        /// this class goes through that handle.
        /// </summary>
        static readonly string DD_NDIS_DEVICE_NAME = "NDS0:";
        static readonly uint FILE_DEVICE_PHYSICAL_NETCARD = 0x17;
        static readonly uint FILE_ANY_ACCESS = 0;
        /// <summary>
        /// Base added to the NDIS function numbers below: 8 + 6 = 14 for the adapter-name query and
        /// 8 + 3 = 11 for the rebind.
        /// </summary>
        static readonly uint WINCE_IOCTL_START = 0x0008;

        /// <summary>
        /// Static readonly initializers run in textual order, so the constants above must stay
        /// declared before these two or they would read as 0. Worked value: CTL_CODE(0x17, 14, 2,
        /// 0) = 0x170000 | (14 &lt;&lt; 2 = 0x38) | 0x2 = 0x17003A.
        /// </summary>
        static readonly uint IOCTL_NDIS_GET_ADAPTER_NAMES = _NDIS_CONTROL_CODE(WINCE_IOCTL_START + 6, METHOD.METHOD_OUT_DIRECT);
        /// <summary>
        /// Same layout with function 11: (11 &lt;&lt; 2) | 2 = 0x2E, giving 0x17002E. ApplyChanges
        /// sends it after copying the staged registry values.
        /// </summary>
        static readonly uint IOCTL_NDIS_REBIND_ADAPTER = _NDIS_CONTROL_CODE(WINCE_IOCTL_START + 3, METHOD.METHOD_OUT_DIRECT);

        /// <summary>
        /// Releases the NDS0: handle and is called only from Dispose.
        /// </summary>
        [DllImport("coredll", SetLastError = true)]
        static extern Int32 CloseHandle(IntPtr hObject);

        /// <summary>
        /// Access rights for CreateFile. The default constructor asks for read and write, while the
        /// named-adapter constructor asks for write only.
        /// </summary>
        [Flags]
        enum DesiredAccess : uint
        {
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000,
            GENERIC_ALL = 0x10000000,
        }

        [Flags]
        enum ShareMode : uint
        {
            FILE_SHARE_NONE = 0x00000000,
            FILE_SHARE_READ = 0x00000001,
            FILE_SHARE_WRITE = 0x00000002,
            FILE_SHARE_DELETE = 0x00000004,
        }

        [Flags]
        enum CreationDisposition : uint
        {
            CREATE_NEW = 1,
            CREATE_ALWAYS = 2,
            OPEN_EXISTING = 3,
            OPEN_ALWAYS = 4,
            TRUNCATE_EXISTING = 5,
            OPEN_FOR_LOADER = 6,
        }

        [Flags]
        enum FileAttributesAndFlags : uint
        {
            FILE_NO_FLAG                   = 0x00000000,

            FILE_ATTRIBUTE_READONLY        = 0x00000001,
            FILE_ATTRIBUTE_HIDDEN          = 0x00000002,
            FILE_ATTRIBUTE_SYSTEM          = 0x00000004,
            FILE_ATTRIBUTE_DIRECTORY       = 0x00000010,
            FILE_ATTRIBUTE_ARCHIVE         = 0x00000020,
            FILE_ATTRIBUTE_INROM           = 0x00000040,
            FILE_ATTRIBUTE_NORMAL          = 0x00000080,
            FILE_ATTRIBUTE_TEMPORARY       = 0x00000100,
            FILE_ATTRIBUTE_SPARSE_FILE     = 0x00000200,
            FILE_ATTRIBUTE_REPARSE_POINT   = 0x00000400,
            FILE_ATTRIBUTE_COMPRESSED      = 0x00000800,
            FILE_ATTRIBUTE_OFFLINE         = 0x00001000,
            FILE_ATTRIBUTE_ROMSTATICREF    = 0x00001000,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED      = 0x00002000,
            FILE_ATTRIBUTE_ROMMODULE       = 0x00002000,
            FILE_ATTRIBUTE_ENCRYPTED       = 0x00004000,

            FILE_FLAG_WRITE_THROUGH        = 0x80000000,
            FILE_FLAG_OVERLAPPED           = 0x40000000,
            FILE_FLAG_NO_BUFFERING         = 0x20000000,
            FILE_FLAG_RANDOM_ACCESS        = 0x10000000,
            FILE_FLAG_SEQUENTIAL_SCAN      = 0x08000000,
            FILE_FLAG_DELETE_ON_CLOSE      = 0x04000000,
            FILE_FLAG_BACKUP_SEMANTICS     = 0x02000000,
            FILE_FLAG_POSIX_SEMANTICS      = 0x01000000,
        }

        /// <summary>
        /// Opens the NDS0: device by name and returns the raw handle that DeviceIoControl and
        /// CloseHandle take.
        /// </summary>
        [DllImport("coredll", SetLastError = true)]
        static extern IntPtr CreateFile(
            string lpFileName,
            DesiredAccess dwDesiredAccess,
            ShareMode dwShareMode,
            IntPtr lpSecurityAttributes,
            CreationDisposition dwCreationDisposition,
            FileAttributesAndFlags dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        /// <summary>
        /// Returns nonzero on success and 0 on failure, which is why every call site compares
        /// against 0. After a failed call, the default constructor reads lpBytesReturned to size a
        /// retry buffer.
        /// </summary>
        [DllImport("coredll", SetLastError = true)]
        static extern int DeviceIoControl(
            IntPtr hDevice,
            uint dwIoControlCode,
            byte[] lpInBuffer,
            uint nInBufferSize,
            byte[] lpOutBuffer,
            uint nOutBufferSize,
            out uint lpBytesReturned,
            IntPtr lpOverlapped);

        /// <summary>
        /// Builds an NDIS control code for the physical netcard device type with no access
        /// restriction.
        /// </summary>
        static uint _NDIS_CONTROL_CODE(uint request, METHOD method)
        {
            return CTL_CODE(FILE_DEVICE_PHYSICAL_NETCARD, request, method, FILE_ANY_ACCESS);
        }

        /// <summary>
        /// Packs four fields into one 32-bit code: device type from bit 16 up, access in bits
        /// 14–15, function in bits 2–13 and method in bits 0–1.
        /// </summary>
        static uint CTL_CODE(uint DeviceType, uint Function, METHOD Method, uint Access)
        {
            return (DeviceType << 16) | (Access << 14) | (Function << 2) | (uint)Method;
        }

        /// <summary>
        /// Adapter name that forms the registry path Comm\&lt;name&gt;\Parms in every getter and
        /// setter. It is also sent in the rebind request.
        /// </summary>
        private string m_adapterName;

        /// <summary>
        /// Handle on NDS0: opened by a constructor, used by the IOCTLs and closed in Dispose.
        /// </summary>
        private IntPtr m_ndisHandle;

#region Constructor / Destructor
        

        /// <summary>
        /// Constructor. Selects the first NDIS adapter found on the system.
        /// </summary>
        public IPAdapter()
        {
            // Open NDIS device
            m_ndisHandle = CreateFile(
                DD_NDIS_DEVICE_NAME,
                DesiredAccess.GENERIC_READ | DesiredAccess.GENERIC_WRITE,
                ShareMode.FILE_SHARE_NONE,
                IntPtr.Zero,
                CreationDisposition.OPEN_EXISTING,
                FileAttributesAndFlags.FILE_NO_FLAG,
                IntPtr.Zero);

            // Get list of adapter names
            byte[] tempBuffer = new byte[1024];
            // Receives the driver's byte count. After a failed first call it is compared with the
            // buffer length to decide whether a larger buffer is worth trying.
            uint dwBytesReturned = 0;

            // First attempt with a 1 KB buffer. On success the buffer holds UTF-16 adapter names
            // separated by null characters, and only the text before the first null is kept; for
            // example "ADAPTER1\0OTHER\0\0" selects "ADAPTER1".
            if (DeviceIoControl(m_ndisHandle, 
                IOCTL_NDIS_GET_ADAPTER_NAMES, 
                null, 
                0, 
                tempBuffer, 
                (uint) tempBuffer.Length, 
                out dwBytesReturned, 
                IntPtr.Zero) == 0)
            {
                // A failure whose reported size exceeds 1024 is treated as a buffer that was too
                // small. Any other failure means no adapter list could be read, so the constructor
                // throws.
                if (dwBytesReturned > tempBuffer.Length)
                {
                    // Reallocate temp buffer and retry operation
                    tempBuffer = new byte[dwBytesReturned];
                    // Second and final attempt with a buffer of exactly the reported size. Failing
                    // again throws the same exception as the other failure path.
                    if (DeviceIoControl(m_ndisHandle, 
                        IOCTL_NDIS_GET_ADAPTER_NAMES, 
                        null, 
                        0, 
                        tempBuffer, 
                        (uint)tempBuffer.Length, 
                        out dwBytesReturned, 
                        IntPtr.Zero) == 0)
                    {
                        throw new NotSupportedException("Unable to find any NDIS adapter on the system.");
                    }
                }
                else
                {
                    throw new NotSupportedException("Unable to find any NDIS adapter on the system.");
                }
            }

            // Select first adapter
            m_adapterName = Encoding.Unicode.GetString(tempBuffer, 0, tempBuffer.Length).Split('\0')[0];
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public IPAdapter(string adapterName)
        {
            // Open NDIS device
            m_ndisHandle = CreateFile(
                DD_NDIS_DEVICE_NAME,
                DesiredAccess.GENERIC_WRITE,
                ShareMode.FILE_SHARE_NONE,
                IntPtr.Zero,
                CreationDisposition.OPEN_EXISTING,
                FileAttributesAndFlags.FILE_NO_FLAG,
                IntPtr.Zero);

            // The name is stored as given, without checking that such an adapter exists. It only
            // shapes the registry paths and the rebind request.
            m_adapterName = adapterName;
        }
#endregion

#region Get adapter configuration

        /// <summary>
        /// Gets a boolean value indicating if the adapter is configured for DHCP
        /// </summary>
        /// <returns>Boolean value indicating if the adapter is configured for DHCP</returns>
        public bool IsDHCPEnabled()
        {
            RegistryKey adapterConfigKey = null;
            try
            {
                // CreateSubKey opens the staging key, creating it if absent. A missing key
                // therefore shows up as a missing value rather than a null key.
                adapterConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIpAuto");
                // GetValue yields null when EnableDHCP is absent, and a value of another type
                // fails the cast. Both throw into the catch below, so those cases report false
                // instead of an error.
                return ((int)adapterConfigKey.GetValue("EnableDHCP") == 1);
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on every path, including the returns inside try, so the key handle is
                // always released.
                if (adapterConfigKey != null) adapterConfigKey.Close();
            }
        }

        /// <summary>
        /// Gets an adapter fixed IP configuration.
        /// </summary>
        public bool GetFixedIPConfiguration(out string ipAddress, out string subnetMask,
            out string gatewayIp, out string primaryDnsIp, out string secondaryDnsIp)
        {
            // The outputs are set to empty strings first, so a failure at any later point still
            // leaves every out value defined.
            ipAddress = ""; subnetMask = ""; gatewayIp = ""; primaryDnsIp = ""; secondaryDnsIp = "";
            RegistryKey adapterConfigKey = null;
            try
            {
                adapterConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIpAuto");

                // Each value is a REG_MULTI_SZ read as string[], and an absent value defaults to
                // an empty array. Only the first entry is kept, so a setting with several
                // addresses reports just its first. A value stored with another type fails the
                // cast and makes the method return false.
                string[] adapterConfigIPs = (string[])adapterConfigKey.GetValue("IPAddress", new string[0]);
                if (adapterConfigIPs.Length > 0)
                    ipAddress = adapterConfigIPs[0];
                
                string[] adapterConfigSubnetMasks = (string[])adapterConfigKey.GetValue("SubnetMask", new string[0]);
                if (adapterConfigSubnetMasks.Length > 0)
                    subnetMask = adapterConfigSubnetMasks[0];

                string[] adapterConfigGateways = (string[])adapterConfigKey.GetValue("DefaultGateway", new string[0]);
                if (adapterConfigGateways.Length > 0)
                    gatewayIp = adapterConfigGateways[0];

                // Entries 0 and 1 of the DNS list become the primary and secondary server; any
                // further entries are ignored.
                string[] adapterConfigDNSs = (string[])adapterConfigKey.GetValue("DNS", new string[0]);
                if (adapterConfigDNSs.Length > 0)
                {
                    primaryDnsIp = adapterConfigDNSs[0];
                    if (adapterConfigDNSs.Length > 1)
                        secondaryDnsIp = adapterConfigDNSs[1];
                }

                // Returns true even when none of the values exist, so an unconfigured adapter
                // yields empty strings rather than failure.
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (adapterConfigKey != null) adapterConfigKey.Close();
            }
        }

        /// <summary>
        /// Gets the DNS Servers
        /// </summary>
        /// <param name="primaryDnsIp"></param>
        /// <param name="secondaryDnsIp"></param>
        /// <returns></returns>
        public bool GetDNSServers(out string primaryDnsIp, out string secondaryDnsIp)
        {
            // Unlike GetFixedIPConfiguration, the outputs start as null. Both stay null when no
            // DNS value is stored. Once a primary exists, the secondary becomes an empty string,
            // so null and "" distinguish the two cases.
            primaryDnsIp = null; secondaryDnsIp = null;
            RegistryKey adapterConfigKey = null;
            try
            {
                adapterConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIpAuto");

                string[] adapterConfigDNSs = (string[])adapterConfigKey.GetValue("DNS", new string[0]);
                if (adapterConfigDNSs.Length > 0)
                {
                    primaryDnsIp = adapterConfigDNSs[0];
                    secondaryDnsIp = "";
                    if (adapterConfigDNSs.Length > 1)
                        secondaryDnsIp = adapterConfigDNSs[1];
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (adapterConfigKey != null) adapterConfigKey.Close();
            }
        }

#endregion

#region Set adapter configuration

        /// <summary>
        /// Sets a fixed IP configuration with the specified IP address and subnet mask settings.
        /// The primary and secondary DNS servers are let unchanged.
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="subnetMask">Subnet mask</param>
        public bool SetFixedIPConfiguration(string ipAddress, string subnetMask)
        {
            // Null gateway and DNS arguments tell the full overload to leave those registry values
            // as they are.
            return SetFixedIPConfiguration(ipAddress, subnetMask, null, null, null);
        }

        /// <summary>
        /// Sets a fixed IP configuration with the specified IP address, subnet mask and default gateway settings.
        /// The primary and secondary DNS servers are let unchanged.
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="subnetMask">Subnet mask</param>
        /// <param name="gatewayIp">Default gateway</param>
        public bool SetFixedIPConfiguration(string ipAddress, string subnetMask, string gatewayIp)
        {
            // Null DNS arguments leave the stored DNS list untouched.
            return SetFixedIPConfiguration(ipAddress, subnetMask, gatewayIp, null, null);
        }

        /// <summary>
        /// Sets a fixed IP configuration with the specified IP address, subnet mask, default gateway, primary DNS server
        /// and secondary DNS server settings.
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="subnetMask">Subnet mask</param>
        /// <param name="gatewayIp">Default gateway</param>
        /// <param name="primaryDnsIp">Primary DNS server</param>
        /// <param name="secondaryDnsIp">Secondary DNS server</param>
        /// <remarks>Setting a fixed IP configuration disables DHCP</remarks>
        public bool SetFixedIPConfiguration(string ipAddress, string subnetMask, string gatewayIp, 
            string primaryDnsIp, string secondaryDnsIp)
        {
            // Only the IP address and subnet mask are mandatory. The optional arguments are
            // validated only when non-empty.
            if (string.IsNullOrEmpty(ipAddress))
            {
                throw new ArgumentNullException("ipAddress", "IP address must not be null or empty.");
            }
            if (string.IsNullOrEmpty(subnetMask))
            {
                throw new ArgumentNullException("subnetMask", "Subnet mask must not be null or empty.");
            }
            try
            {
                // Parse serves purely as a check: its result is discarded and the original string
                // is what gets stored. FormatException is rethrown as ArgumentException carrying
                // the offending text.
                IPAddress.Parse(ipAddress);
            }
            catch (FormatException _fe)
            {
                throw new ArgumentException(ipAddress + " is not a valid IP address.", _fe);
            }
            try
            {
                IPAddress.Parse(subnetMask);
            }
            catch (FormatException _fe)
            {
                throw new ArgumentException(subnetMask + " is not a valid subnet mask.", _fe);
            }
            if (!string.IsNullOrEmpty(gatewayIp))
            {
                try
                {
                    IPAddress.Parse(gatewayIp);
                }
                catch (FormatException _fe)
                {
                    throw new ArgumentException(gatewayIp + " is not a valid IP address.", _fe);
                }
            }
            if (!string.IsNullOrEmpty(primaryDnsIp))
            {
                try
                {
                    IPAddress.Parse(primaryDnsIp);
                }
                catch (FormatException _fe)
                {
                    throw new ArgumentException(primaryDnsIp + " is not a valid IP address.", _fe);
                }
                // The secondary DNS server is examined only inside the primary branch. Without a
                // primary it is neither validated nor written.
                if (!string.IsNullOrEmpty(secondaryDnsIp))
                {
                    try
                    {
                        IPAddress.Parse(secondaryDnsIp);
                    }
                    catch (FormatException _fe)
                    {
                        throw new ArgumentException(secondaryDnsIp + " is not a valid IP address.", _fe);
                    }
                }
            }

            RegistryKey adapterConfigKey = null;
            try
            {
                adapterConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIpAuto");
                // Writing EnableDHCP as 0 switches the staged configuration to static addressing.
                // Nothing reaches the active key until ApplyChanges.
                adapterConfigKey.SetValue("EnableDHCP", 0, RegistryValueKind.DWord);
                // Addresses are stored as one-element multi-strings, which is the shape the
                // getters read back.
                adapterConfigKey.SetValue("IPAddress", new string[] { ipAddress }, RegistryValueKind.MultiString);
                adapterConfigKey.SetValue("SubnetMask", new string[] { subnetMask }, RegistryValueKind.MultiString);
                // Only null leaves the existing value untouched. An empty string, which validation
                // skips, is still written as a one-element value.
                if (gatewayIp != null)
                {
                    adapterConfigKey.SetValue("DefaultGateway", new string[] { gatewayIp }, RegistryValueKind.MultiString);
                }
                if (primaryDnsIp != null)
                {
                    // The DNS value is replaced as a whole, primary first and then the secondary
                    // if given. A primary with a null secondary stores a one-entry list and drops
                    // any earlier secondary.
                    List<string> dnsServers = new List<string>();
                    dnsServers.Add(primaryDnsIp);
                    if (secondaryDnsIp != null) { dnsServers.Add(secondaryDnsIp); }
                    adapterConfigKey.SetValue("DNS", dnsServers.ToArray(), RegistryValueKind.MultiString);
                }

                // Returning false is reserved for registry failures. Invalid arguments have
                // already thrown above, before anything was written.
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (adapterConfigKey != null) adapterConfigKey.Close();
            }
        }

        /// <summary>
        /// Sets a dynamic IP configuration. The primary and secondary DNS servers can optionally  be specified. 
        /// If the dnsServer argument is null, the primary and secondary DNS servers are let unchanged.
        /// </summary>
        /// <param name="primaryDnsIp">Primary DNS server. If null, the currently configured value is let unchanged.</param>
        /// <param name="secondaryDnsIp">Secondary DNS server. If null, the currently configured value, if any, is 
        /// let unchanged.</param>
        /// <remarks>Setting a dynamic IP configuration enables DHCP</remarks>
        public bool SetDynamicIPConfiguration(string primaryDnsIp, string secondaryDnsIp)
        {
            // DNS arguments are optional here. A null or empty primary skips all validation,
            // including the secondary's.
            if (!string.IsNullOrEmpty(primaryDnsIp))
            {
                try
                {
                    IPAddress.Parse(primaryDnsIp);
                }
                catch (FormatException _fe)
                {
                    throw new ArgumentException(primaryDnsIp + " is not a valid IP address.", _fe);
                }
                if (!string.IsNullOrEmpty(secondaryDnsIp))
                {
                    try
                    {
                        IPAddress.Parse(secondaryDnsIp);
                    }
                    catch (FormatException _fe)
                    {
                        throw new ArgumentException(secondaryDnsIp + " is not a valid IP address.", _fe);
                    }
                }
            }

            RegistryKey adapterConfigKey = null;
            try
            {
                adapterConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIpAuto");
                // EnableDHCP is set to 1, and the static address values are removed from the
                // staged key. DeleteValue with false ignores values that are already absent.
                adapterConfigKey.SetValue("EnableDHCP", 1, RegistryValueKind.DWord);
                adapterConfigKey.DeleteValue("IPAddress", false);
                adapterConfigKey.DeleteValue("SubnetMask", false);
                adapterConfigKey.DeleteValue("DefaultGateway", false);
                // The stored DNS list is dropped only when a replacement primary is given, and it
                // is rewritten just after. With a null primary the existing servers survive the
                // switch to DHCP.
                if (primaryDnsIp != null) adapterConfigKey.DeleteValue("DNS", false);
                if (primaryDnsIp != null)
                {
                    List<string> dnsServers = new List<string>();
                    dnsServers.Add(primaryDnsIp);
                    if (secondaryDnsIp != null) { dnsServers.Add(secondaryDnsIp); }
                    adapterConfigKey.SetValue("DNS", dnsServers.ToArray(), RegistryValueKind.MultiString);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (adapterConfigKey != null) adapterConfigKey.Close();
            }
        }

        /// <summary>
        /// Sets the DNS servers.
        /// </summary>
        /// <param name="primaryDnsIp">Primary DNS server</param>
        /// <remarks>Setting a primary DNS server without secondary DNS server</remarks>
        public bool SetDNSServers(string primaryDnsIp)
        {
            // Passes null as the secondary, so the stored list becomes the primary alone.
            return SetDNSServers(primaryDnsIp, null);
        }

        /// <summary>
        /// Sets the DNS servers.
        /// </summary>
        /// <param name="primaryDnsIp">Primary DNS server</param>
        /// <param name="secondaryDnsIp">Secondary DNS server</param>
        /// <remarks>Setting a primary DNS server with a secondary DNS server</remarks>
        public bool SetDNSServers(string primaryDnsIp, string secondaryDnsIp)
        {
            // Unlike the DHCP and fixed-address setters, this method requires a primary server.
            if (string.IsNullOrEmpty(primaryDnsIp))
            {
                throw new ArgumentNullException("primaryDnsIp", "Primary DNS server IP must not be null or empty.");
            }
            try
            {
                IPAddress.Parse(primaryDnsIp);
            }
            catch (FormatException _fe)
            {
                throw new ArgumentException(primaryDnsIp + " is not a valid IP address.", _fe);
            }
            if (!string.IsNullOrEmpty(secondaryDnsIp))
            {
                try
                {
                    IPAddress.Parse(secondaryDnsIp);
                }
                catch (FormatException _fe)
                {
                    throw new ArgumentException(secondaryDnsIp + " is not a valid IP address.", _fe);
                }
            }

            RegistryKey adapterConfigKey = null;
            try
            {
                adapterConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIpAuto");

                List<string> dnsServers = new List<string>();
                dnsServers.Add(primaryDnsIp);
                if (secondaryDnsIp != null) { dnsServers.Add(secondaryDnsIp); }

                // Overwrites the whole DNS list in the staging key. The addressing mode and other
                // staged values are left as they are.
                adapterConfigKey.SetValue("DNS", dnsServers.ToArray(), RegistryValueKind.MultiString);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (adapterConfigKey != null) adapterConfigKey.Close();
            }
        }

#endregion

#region Apply / save changes

        /// <summary>
        /// Applies the changes done to the adapter configuration.
        /// The configuration will be reverted back to the original one after the next device reset.
        /// </summary>
        /// <param name="safeMode">If set to <see langword="true"/>, no changes will be applied until .SaveChanges().</param>
        public bool ApplyChanges(bool safeMode)
        {
            // Safe mode stops here and reports success without copying or rebinding, so the
            // changes stay staged in TcpIpAuto.
            if (safeMode) return true;

            RegistryKey adapterConfigKey = null;
            RegistryKey adapterActiveConfigKey = null;
            try
            {
                adapterConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIpAuto");
                // Active key for the same adapter; CreateSubKey creates it if missing.
                adapterActiveConfigKey = Registry.LocalMachine.CreateSubKey(@"Comm\" + m_adapterName + @"\Parms\TcpIp");
                // Every staged value is copied with its original kind, so multi-strings stay
                // multi-strings and EnableDHCP stays a DWORD. Values that exist only in the active
                // key are kept, except the ones deleted below.
                foreach (var valueName in adapterConfigKey.GetValueNames())
                {
                    adapterActiveConfigKey.SetValue(valueName, adapterConfigKey.GetValue(valueName), 
                        adapterConfigKey.GetValueKind(valueName));
                }
                // The static values that SetDynamicIPConfiguration deletes from the staged key are
                // deleted from the active key too, so they do not outlive a switch to DHCP.
                foreach (var valueName in new string[] { "IPAddress", "SubnetMask", "DefaultGateway" })
                {
                    if (adapterConfigKey.GetValue(valueName) == null) adapterActiveConfigKey.DeleteValue(valueName, false);
                }
            }
            catch
            {
                // A registry failure returns false before the rebind. Values copied before the
                // failure remain in the active key.
                return false;
            }
            finally
            {
                if (adapterConfigKey != null) adapterConfigKey.Close();
                if (adapterActiveConfigKey != null) adapterActiveConfigKey.Close();
            }

            // Restart current adapter
            uint nBytesReturned;
            // The rebind input is the adapter name in UTF-16 followed by two nulls, forming a
            // one-entry multi-string. For a 7-character name that is (7 + 2) × 2 = 18 bytes. No
            // output buffer is used, and a nonzero return means success.
            return (DeviceIoControl(m_ndisHandle,
                IOCTL_NDIS_REBIND_ADAPTER,
                Encoding.Unicode.GetBytes(m_adapterName + "\0\0"),
                (uint)Encoding.Unicode.GetByteCount(m_adapterName + "\0\0"),
                null,
                0,
                out nBytesReturned,
                IntPtr.Zero) != 0);
        }

        /// <summary>
        /// Saves the previously applied changes to the adapter configuration.
        /// </summary>
        public bool SaveChanges()
        {
            // Flushes all of HKEY_LOCAL_MACHINE, not just the adapter keys, so other pending
            // registry changes are persisted as well.
            return (RegFlushKey(HKEY.HKEY_LOCAL_MACHINE) == 0);
        }
#endregion

#region IDispose members

        public void Dispose()
        {
            // ApplyChanges needs this handle for the rebind, so it must run before Dispose.
            CloseHandle(m_ndisHandle);
        }
#endregion
    }
}
