/*
 * Pairs a SendActionsResponse with an overall Result. Both are null after the parameterless
 * constructor and stored as given by the other one.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendActionsResult
    {
        public SendActionsResponse ActionResponse { get; set; }

        public Result ActionResult { get; set; }

        public SendActionsResult(SendActionsResponse resp, Result res)
        {
            ActionResponse = resp;
            ActionResult = res;
        }

        public SendActionsResult()
        {
        }
    }
}
