/*
 * Independent alarm condition flags, all false after the parameterless constructor. Nothing
 * enforces relations between them, so any combination can be represented, such as a confirmed
 * intrusion without an intrusion.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AlarmStatusDataContract
    {

        public AlarmStatusDataContract() { }

        public bool IsDoorOpened { get; set; }
        public bool IsAnomaly { get; set; }
        public bool IsDiscretePreAlarm { get; set; }
        public bool IsFullPreAlarm { get; set; }
        public bool IsIntrusion { get; set; }
        public bool IsIntrusionConfirmed { get; set; }
        public bool IsAlert { get; set; }
        public bool IsSilentAlert { get; set; }
        public bool IsFireAlarm { get; set; }
        public bool IsTechnicalAlarm { get; set; }
    }
}
