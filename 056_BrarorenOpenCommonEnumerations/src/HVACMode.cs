/*
 * Modes start at 1, so 0 has no member; Comfort is 1 and Normal is 9.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum HVACMode
    {
        Comfort = 1,
        Standby,
        Economy,
        BuildingProtection,
        Auto,
        Off,
        ManualHeating,
        ShortStop,
        Normal
    }
}
