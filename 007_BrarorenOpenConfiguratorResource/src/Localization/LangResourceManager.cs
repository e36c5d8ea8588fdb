namespace Braroren.Open.Configurator.Resources.Localization
{
    /// <summary>
    /// Class containing information about resources
    /// </summary>
    public class LangResourceManager
    {
        /// <summary>
        /// Language display text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Language shortcut
        /// </summary>
        public string Value { get; set; }
    }
}
