using System.ServiceModel;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Define contract V4 (extends V3)
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMonitoringCallbackContractV2))]
    public interface IMonitoringServiceContractV4 : IMonitoringServiceContractV3
    {
        /// <summary>
        /// This method returns all available light profiles
        /// </summary>
        /// <returns>The list of all available light profiles</returns>
        [OperationContract]
        ProfileListDataContractV3 GetAllProfilesV3();

        /// <summary>
        /// This method gets the default light profile V3
        /// </summary>
        /// <returns>The default light profile V3</returns>
        [OperationContract]
        ProfileDataContractV3 GetDefaultProfileV3();

        /// <summary>
        /// This method gets the light profile V3 that contains the id parameter
        /// </summary>
        /// <param name="id">The light profile to search</param>
        /// <returns>The light profile V3</returns>
        [OperationContract]
        ProfileDataContractV3 GetProfileByIDV3(int id);
    }
}
