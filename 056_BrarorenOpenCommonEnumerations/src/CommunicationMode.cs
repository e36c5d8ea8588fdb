/*
 * Five modes, 0 to 4 in declaration order, with Knx first.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CommunicationMode
    {
        Knx = 0,
        VirtualDevice,
        Active,
        Passive,
        Read
    }
}
