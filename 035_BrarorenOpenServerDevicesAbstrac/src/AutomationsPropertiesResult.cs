/*
 * Pairs a list of automation properties with a Result status. The constructor sets neither, so
 * both stay null until assigned.
 */
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AutomationsPropertiesResult
    {
        public List<AutomationProperties> AutomationPropertiesReponse { get; set; }

        public Result Result { get; set; }

        public AutomationsPropertiesResult()
        {
        }
    }
}
