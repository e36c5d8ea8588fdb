using System;
using System.Text;
using System.Runtime.InteropServices;
using log4net;
using Microsoft.Win32;
using System.Collections.Generic;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Handles the SNTP time configuration and synchronization.
    /// </summary>
    /// <remarks>For a process to call this class, the process must be running under the context of an administrator.</remarks>
    public static class SNTP
    {
        private static readonly ILog m_logger = LogManager.GetLogger("Framework.System");

        private static readonly uint FILE_ANY_ACCESS = 0;
        private static readonly uint FILE_DEVICE_SERVICE = 0x00000104;

        /// <summary>
        /// Static readonly fields initialize in textual order, so FILE_DEVICE_SERVICE and
        /// FILE_ANY_ACCESS must stay declared above these two; if moved below, CTL_CODE would see
        /// them as 0 and give 0x0000000C and 0x0000001C.
        /// </summary>
        private static readonly uint IOCTL_SERVICE_REFRESH = CTL_CODE(FILE_DEVICE_SERVICE, 3, METHOD.METHOD_BUFFERED, FILE_ANY_ACCESS);
        private static readonly uint IOCTL_SERVICE_CONTROL = CTL_CODE(FILE_DEVICE_SERVICE, 7, METHOD.METHOD_BUFFERED, FILE_ANY_ACCESS);

        private static readonly string m_SNTPServiceKey = @"Services\Timesvc";
        private static readonly string m_SNTPServerName = "server";
        private static readonly string m_SNTPAutoUpdate = "AutoUpdate";
        private static readonly string m_SNTPRefresh = "refresh";
        private static readonly string m_SNTPRecoveryRefresh = "recoveryrefresh";
        private static readonly string m_SNTPThreshold = "threshold";

        [DllImport("coredll", EntryPoint = "RegFlushKey")]
        private static extern int RegFlushKey(HKEY hKey);

        [DllImport("coredll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern int CloseHandle(IntPtr hObject);

        [DllImport("coredll", EntryPoint = "CreateFile", SetLastError = true)]
        private static extern IntPtr CreateFile(
            string lpFileName,
            DesiredAccess dwDesiredAccess,
            ShareMode dwShareMode,
            IntPtr lpSecurityAttributes,
            CreationDisposition dwCreationDisposition,
            FileAttributesAndFlags dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        [DllImport("coredll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        private static extern int DeviceIoControl(
            IntPtr hDevice,
            uint dwIoControlCode,
            byte[] lpInBuffer,
            uint nInBufferSize,
            byte[] lpOutBuffer,
            uint nOutBufferSize,
            out uint lpBytesReturned,
            IntPtr lpOverlapped);

        #region Native structures and enumerations

        private enum HKEY : uint
        {
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003
        }

        private enum METHOD : uint
        {
            METHOD_BUFFERED = 0,
            METHOD_IN_DIRECT = 1,
            METHOD_OUT_DIRECT = 2,
            METHOD_NEITHER = 3
        }

        [Flags]
        private enum ShareMode : uint
        {
            FILE_SHARE_NONE = 0x00000000,
            FILE_SHARE_READ = 0x00000001,
            FILE_SHARE_WRITE = 0x00000002,
            FILE_SHARE_DELETE = 0x00000004
        }

        [Flags]
        private enum DesiredAccess : uint
        {
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000,
            GENERIC_ALL = 0x10000000
        }

        [Flags]
        private enum CreationDisposition : uint
        {
            CREATE_NEW = 1,
            CREATE_ALWAYS = 2,
            OPEN_EXISTING = 3,
            OPEN_ALWAYS = 4,
            TRUNCATE_EXISTING = 5,
            OPEN_FOR_LOADER = 6
        }

        [Flags]
        private enum FileAttributesAndFlags : uint
        {
            FILE_NO_FLAG = 0x00000000,
            FILE_ATTRIBUTE_READONLY = 0x00000001,
            FILE_ATTRIBUTE_HIDDEN = 0x00000002,
            FILE_ATTRIBUTE_SYSTEM = 0x00000004,
            FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
            FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
            FILE_ATTRIBUTE_INROM = 0x00000040,
            FILE_ATTRIBUTE_NORMAL = 0x00000080,
            FILE_ATTRIBUTE_TEMPORARY = 0x00000100,
            FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
            FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
            FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
            FILE_ATTRIBUTE_OFFLINE = 0x00001000,
            FILE_ATTRIBUTE_ROMSTATICREF = 0x00001000,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
            FILE_ATTRIBUTE_ROMMODULE = 0x00002000,
            FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,
            FILE_FLAG_WRITE_THROUGH = 0x80000000,
            FILE_FLAG_OVERLAPPED = 0x40000000,
            FILE_FLAG_NO_BUFFERING = 0x20000000,
            FILE_FLAG_RANDOM_ACCESS = 0x10000000,
            FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000,
            FILE_FLAG_DELETE_ON_CLOSE = 0x04000000,
            FILE_FLAG_BACKUP_SEMANTICS = 0x02000000,
            FILE_FLAG_POSIX_SEMANTICS = 0x01000000
        }

        #endregion

        private static uint CTL_CODE(uint DeviceType, uint Function, METHOD Method, uint Access)
        {
            // Packs the control code as device type in bits 16 and up, access at bit 14, function
            // at bit 2 and method in the low two bits. For example, 0x104, function 3, buffered
            // and any access give 0x0104000C; function 7 gives 0x0104001C.
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | (uint)Method);
        }

        #region Public members

        /// <summary>
        /// Gets The SNTP servers list.
        /// </summary>
        public static List<string> GetServerList()
        {
            RegistryKey serviceKey = null;

            try
            {
                // CreateSubKey opens the key or creates it, so even a read leaves the service key
                // in place.
                serviceKey = Registry.LocalMachine.CreateSubKey(m_SNTPServiceKey);

                // The server value may hold one name as a string or several as a multi-string. A
                // single name is wrapped in a one-item list.
                if (serviceKey.GetValueKind(m_SNTPServerName) == RegistryValueKind.String)
                    return new List<string> { (string)serviceKey.GetValue(m_SNTPServerName) };
                else
                    return new List<string>((string[])serviceKey.GetValue(m_SNTPServerName));
            }
            catch (Exception e)
            {
                m_logger.Warn("Unable to get SNTP servers list", e);
                // Callers get null on any failure, not an empty list, so they must check for null.
                return null;
            }
            finally
            {
                // The key is closed in finally so the handle is released on early returns and
                // exceptions too.
                if (serviceKey != null)
                    serviceKey.Close();
            }
        }

        /// <summary>
        /// Adds the specified server to the SNTP servers list.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <returns>Returns true on success, otherwise false.</returns>
        public static bool AddServer(string server)
        {
            // A null or empty name is rejected before the registry is opened, so nothing is logged
            // or written for it.
            if (string.IsNullOrEmpty(server))
                throw new ArgumentNullException("server", "Server must not be null or empty.");

            if (m_logger.IsDebugEnabled)
                m_logger.Debug("Adding " + server + " SNTP server");

            RegistryKey serviceKey = null;

            try
            {
                serviceKey = Registry.LocalMachine.CreateSubKey(m_SNTPServiceKey);
                List<string> servers = new List<string>();

                if (serviceKey.GetValue(m_SNTPServerName) != null)
                {
                    if (serviceKey.GetValueKind(m_SNTPServerName) == RegistryValueKind.String)
                        servers.Add((string)serviceKey.GetValue(m_SNTPServerName));
                    else
                        servers.AddRange((string[])serviceKey.GetValue(m_SNTPServerName));
                }

                // The duplicate check is an exact, case-sensitive match. On a duplicate the
                // registry is left unchanged and false is returned.
                if (servers.IndexOf(server) != -1)
                {
                    m_logger.Warn(server + " SNTP server already exists in configured SNTP servers");
                    return false;
                }

                servers.Add(server);
                // Deleting first lets the value be recreated as a multi-string even when it was
                // stored as a single string before.
                serviceKey.DeleteValue(m_SNTPServerName, false);
                serviceKey.SetValue(m_SNTPServerName, servers.ToArray());

                return true;
            }
            catch (Exception ex)
            {
                m_logger.Error("Unable to add " + server + " SNTP server", ex);
                return false;
            }
            finally
            {
                if (serviceKey != null)
                    serviceKey.Close();
            }
        }

        /// <summary>
        /// Removes the specified server from the configured SNTP servers list.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <returns>Returns true on success, otherwise false.</returns>
        public static bool RemoveServer(string server)
        {
            if (string.IsNullOrEmpty(server))
                throw new ArgumentNullException("server", "Server must not be null or empty.");

            if (m_logger.IsDebugEnabled)
                m_logger.Debug("Removing " + server + " SNTP server");

            RegistryKey serviceKey = null;

            try
            {
                serviceKey = Registry.LocalMachine.CreateSubKey(m_SNTPServiceKey);

                // Any kind other than multi-string is treated as a single-server entry and the
                // whole value is deleted when it matches. If the value is missing, reading it
                // throws here, and the method returns false.
                if (serviceKey.GetValueKind(m_SNTPServerName) == RegistryValueKind.MultiString)
                {
                    List<string> servers = new List<string>((string[])serviceKey.GetValue(m_SNTPServerName));
                    bool removed = servers.Remove(server);

                    if (!removed)
                    {
                        m_logger.Warn(server + " SNTP server did not exist in configured SNTP server");
                        return false;
                    }

                    // Removing the last entry leaves an empty multi-string rather than deleting
                    // the value.
                    serviceKey.SetValue(m_SNTPServerName, servers.ToArray());
                }
                else
                {
                    if (!string.Equals(serviceKey.GetValue(m_SNTPServerName) as string, server))
                    {
                        m_logger.Warn(server + " SNTP server did not exist in configured SNTP server");
                        return false;
                    }

                    serviceKey.DeleteValue(m_SNTPServerName, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                m_logger.Error("Unable to remove " + server + " SNTP server", ex);
                return false;
            }
            finally
            {
                if (serviceKey != null)
                    serviceKey.Close();
            }
        }

        /// <summary>
        /// Sets the list of SNTP servers. If the list is null or empty or has one empty string in it then the SNTP setting is disabled.
        /// </summary>
        /// <param name="servers">The list of SNTP servers.</param>
        /// <returns>Returns true on success, otherwise false.</returns>
        public static bool SetServers(List<string> servers)
        {
            // Disables SNTP when nothing usable is passed. FindIndex returns -1 when every entry
            // is null or empty. Only the server value is removed; AutoUpdate and the intervals
            // stay as they were.
            if (servers == null || servers.Count == 0 || servers.FindIndex(server => !string.IsNullOrEmpty(server)) == -1)
            {
                RegistryKey serviceKey = null;

                try
                {
                    serviceKey = Registry.LocalMachine.CreateSubKey(m_SNTPServiceKey);
                    serviceKey.DeleteValue(m_SNTPServerName, false);
                    return true;
                }
                catch (Exception e)
                {
                    m_logger.Error("Unable to delete SNTP servers list", e);
                    return false;
                }
                finally
                {
                    if (serviceKey != null)
                        serviceKey.Close();
                }
            }

            RegistryKey rk = null;

            try
            {
                rk = Registry.LocalMachine.CreateSubKey(m_SNTPServiceKey);

                // Set the parameters to allow the update of time
                rk.SetValue(m_SNTPAutoUpdate, 1, RegistryValueKind.DWord);
                // 14400000 ms is 4 hours and 1800000 ms is 30 minutes. These fixed values
                // overwrite the refresh interval, so set RefreshIntervalMilliseconds after calling
                // this method, not before.
                rk.SetValue(m_SNTPRefresh, 14400000, RegistryValueKind.DWord);
                rk.SetValue(m_SNTPRecoveryRefresh, 1800000, RegistryValueKind.DWord);
                rk.SetValue(m_SNTPThreshold, 14400000, RegistryValueKind.DWord);

                // And add the server to the list
                if (servers.Count > 1)
                    rk.SetValue(m_SNTPServerName, servers.ToArray(), RegistryValueKind.MultiString);
                else
                    rk.SetValue(m_SNTPServerName, servers[0], RegistryValueKind.String);

                return true;
            }
            catch (Exception e)
            {
                m_logger.Error("Unable to set SNTP servers list", e);
                return false;
            }
            finally
            {
                if (rk != null)
                    rk.Close();
            }
        }

        /// <summary>
        /// Gets or sets the refresh interval (in milliseconds) which determines how often the SNTP client attempts to synchronize the system time with an SNTP server.
        /// </summary>
        /// <value>The refresh interval (in milliseconds), the default value is 14*24*60*60*1000 milliseconds (14 days, proposed by RFC 1769 (Simple Network Time Protocol)).</value>
        /// <exception cref="ArgumentOutOfRangeException">The value set must be greater than 5*60*1000 milliseconds (5 minutes).</exception>
        public static uint RefreshIntervalMilliseconds
        {
            get
            {
                RegistryKey rk = null;

                try
                {
                    // Refresh interval
                    rk = Registry.LocalMachine.CreateSubKey(m_SNTPServiceKey);
                    // Convert accepts whatever type the stored value comes back as. A missing
                    // value, or one that cannot convert, gives 14 days, which is 1209600000 ms and
                    // fits in an int. A DWORD above int.MaxValue comes back as a negative int, so it
                    // is read through a long and cast back to its unsigned value.
                    return unchecked((uint)Convert.ToInt64(rk.GetValue(m_SNTPRefresh, 14 * 24 * 60 * 60 * 1000)));
                }
                catch
                {
                    return 14 * 24 * 60 * 60 * 1000;
                }
                finally
                {
                    if (rk != null)
                        rk.Close();
                }
            }
            set
            {
                // 5 min
                if (value < (5 * 60 * 1000))
                    throw new ArgumentOutOfRangeException("value", "The value of the time refresh interval must be greater than 300000ms (5 minutes).");

                RegistryKey rk = null;

                try
                {
                    rk = Registry.LocalMachine.CreateSubKey(m_SNTPServiceKey);
                    rk.SetValue(m_SNTPRefresh, unchecked((int)value), RegistryValueKind.DWord);
                }
                catch
                {
                    // Unlike the other members, the setter lets registry errors reach the caller.
                    throw;
                }
                finally
                {
                    if (rk != null)
                        rk.Close();
                }
            }
        }

        /// <summary>
        /// Synchronizes the system time with the servers immediately.
        /// </summary>
        /// <returns>Returns true on success, otherwise false.</returns>
        public static bool SynchronizeNow()
        {
            IntPtr device = IntPtr.Zero;

            try
            {
                // The service device is opened exclusively, so this fails while another handle to
                // it is open.
                device = CreateFile(
                    "NTP0:",
                    DesiredAccess.GENERIC_READ | DesiredAccess.GENERIC_WRITE,
                    ShareMode.FILE_SHARE_NONE,
                    IntPtr.Zero,
                    CreationDisposition.OPEN_EXISTING,
                    FileAttributesAndFlags.FILE_NO_FLAG,
                    IntPtr.Zero);

                uint bytes;

                // The command is sent as UTF-16 with its terminating null counted: "set\0" is 4
                // characters, which is 8 bytes.
                int resultat = DeviceIoControl(
                    device,
                    IOCTL_SERVICE_CONTROL,
                    Encoding.Unicode.GetBytes("set\0"),
                    (uint)Encoding.Unicode.GetByteCount("set\0"),
                    null,
                    0,
                    out bytes,
                    IntPtr.Zero);

                // GetLastWin32Error is meaningful only because DeviceIoControl is declared with
                // SetLastError = true. It must be read before any other platform call.
                if (resultat == 0)
                    m_logger.Error("Unable to synchronize system time with configured SNTP servers. Error #" + Marshal.GetLastWin32Error());

                return resultat != 0;
            }
            catch (Exception e)
            {
                m_logger.Error("Unable to synchronize system time with configured SNTP servers", e);
                return false;
            }
            finally
            {
                // The handle is closed on every path, including when DeviceIoControl fails.
                if (device != IntPtr.Zero)
                    CloseHandle(device);
            }
        }

        /// <summary>
        /// Applies all the modifications in the registry so the system uses the new values.
        /// </summary>
        /// <returns>Returns true on success, otherwise false.</returns>
        /// <remarks>Calls to SaveChanges after ApplyChanges is useless as no change will be noticed if ApplyChanges is called later.</remarks>
        public static bool ApplyChanges()
        {
            m_logger.Debug("Applying SNTP settings");

            IntPtr device = IntPtr.Zero;

            try
            {
                device = CreateFile(
                    "NTP0:",
                    DesiredAccess.GENERIC_READ | DesiredAccess.GENERIC_WRITE,
                    ShareMode.FILE_SHARE_NONE,
                    IntPtr.Zero,
                    CreationDisposition.OPEN_EXISTING,
                    FileAttributesAndFlags.FILE_NO_FLAG,
                    IntPtr.Zero);

                uint bytes;

                // A refresh takes no input or output buffer; it makes the service reload its
                // registry settings.
                int resultat = DeviceIoControl(device, IOCTL_SERVICE_REFRESH, null, 0, null, 0, out bytes, IntPtr.Zero);

                if (resultat == 0)
                    m_logger.Error("Unable to apply SNTP changes. Error #" + Marshal.GetLastWin32Error());

                return resultat != 0;
            }
            catch (Exception e)
            {
                m_logger.Error("Unable to apply SNTP changes", e);
                return false;
            }
            finally
            {
                if (device != IntPtr.Zero)
                    CloseHandle(device);
            }
        }

        /// <summary>
        /// Writes all the registry modifications down to the flash.
        /// </summary>
        /// <returns>Returns true on success, otherwise false.</returns>
        /// <remarks>Calls to ApplyChanges after SaveChanges makes this call useless.</remarks>
        public static bool SaveChanges()
        {
            m_logger.Debug("Saving SNTP settings");
            // RegFlushKey returns 0 on success. It flushes all of HKEY_LOCAL_MACHINE, not only the
            // time service key.
            return RegFlushKey(HKEY.HKEY_LOCAL_MACHINE) == 0;
        }

        #endregion
    }
}
