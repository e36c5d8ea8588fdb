/*
 * Starts at 1, so 0 has no member; values rise from Informational (1) to Critical (6), and the
 * rest alias them.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum Severity
    {
        Informational = 1,
        Warning,
        Alert,
        Ring,
        Error = 5,
        Critical = 6,
        Information = Informational,
        Trivial = Informational,
        Info = Informational,
        High = Alert,
        ERROR = Error,
        severity4 = Ring,
        Normal = Informational
    }
}
