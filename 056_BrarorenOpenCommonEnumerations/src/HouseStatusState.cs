/*
 * Eight states numbered 0 to 7, AtHome first, with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum HouseStatusState
    {
        AtHome,
        ShortAbsence,
        LongAbsence,
        Watching,
        Night,
        Guest,
        DoNotDisturb,
        Manual
    }
}
