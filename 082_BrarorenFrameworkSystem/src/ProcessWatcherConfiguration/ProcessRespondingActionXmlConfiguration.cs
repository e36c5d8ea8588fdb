namespace Braroren.Framework.System.ProcessWatcherConfiguration
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// This class implements the interface IProcessRespondingActionConfiguration
    /// </summary>
    public class ProcessRespondingActionXmlConfiguration : IProcessRespondingActionConfiguration
    {
        /// <summary>
        /// Gets or sets the action done when the process stops responding.
        /// </summary>
        [XmlAttribute("actionOnNotResponding")]
        public ProcessAction ActionOnNotResponding { get; set; }

        /// <summary>
        /// Gets or sets how many failed checks make the process not responding.
        /// </summary>
        [XmlAttribute("notRespondingCount")]
        public int NotRespondingCount { get; set; }

        public ProcessRespondingActionXmlConfiguration()
        {
        }

        public ProcessRespondingActionXmlConfiguration(int notRespondingCount, ProcessAction actionOnNotResponding)
        {
            NotRespondingCount = notRespondingCount;
            ActionOnNotResponding = actionOnNotResponding;
        }
    }
}
