/*
 * Idle is 0 and Error 1; osNormal equals Idle.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ServerOperationalStatus
    {
        Idle,
        Error,
        osNormal = Idle
    }
}
