using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Define callback
    /// </summary>
    public interface IMonitoringCallbackContractV2 : IMonitoringCallbackContract
    {
        /// <summary>
        /// Server is sending the notification parameters
        /// </summary>
        /// <param name="body">contains the notification message and the buttons</param>
        [OperationContract(IsOneWay = true)]
        void ServerExtendedNotificationEventV2(ExtendedNotificationDataContractV2 body);
    }
}
