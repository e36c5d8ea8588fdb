/*
 * Kinds 0 to 6; Undefined equals None (0) and Regular equals Device (1).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ItemType
    {
        None,
        Device,
        Sequence,
        Camera,
        Group,
        DevicesCollection,
        Scene,
        Undefined = None,
        Regular = Device
    }
}
