/*
 * Six ECS states, numbered 0 to 5 in the order written.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ECSState
    {
        Automatic, SkippedOn, PriorityOff,
        Auto,
        ECSStateAuto,
        ECSStateRethrow
    }
}
