/*
 * Pairs one SendActionResponse with an overall Result. Both are null after the parameterless
 * constructor and stored as given by the other one.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendActionResult
    {
        public SendActionResponse ActionResponse { get; set; }

        public Result ActionResult { get; set; }

        public SendActionResult(SendActionResponse resp, Result res)
        {
            ActionResponse = resp;
            ActionResult = res;
        }

        public SendActionResult()
        {
        }
    }
}
