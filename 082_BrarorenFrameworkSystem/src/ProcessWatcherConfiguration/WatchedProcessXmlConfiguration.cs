namespace Braroren.Framework.System.ProcessWatcherConfiguration
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// This class implements the interface IWatchedProcessConfiguration
    /// </summary>
    public class WatchedProcessXmlConfiguration : IWatchedProcessConfiguration
    {
        #region Attributes

        /// <summary>
        /// Gets or sets a value indicating whether [is foreground].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is foreground]; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("isForeground")]
        public bool IsForeground { get; set; }

        /// <summary>
        /// Gets or sets the name of the process.
        /// </summary>
        /// <value>
        /// The name of the process.
        /// </value>
        [XmlAttribute("name")]
        public string ProcessName { get; set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>
        /// The file path.
        /// </value>
        [XmlAttribute("filePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the type of the watched process.
        /// </summary>
        /// <value>
        /// The type of the process.
        /// </value>
        [XmlAttribute("type")]
        public ProcessType Type { get; set; }

        /// <summary>
        /// Gets or sets the detection interval.
        /// </summary>
        /// <value>
        /// The detection interval.
        /// </value>
        [XmlAttribute("interval")]
        public int DetectionInterval { get; set; }

        /// <summary>
        /// Gets or sets the running action.
        /// </summary>
        /// <value>
        /// The running action.
        /// </value>
        [XmlIgnore]
        public IProcessRunningActionConfiguration RunningAction { get; set; }

        /// <summary>
        /// Gets or sets the running action as its XML type, the one XmlSerializer reads and writes.
        /// </summary>
        [XmlElement("running")]
        public ProcessRunningActionXmlConfiguration RunningActionXml
        {
            get { return RunningAction as ProcessRunningActionXmlConfiguration; }
            set { RunningAction = value; }
        }

        /// <summary>
        /// Gets or sets the responding action.
        /// </summary>
        /// <value>
        /// The responding action.
        /// </value>
        [XmlIgnore]
        public IProcessRespondingActionConfiguration RespondingAction { get; set; }

        /// <summary>
        /// Gets or sets the responding action as its XML type, the one XmlSerializer reads and writes.
        /// </summary>
        [XmlElement("responding")]
        public ProcessRespondingActionXmlConfiguration RespondingActionXml
        {
            get { return RespondingAction as ProcessRespondingActionXmlConfiguration; }
            set { RespondingAction = value; }
        }

        /// <summary>
        /// Gets or sets the name of the process which could inhibit the detection of responding/running issue
        /// </summary>
        /// <value>
        /// The name of the inhibiting process.
        /// </value>
        [XmlAttribute("inhibitionProcessName")]
        public string InhibitionProcessName { get; set; }

        /// <summary>
        /// Gets or sets the maximum allowed physical memory
        /// </summary>
        [XmlAttribute("maxAllowedMemory")]
        public long MaxAllowedMemory { get; set; }

        /// <summary>
        /// Gets or sets a value whether the test on the main window should be done.
        /// </summary>
        [XmlAttribute("testForMainWindow")]
        public bool TestForMainWindow
        {
            get;
            set;
        }

        #endregion Attributes

        /// <summary>
        /// Initializes a new instance of the <see cref="WatchedProcessXmlConfiguration"/> class.
        /// </summary>
        public WatchedProcessXmlConfiguration()
        {
            // The parameterless constructor is the one XmlSerializer uses, so these defaults apply
            // whenever the XML omits the running or responding element.
            RunningAction = new ProcessRunningActionXmlConfiguration(ProcessAction.Nothing);
            // Zero not-responding count with the Nothing action, so a process without a responding
            // element gets no action when it hangs.
            RespondingAction = new ProcessRespondingActionXmlConfiguration(0, ProcessAction.Nothing);
            // An absent testForMainWindow attribute means true. An omitted maxAllowedMemory stays
            // 0, which the interface defines as no memory check.
            TestForMainWindow = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WatchedProcessXmlConfiguration"/> class.
        /// </summary>
        /// <param name="processName">Name of the process.</param>
        /// <param name="processType">Type of the process.</param>
        /// <param name="interval">The interval.</param>
        /// <param name="respondingConfig">The responding config.</param>
        /// <param name="runningAction">The running action.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="testForMainWindow">The test for main window.</param>
        public WatchedProcessXmlConfiguration(string processName, ProcessType processType, int interval, IProcessRespondingActionConfiguration respondingConfig, IProcessRunningActionConfiguration runningAction, string filePath, bool testForMainWindow)
        {
            // InhibitionProcessName and MaxAllowedMemory are not set here, so they stay null and 0
            // and the memory check is off.
            ProcessName = processName;
            Type = processType;
            DetectionInterval = interval;
            // Unlike the parameterless constructor, nulls are passed through as given, so either
            // action configuration may end up null.
            RunningAction = runningAction;
            RespondingAction = respondingConfig;
            FilePath = filePath;
            TestForMainWindow = testForMainWindow;
        }
    }
}
