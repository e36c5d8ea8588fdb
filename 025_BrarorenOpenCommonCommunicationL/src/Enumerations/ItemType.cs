/*
 * Five item kinds: None is 0, then Device, Sequence, Camera, Group.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ItemType
    {
        None, Device, Sequence, Camera, Group
    }
}
