namespace Braroren.Domovea.Business.TimeProgrammation.Enums
{
    /// <summary>
    /// Type of steps in a time program
    /// </summary>
    public enum StepType
    {
        /// <summary>
        /// No time defintion for the step, shall not occur
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// A normal time definition
        /// </summary>
        Normal,

        /// <summary>
        /// Define the reference sunset = 0
        /// </summary>
        Sunset,

        /// <summary>
        /// Define the reference sunrise = 0
        /// </summary>
        Sunrise,
        Timed,
        Sync,
        Random,
        Fixed,
        RelativeTime,
        UTCTime
    }
}
