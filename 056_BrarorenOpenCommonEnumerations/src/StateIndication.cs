/*
 * Nine indications numbered 0 to 8, None first, with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum StateIndication
    {
        None,
        NormalBraroren,
        AdvancedDranenia,
        BITMASK,
        Disabled,
        ENUM_255,
        OneByte,
        Setpoint,
        TwoBytes
    }
}
