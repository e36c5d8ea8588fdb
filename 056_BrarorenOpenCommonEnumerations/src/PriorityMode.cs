/*
 * Five modes from PRIORITYOFF (0) to Priority_1 (4).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum PriorityMode
    {
        PRIORITYOFF = 0,
        PRIORITYON,
        ActivationOnOff,
        ImperativeBit,
        Priority_1
    }
}
