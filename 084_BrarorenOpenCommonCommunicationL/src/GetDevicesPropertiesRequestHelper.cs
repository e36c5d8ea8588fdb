/*
 * Reads and writes a GetDevicesPropertiesRequest as a standalone class parameter, through a
 * patcher that expects that type's static id.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetDevicesPropertiesRequestHelper
    {
        public GetDevicesPropertiesRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetDevicesPropertiesRequest>(GetDevicesPropertiesRequest.ice_staticId());
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetDevicesPropertiesRequest> _pp;

        public static void write(Ice.OutputStream outS__, GetDevicesPropertiesRequest v__)
        {
            // Writes the request as an object reference, so its class slices are encoded by the
            // stream.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // The decoded request reaches _pp when the stream resolves it, and value reads it from
            // there afterwards.
            _in.readObject(_pp);
        }

        public GetDevicesPropertiesRequest value
        {
            get
            {
                return (GetDevicesPropertiesRequest)_pp.value;
            }
        }
    }
}
