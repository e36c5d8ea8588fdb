/*
 * Adds a read of every device property that takes no request, with the same twenty-second
 * operation timeout as the request-based read in the base device contract.
 */
using System.Net.NetworkInformation;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IDeviceCallbackContract))]
    public interface IDeviceServiceContractV3 : IDeviceServiceContractV2
    {
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000)]
        DevicePropertiesResponseDataContract GetAllProperties();
    }
}
