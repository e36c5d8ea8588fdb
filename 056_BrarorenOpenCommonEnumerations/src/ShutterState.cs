/*
 * Intermediate is 0, so a default value is Intermediate; Open equals Opened (1).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ShutterState
    {
        Intermediate = 0,
        Opened,
        Closed,
        Unknown,
        Opening,
        Closing,
        ENGAGED_AGAINST_SOLICITATION,
        Open = Opened
    }
}
