/*
 * Eleven zone states numbered 0 to 10; Automatic is 0, so it is the default value of an unset
 * ZoneState field, and Undefined is 10.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ZoneState
    {
        Automatic,
        Skipped,
        ScheduledSkipped,
        PIRAbsence,
        TariffDown,
        Priority,
        OpenedWindow,
        AutomaticState,
        DemandResponseMildShed,
        DemandResponseSevereShed,
        Undefined
    }
}
