/*
 * TimerOff equals TimerNotRunning (0); Start is EndOfTimer plus 1, so 3.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum TimerState
    {
        TimerNotRunning = 0,
        TimerIsRunning,
        EndOfTimer,
        TimerOff = TimerNotRunning,
        Start = EndOfTimer + 1
    }
}
