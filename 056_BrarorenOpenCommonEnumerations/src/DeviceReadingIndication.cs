namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Values are intervals in minutes. -1 means never and 0 means on bus connection.
    /// </summary>
    public enum DeviceReadingIndication
    {
        Never = -1,
        BusConnection = 0,
        Every0001Minute,
        /// <summary>
        /// Implicit values 2 and 3 continue from Every0001Minute (1).
        /// </summary>
        Every0002Minutes,
        Every0003Minutes,
        Every0005Minutes = 5,
        Every0010Minutes = 10,
        Every0015Minutes = 15,
        Every0030Minutes = 30,
        Every0045Minutes = 45,
        Every0060Minutes = 60,
        Every0120Minutes = 120,
        Every0180Minutes = 180,
        Every0300Minutes = 300,
        Every0720Minutes = 720,
        Every1440Minutes = 1440,
        /// <summary>
        /// Read only while a client shows the current state, never by a periodic job.
        /// </summary>
        CurrentStateScreen = -2,
        None = Never,
        NotAvailable = Never,
        NONE = Never
    }
}
