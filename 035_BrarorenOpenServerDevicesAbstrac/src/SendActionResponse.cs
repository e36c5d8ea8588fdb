/*
 * Wraps one MethodResult from an action. The parameterless constructor leaves it null.
 */
using System.Xml.Serialization;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendActionResponse
    {
        public MethodResult Result { get; set; }

        public SendActionResponse(MethodResult res)
        {
            Result = res;
        }

        public SendActionResponse()
        {
        }
    }
}
