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
        Information = Informational,
        Trivial = Informational,
        Critical = Alert,
        Normal = Informational
    }
}
