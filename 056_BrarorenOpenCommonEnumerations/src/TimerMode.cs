/*
 * Disabled 0, TimerON 1, TimerOFF 2, Inactive 3.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum TimerMode
    {
        Disabled = 0,
        TimerON,
        TimerOFF,
        Inactive
    }
}
