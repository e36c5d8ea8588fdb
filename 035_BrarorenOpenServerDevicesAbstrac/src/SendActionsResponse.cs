/*
 * Collects MethodResult entries in a list that starts empty, so results can be added directly.
 */
using System.Collections.Generic;
using System.Xml.Serialization;



namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendActionsResponse
    {
        public List<MethodResult> Results { get; set; }

        public SendActionsResponse()
        {
            Results = new List<MethodResult>();
        }
    }
}
