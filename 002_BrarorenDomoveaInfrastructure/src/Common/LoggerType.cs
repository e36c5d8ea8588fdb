namespace Braroren.Domovea.Infrastructure.Common
{
    /// <summary>
    /// Usage type for the device log
    /// </summary>
    public enum LoggerType
    {
        /// <summary>
        /// Default
        /// </summary>
        Default = 0,

        /// <summary>
        /// Business logs
        /// </summary>
        Business = 1,

        /// <summary>
        /// Exceptions logs
        /// </summary>
        Exception = 2,

        /// <summary>
        /// System logs
        /// </summary>
        System = 3,

        /// <summary>
        /// Communication logs
        /// </summary>
        Communication = 4,

        /// <summary>
        /// FileSystem logs
        /// </summary>
        FileSystem = 5,
        All,
        Info,
        HistoryCache,
        ApplicationLogs,
        Technical,
        Application,
        IceCommunicationLayer,
        FileOnly,
        User,
        Applicative,
        Error
    }
}
