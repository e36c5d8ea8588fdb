using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using log4net;
using Microsoft.Win32;

namespace Braroren.Framework.System
{
    /// <summary>
    /// This class provides ability to change windows CE host name (aka computer name).
    /// </summary>
    public static class HostName
    {
        /// <summary>
        /// Compared with the last Win32 error after sethostname fails.
        /// </summary>
        private const int NETBIOS_ALREADY_EXIST_ERROR = 0x00002a94;

        // Registry ident key where host name is located
        private const string IDENT_KEY = @"Ident";
        /// <summary>
        /// AutoName is written as 0 for a caller-chosen name and as 1 when RestoreHostName puts
        /// back the original name.
        /// </summary>
        private const string AUTO_NAME_KEY = @"AutoName";

        /// <summary>
        /// Prefix of the original name; six hex digits from the last three MAC bytes follow it.
        /// </summary>
        private const string ORIGINAL_HOST_NAME = @"TJA4XX-";

        private static readonly ILog logger = LogManager.GetLogger("Framework.System");
        private static readonly ILog systemLogger = LogManager.GetLogger("SystemInfoLogger");
        /// <summary>
        /// This is a native call.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="cbName"></param>
        /// <returns></returns>
        [DllImport("winsock.dll", SetLastError = true)]
        private static extern int sethostname(byte[] name, int cbName);

        /// <summary>
        /// This method sets the device Host Name (aka computer name).
        /// </summary>
        /// <param name="name">New Host Name. This name cannot be longer than 15 characters due to NetBIOS limitation.</param>
        /// <returns>An error code describing the result of the operation.</returns>
        public static HostNameErrorCode SetHostName(string name)
        {
            return SetHostName(name, 0);
        }

        /// <summary>
        /// An internal, non-synchronized call to sethostname.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        private static int SetHostNameInternal(string name, out int errorCode)
        {
            // The terminating NUL is part of the buffer and counted in the length, e.g. "ABC" is
            // sent as 4 bytes.
            byte[] nameBytes = Encoding.ASCII.GetBytes(name + '\0');
            int returnValue = sethostname(nameBytes, nameBytes.Length);

            if (returnValue != 0)
            {
                errorCode = Marshal.GetLastWin32Error();
                logger.ErrorFormat("Error while calling sethostname (hostname: '{0}'): {1}", name, errorCode);
            }
            else
            {
                // -1 means success here, so callers must test the return value, not errorCode
                // against 0.
                errorCode = -1; // No error
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the device Host Name (aka computer name).
        /// </summary>
        /// <param name="name">New Host Name. This name cannot be longer than 15 characters due to NetBIOS limitation.</param>
        /// <param name="valueAutoName"></param>
        /// <returns></returns>
        private static HostNameErrorCode SetHostName(string name, int valueAutoName)
        {
            RegistryKey key = null;
            // Checks run in order: BSP support, then empty name, then NetBIOS validity. Nothing
            // changes on the device until all of them pass.
            string BSP = Platform.BSP;

            // check the BSP
            if (string.IsNullOrEmpty(BSP) || !Validators.Validator.NetBIOSValidator.IsBSPCompatibleWithNetBIOS(BSP))
            {
                return HostNameErrorCode.NotImplementedOnThisBSP;
            }

            // check name validity
            if (string.IsNullOrEmpty(name)) { return HostNameErrorCode.ArgumentNullError; }

            if (!Validators.Validator.NetBIOSValidator.IsValid(name)) { return HostNameErrorCode.InvalidNetBIOSName; }

            string oldHost = string.Empty;
            try
            {
                // The current name is captured before the change so a duplicate-name failure can
                // put it back.
                oldHost = Dns.GetHostName();
            }
            catch (Exception e)
            {
                logger.Error(e.Message, e);
                return HostNameErrorCode.SystemError;
            }

            int errorCode = 0;
            int returnedValue = SetHostNameInternal(name, out errorCode);

            int restoreError;

            if (returnedValue != 0)
            {
                // On a duplicate name, try the previous name first and fall back to the factory
                // name. AlreadyExistError is returned whatever the restore outcome.
                if (errorCode == NETBIOS_ALREADY_EXIST_ERROR)
                {
                    // try to restore the known previous valid value
                    restoreError = SetHostNameInternal(oldHost, out errorCode);
                    if (restoreError != 0)
                    {
                        // try to restore the original host name
                        RestoreHostName();
                    }
                    return HostNameErrorCode.AlreadyExistError;
                }

                // Any other sethostname failure returns without touching the registry.
                return HostNameErrorCode.SystemError;
            }

            try
            {

                // The registry is updated only after sethostname succeeded. A failure here leaves
                // the new host name active but AutoName unchanged.
                key = Registry.LocalMachine.CreateSubKey(IDENT_KEY);
                if (key != null)
                {
                    key.SetValue(AUTO_NAME_KEY, valueAutoName);
                    key.Close();
                    // Flushed after the key is closed so the AutoName value is persisted.
                    Platform.RegFlushKey(Platform.HKEY.HKEY_LOCAL_MACHINE);

                    if (systemLogger.IsInfoEnabled)
                        systemLogger.InfoFormat("The server hostname has been successfully changed to '{0}'", name);
                }
            }
            catch (Exception e)
            {
                if (key != null) key.Close();
                logger.Error("Error while updating the registry", e);
                return HostNameErrorCode.RegistryUpdateError;
            }

            return HostNameErrorCode.NoError;
        }

        /// <summary>
        /// Returns the original host name of this device. This system was introduced to be able to know which host name
        /// of a device since a programmer could modify the host name a kiosk device (i.e. BRAROREN box).
        /// 
        /// The original host name is nearly equal to the factory serial number.
        /// 
        /// If an empty string is returned, the MAC address of the device could not be fetched.
        /// </summary>
        /// <returns></returns>
        public static string GetOriginalHostname()
        {
            // Only null is checked. The format below indexes bytes 3 to 5, so it needs at least
            // six bytes.
            byte[] macAddr = Platform.MACAddress;
            if (macAddr == null)
            {
                logger.Error("Error while trying to fetch the MAC address. Cannot restore host name.");
                return string.Empty;
            }

            // Example: MAC 00-11-22-AA-BB-CC gives "TJA4XX-AABBCC". X2 keeps each byte at two
            // uppercase digits, e.g. 0x0A becomes "0A".
            string originalHostname =
                string.Format("{0}{1}{2}{3}",
                    ORIGINAL_HOST_NAME, macAddr[3].ToString("X2"), macAddr[4].ToString("X2"), macAddr[5].ToString("X2"));

            return originalHostname;
        }

        /// <summary>
        /// Attempts to restore the original host name for this device.
        /// </summary>
        /// <returns></returns>
        public static HostNameErrorCode RestoreHostName()
        {
            string originalHostname = GetOriginalHostname();
            if (string.IsNullOrEmpty(originalHostname))
            {
                return HostNameErrorCode.SystemError;
            }

            // AutoName 1 marks that the device carries its original name again.
            return SetHostName(originalHostname, 1);
        }
    }
}
