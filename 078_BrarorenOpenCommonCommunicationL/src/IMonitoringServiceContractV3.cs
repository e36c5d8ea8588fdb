using System.ServiceModel;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Define contract V3 (extends V2)
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMonitoringCallbackContractV2))]
    public interface IMonitoringServiceContractV3 : IMonitoringServiceContractV2
    {
        /// <summary>
        /// get devices that contains a camera doorphone that fit to the filter data
        /// </summary>
        /// <param name="filterType">filter criteria send by the client see <see cref="ItemFilterType"/></param>
        /// <param name="filterValue">filter values are applicable for some filter types like a specified room</param>
        /// <returns>list of all devices that refer to the filter</returns>
        [OperationContract]
        CameraDoorPhoneListDataContract GetCameraDoorPhoneData(ItemFilterType filterType, string filterValue);
    }
}
