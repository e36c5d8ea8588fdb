/*
 * Immutable pair of alarm-group flags, activity and state, fixed at construction because both
 * setters are private.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AlarmGroupStatusDataContract
    {
        public AlarmGroupStatusDataContract (bool isActive, bool state)
        {
	        IsActive = isActive;
            State = state;
        }

        public bool IsActive { get; private set;}
        public bool State { get; private set;}
    }
}
