/*
 * Describes an action to run on a device. DeviceAction names the target device, the method and
 * int-keyed string parameters. Two subclasses add typed data, one for alarm group target states
 * with a code and one for a metadata map, and DeviceActionDataContract wraps a single action.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class DeviceActionDataContract
    {
        public DeviceAction DeviceAction;
    }

    [DataContract]
    public class DeviceAction
    {
        public string DeviceId;
        public string MethodName;
        public Dictionary<int, string> Parameters;
    }

    public class SetAlarmGroupTargetDeviceAction : DeviceAction
    {
        public Dictionary<int, bool> GroupStates;
        public string Code;
    }

    public class SetMetadatasDeviceAction : DeviceAction
    {
        public Dictionary<string, string> Metadata;
    }
}
