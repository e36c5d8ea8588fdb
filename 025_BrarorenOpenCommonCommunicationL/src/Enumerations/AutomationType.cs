/*
 * Three automation kinds: None is 0, HouseStatus 1, Sequence 2.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum AutomationType
    {
        None,
        HouseStatus,
        Sequence
    }
}
