/*
 * EndPriority is 0; the two begin states are 1 and 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum PriorityState
    {
        EndPriority = 0,
        BeginPriorityOnOrDown = 1,
        BeginPriorityOffOrUp = 2
    }
}
