using System.Text.RegularExpressions;

namespace Braroren.Open.Client.SystemManagement.Common.Network
{
    /// <summary>
    /// Rules of a Windows computer (NetBIOS) name
    /// </summary>
    public static class HostNameRule
    {
        /// <summary>
        /// 1 to 15 letters, digits or hyphens, neither starting nor ending with a hyphen
        /// </summary>
        public static readonly Regex NETBIOS_NAME_REGEX = new Regex("^[A-Za-z0-9]([A-Za-z0-9-]{0,13}[A-Za-z0-9])?$");

        /// <summary>
        /// A name made of digits only
        /// </summary>
        public static readonly Regex ONLY_NUMBERS_REGEX = new Regex("^[0-9]+$");
    }
}
