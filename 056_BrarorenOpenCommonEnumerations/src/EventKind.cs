/*
 * Marked Flags: All (3) is HomeServer OR Device, and 5 to 7 are sums of the bits 1, 2 and 4.
 */
namespace Braroren.Open.Common.Enumerations
{
    using System;

    [Flags]
    public enum EventKind
    {
        None = 0,
        HomeServer = 1,
        Device = 2,
        All = 3,
        history = 4,
        SchedulingEvent = 5,
        MonitoringEvent = 6,
        MeasuringEvent = 7,
        ConfigurationVersionsChanged = 8
    }
}
