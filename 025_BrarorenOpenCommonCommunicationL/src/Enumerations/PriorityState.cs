/*
 * Six priority states 0 to 5, from EndPriority at 0 to PriorityOn at 5.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum PriorityState
    {
        EndPriority, BeginPriorityOnOrDown, BeginPriorityOffOrUp,
        Free,
        PriorityOff,
        PriorityOn
    }
}
