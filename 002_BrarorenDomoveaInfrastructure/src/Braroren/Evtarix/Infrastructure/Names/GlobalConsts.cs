namespace Braroren.Evtarix.Infrastructure.Names
{
    /// <summary>
    /// The delays are plain ints with no unit in their names, so give any new delay the same unit
    /// as NavigationDelay.
    /// </summary>
    public static class GlobalConsts
    {
        /// <summary>
        /// global delay used to Async Navigation to page
        /// </summary>
        public const int NavigationDelay = 150;
        public const int MessageBoxDelay = 10;

        public const int EvtarixServerPortNumber = 4505;

        /// <summary>
        /// Compared as a string value, so it must stay distinct from any real language name.
        /// </summary>
        public const string AutoLanguage = @"Auto";

        /// <summary>
        /// Url used to start final user configuration assistant
        /// </summary>
        public const string FinalUserConfiguratorUrl = @"conf/index.htm";

        /// <summary>
        /// Url used to start easy tool application
        /// </summary>
        public const string EasyToolUrl = @"rootapp/index.html";
    }
}
