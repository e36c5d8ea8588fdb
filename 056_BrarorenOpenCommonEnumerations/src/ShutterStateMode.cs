/*
 * Nine modes 0 to 8, None first, with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ShutterStateMode
    {
        None = 0,
        OneByte,
        TwoBits,
        Position,
        Sequential,
        TIME,
        TwoBytes,
        TwoWayMotion,
        Normal
    }
}
