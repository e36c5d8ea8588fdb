/*
 * Seven states, Automatic (0) through Stopped (6), with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SelectorState
    {
        Automatic,
        ShortAbsence,
        LongAbsence,
        StandbyHolidays,
        BuildingProtectionHolidays,
        BuildingProtectionPriority,
        Stopped
    }
}
