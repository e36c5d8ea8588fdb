/*
 * Pairs an automation property set with the Result of the request; both start null.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AutomationPropertiesResult
    {
        public AutomationProperties AutomationPropertiesReponse { get; set; }

        public Result Result { get; set; }    
    }
}
