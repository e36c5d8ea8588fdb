/*
 * Two eventing modes: RealTime is 0 and Batch is 1.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum EventingMode
    {
        RealTime, Batch
    }
}
