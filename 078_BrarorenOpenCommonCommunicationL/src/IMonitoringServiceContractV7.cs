using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Define contract V7 (extends V6)
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMonitoringCallbackContractV2))]
    public interface IMonitoringServiceContractV7 : IMonitoringServiceContractV6
    {    
        /// <summary>
        /// This method returns all available light profiles
        /// </summary>
        /// <returns>The list of all available light profiles</returns>
        [OperationContract]
        ProfileListDataContractV5 GetAllProfilesV5();

        /// <summary>
        /// This method gets the default light profile V5
        /// </summary>
        /// <returns>The default light profile V5</returns>
        [OperationContract]
        ProfileDataContractV5 GetDefaultProfileV5();

        /// <summary>
        /// This method gets the light profile V5 that contains the id parameter
        /// </summary>
        /// <param name="id">The light profile to search</param>
        /// <returns>The light profile V5</returns>
        [OperationContract]
        ProfileDataContractV5 GetProfileByIDV5(int id);

        /// <summary>
        /// This method returns profiles with profile names, configured extensions and camera presets
        /// </summary>
        /// <param name="profilesId">The profiles id that will be used to search profiles information</param>
        /// <param name="types">The optional types to apply; this parameter will give information whether or not to search for names, cameras or shortcuts attached to each profile</param>
        /// <param name="sort">This parameter gives information whether or not to sort profile result set by profile name</param>
        /// <returns>The list of profiles and its associated data</returns>
        [OperationContract]
        ProfileListDataContractV5 GetProfilesWithExtensionsV5(List<int> profilesId, ProfileExtensionTypes types, bool sort);

        /// <summary>
        /// Retrieves a serialized tariffs list from the server or a null string if the underlying dll could not be found.
        /// </summary>
        /// <returns>Serialized tariffs list or null string if server could no find the underlying dll.</returns>
        [OperationContract]
        StringDataContract GetSerializedTariffs();
    }
}
