/*
 * Twelve selector states numbered 0 to 11 in the order written, from Automatic at 0 to Stopping at
 * 11; each member's number depends on how many come before it.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum SelectorState
    {
        Automatic,
        ShortAbsence,
        LongAbsence,
        StandbyHolidays,
        BuildingProtectionHolidays,
        BuildingProtectionPriority,
        Stopped,
        Abscence,
        AbscencePlus,
        AutomaticState,
        Shutdown,
        Stopping
    }
}
