/*
 * Six speed unit names, 0 to 5, each one a separate value.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum SpeedUnits
    {
        Kmh, MS,
        KilometersPerHour,
        KmPerHour,
        Kph,
        Meter_Second
    }
}
