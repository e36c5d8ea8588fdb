/*
 * Playing is 0 and Stopped 1; Waiting jumps to 3, so 2 has no name.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum InstanceState
    {
        Playing,
        Stopped,
        Waiting = 3,
        Idle,
        Cancelled
    }
}
