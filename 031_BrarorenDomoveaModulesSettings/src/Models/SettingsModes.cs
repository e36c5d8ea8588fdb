namespace Braroren.Domovea.Modules.Settings.Models
{
    /// <summary>
    /// Settings modes
    /// </summary>
    public static class SettingsModes
    {
        /// <summary>
        /// About mode
        /// </summary>
        public const string About = "About";
        
        /// <summary>
        /// Audio mode
        /// </summary>
        public const string Audio = "Audio";

        /// <summary>
        /// Events mode
        /// </summary>
        public const string Events = "Events";

        /// <summary>
        /// Network mode
        /// </summary>
        public const string Network = "Network";

        /// <summary>
        /// Profile mode
        /// </summary>
        public const string Profile = "Profile";

        /// <summary>
        /// Screen mode
        /// </summary>
        public const string Screen = "Screen";

        /// <summary>
        /// ScreenConfiguration mode
        /// </summary>
        public const string ScreenConfiguration = "ScreenConfiguration";

        /// <summary>
        /// ConfUf
        /// </summary>
        public const string ConfUf = "ConfUf";
        
        /// <summary>
        /// SIP
        /// </summary>
        public const string Sip = "Sip";
    }
}
