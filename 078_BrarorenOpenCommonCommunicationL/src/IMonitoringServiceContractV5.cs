using System;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Define contract V5 (extends V4)
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMonitoringCallbackContractV2))]
    public interface IMonitoringServiceContractV5 : IMonitoringServiceContractV4
    {
        /// <summary>
        /// Streams a resource data.
        /// </summary>
        /// <param name="guid">Resource guid.</param>
        /// <returns>Resource wrapper</returns>
        [OperationContract]
        ResourceStreamDataContract GetResourceStreamByGuid(Guid guid);
    }
}
