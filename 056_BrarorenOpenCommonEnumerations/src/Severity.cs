namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Starts at 1, so a higher value means a higher severity, up to Ring at 4.
    /// </summary>
    public enum Severity
    {
        Informational = 1,
        Warning,
        Alert,
        Ring,
<<<<<<< HEAD
        Info = Informational,
        High = Alert,
        Error = 5,
        Critical = 6,
        ERROR = Error,
        Information = Informational,
        severity4 = Ring
=======
        Information = Informational,
        Trivial = Informational
>>>>>>> main
    }
}
