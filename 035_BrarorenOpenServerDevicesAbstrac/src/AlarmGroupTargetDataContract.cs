/*
 * Immutable alarm-group target: an int-keyed map of desired bool states, with the client type and
 * code supplied. The dictionary is stored by reference.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AlarmGroupTargetDataContract
    {
        public AlarmGroupTargetDataContract(Dictionary<int, bool> groupStateValue, ClientType source, string code)
        {
	        GroupStateValue = groupStateValue;
            Source = source;
            Code = code;
        }
        public Dictionary<int, bool> GroupStateValue { get; private set; }
        public ClientType Source { get; private set; }
        public string Code { get; private set; }
    }
}
