/*
 * Declares the session-bound device service: a client reads device properties for a given request
 * and sends batches of device actions, while the service can call back through the device callback
 * contract.
 */
using System.Collections.Generic;

using System.Net.NetworkInformation;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IDeviceCallbackContract))]
    public interface IDeviceServiceContract
    {
        /// <summary>
        /// Twenty second timeout allows a slow property read, and OperationContract exposes the
        /// method.
        /// </summary>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000)]
        DevicePropertiesResponseDataContract GetProperties(DevicePropertiesRequestDataContract request);

        /// <summary>
        /// The whole list of actions goes in one call, and the outcome comes back as a single error
        /// contract.
        /// </summary>
        [OperationContract]
        ErrorDataContract SendActions(List<DeviceActionDataContract> deviceActions);

    }
}
