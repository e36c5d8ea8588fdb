namespace Braroren.Framework.System.ProcessWatcherConfiguration
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// This class implements the interface IProcessRunningActionConfiguration
    /// </summary>
    public class ProcessRunningActionXmlConfiguration : IProcessRunningActionConfiguration
    {
        /// <summary>
        /// Gets or sets the action done when the process is not running.
        /// </summary>
        [XmlAttribute("actionOnFail")]
        public ProcessAction ActionOnFail { get; set; }

        public ProcessRunningActionXmlConfiguration()
        {
        }

        public ProcessRunningActionXmlConfiguration(ProcessAction actionOnFail)
        {
            ActionOnFail = actionOnFail;
        }
    }
}
