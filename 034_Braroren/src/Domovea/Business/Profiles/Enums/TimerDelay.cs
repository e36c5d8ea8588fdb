namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// The possible times before significant, user-initiated events occur, such as screen close or computer sleep.
    /// </summary>
    public enum TimerDelay
    {
        /// <summary>
        /// The event will not occur.
        /// </summary>
        DelayNever = 0,

        /// <summary>
        /// The event will occur after one minute of inactivity.
        /// </summary>
        Delay1Minute = 1,

        /// <summary>
        /// The event will occur after two minutes of inactivity.
        /// </summary>
        Delay2Minutes = 2,

        /// <summary>
        /// The event will occur after three minutes of inactivity.
        /// </summary>
        Delay3Minutes = 3,

        /// <summary>
        /// The event will occur after five minutes of inactivity.
        /// </summary>
        Delay5Minutes = 5,

        /// <summary>
        /// The event will occur after ten minutes of inactivity.
        /// </summary>
        Delay10Minutes = 10,

        /// <summary>
        /// The event will occur after fifteen minutes of inactivity.
        /// </summary>
        Delay15Minutes = 15,

        /// <summary>
        /// The event will occur after twenty minutes of inactivity.
        /// </summary>
        Delay20Minutes = 20,

        /// <summary>
        /// The event will occur after twenty five minutes of inactivity.
        /// </summary>
        Delay25Minutes = 25,

        /// <summary>
        /// The event will occur after thirty minutes of inactivity.
        /// </summary>
        Delay30Minutes = 30,

        /// <summary>
        /// The event will occur after forty five minutes of inactivity.
        /// </summary>
        Delay45Minutes = 45,

        /// <summary>
        /// The event will occur after sixty minutes of inactivity.
        /// </summary>
        Delay1Hour = 60,

        /// <summary>
        /// The event will occur after two hours of inactivity.
        /// </summary>
        Delay2Hours = 120,

        /// <summary>
        /// The event will occur after three hours of inactivity.
        /// </summary>
        Delay3Hours = 180,

        /// <summary>
        /// The event will occur after four hours of inactivity.
        /// </summary>
        Delay4Hours = 240,

        /// <summary>
        /// The event will occur after five hours of inactivity.
        /// </summary>
        Delay5Hours = 300,

        /// <summary>
        /// The event will occur after ten hours of inactivity.
        /// </summary>
        Delay10Hours = 600,
        Always,
        Never
    }
}
