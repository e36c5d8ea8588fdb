/*
 * Turns a platform identifier and a version string reported by a server into a readable operating
 * system name. Only Win32NT versions 5.0–5.2, 6.0–6.3 and 10.0, plus the WinCE platform, get a
 * name; every other combination returns the version string unchanged.
 */
using System;

namespace Braroren.Domovea.Communication.Server
{
    /// <summary>
    /// Provides helper methods to convert versions 
    /// </summary>
    public static class ServerVersionHelper
    {
        /// <summary>
        /// Identify the server platform os
        /// </summary>
        /// <param name="platformIdentifier">The PlatformID id</param>
        /// <param name="version">The server version</param>
        /// <returns>A user friendly OS name</returns>
        public static String IdentifyServerOs(Int32 platformIdentifier, String version)
        {
            // The cast does not validate, so an identifier outside PlatformID still reaches the
            // switch and takes the fallback.
            PlatformID platform = (System.PlatformID)platformIdentifier;
            // Version parsing needs at least a major and a minor part. Null, or text such as '6',
            // throws here before any platform check, even for WinCE, whose name ignores the
            // version.
            Version os = new Version(version);
            // Fallback result: for example, Win32NT with '6.4.9841' matches no minor case and
            // returns '6.4.9841'.
            string os_name = version;
            switch (platform)
            {
                case PlatformID.Win32NT:
                    // Example: platformIdentifier 2 (PlatformID.Win32NT) with '6.1.7601' takes
                    // major 6 and minor 1 and returns 'Windows 7'. Build and revision are never
                    // examined.
                    switch (os.Major)
                    {
                        case 5:
                            switch (os.Minor)
                            {
                                case 0:
                                    os_name = "Windows 2000";
                                    break;
                                case 1:
                                    os_name = "Windows XP";
                                    break;
                                case 2:
                                    os_name = "Windows Server 2003";
                                    break;

                            }
                            break;
                        case 6:
                            switch (os.Minor)
                            {
                                case 0:
                                    os_name = "Windows Vista";
                                    break;
                                case 1:
                                    os_name = "Windows 7";
                                    break;
                                case 2:
                                    os_name = "Windows 8";
                                    break;
                                case 3:
                                    os_name = "Windows 8.1";
                                    break;
                            }
                            break;
                        case 10:
                            switch (os.Minor)
                            {
                                case 0:
                                    os_name = "Windows 10";
                                    break;
                            }
                            break;
                    }
                    break;
                case PlatformID.WinCE:
                    os_name = "Windows CE";
                    break;
            }

            return os_name;
        }
    }
}
