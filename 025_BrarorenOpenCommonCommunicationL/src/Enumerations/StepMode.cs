/*
 * Six step modes numbered 0 to 5, with None at 0.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum StepMode
    {
        None,
        Hour,
        Sunset,
        Sunrise,
        OnEntry,
        OnExit
    }
}
