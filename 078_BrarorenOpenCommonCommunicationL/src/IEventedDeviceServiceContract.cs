/*
 * Lets a client subscribe and unsubscribe for one event kind at a time; unsubscribing is one-way,
 * so the client does not wait for confirmation, and it is given 4999 milliseconds.
 */
using System.Net.NetworkInformation;
using System.ServiceModel;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public interface IEventedDeviceServiceContract
    {
        [OperationContract]
        void SubscribeClientToEvent(EventKind eventKind);

        [OperationContract(IsOneWay = true)]
        [OperationDetails(OperationTimeoutInMilliseconds = 4999)]
        void UnsubscribeClientToEvent(EventKind eventKind);
    }
}
