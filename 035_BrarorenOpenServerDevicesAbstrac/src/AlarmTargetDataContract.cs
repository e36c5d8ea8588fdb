/*
 * Immutable single-alarm target: the desired bool state plus the client type and code supplied
 * with it, all fixed by the constructor through private setters.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AlarmTargetDataContract
    {
        public AlarmTargetDataContract(bool stateValue, ClientType source, string code)
        {
	        StateValue = stateValue;
            Source = source;
            Code = code;
        }
        public bool StateValue { get; private set; }
        public ClientType Source { get; private set; }
        public string Code { get; private set; }
    }
}
