/*
 * A DeviceAction that also carries a code and a map from integer group keys to boolean target
 * states.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SetAlarmGroupTargetDeviceAction : DeviceAction
    {
        #region constructor

        public SetAlarmGroupTargetDeviceAction()
        {
            GroupStates = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Passes id, method and param to the DeviceAction base and keeps the states dictionary as
        /// given, null included. Code is stored only here, not in the base. The parameterless
        /// constructor instead creates an empty dictionary and leaves Code null.
        /// </summary>
        public SetAlarmGroupTargetDeviceAction(string id, string method, string code, Dictionary<int, string> param,
            Dictionary<int, bool> states) : base(id, method, param)
        {
            GroupStates = states;
            Code = code;
        }

        #endregion

        public Dictionary<int, bool> GroupStates { get; private set; }

        public string Code { get; set; }
    }
}
