/*
 * Extends the device service with a form of action sending that returns a SendActionsResult in
 * place of an error contract, under the same session and callback rules.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IDeviceCallbackContract))]
    public interface IDeviceServiceContractV2 : IDeviceServiceContract
    {
        [OperationContract]
        SendActionsResult SendActionsWithResult(List<DeviceActionDataContract> deviceActions);
    }
}
