using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Define contract V6 (extends V5)
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMonitoringCallbackContractV2))]
    public interface IMonitoringServiceContractV6 : IMonitoringServiceContractV5
    {
        /// <summary>
        /// Gets the camera's presets preview of a given camera urn
        /// </summary>
        /// <param name="presetId">The preset id of which retrieving preview</param>
        /// <returns>Preview images (one per camera of the preset)</returns>
        [OperationContract]
        CameraPresetPreviewDataContract GetCameraPresetPreview(int presetId);

        /// <summary>
        /// This method returns all available light profiles
        /// </summary>
        /// <returns>The list of all available light profiles</returns>
        [OperationContract]
        ProfileListDataContractV4 GetAllProfilesV4();
    
        /// <summary>
        /// This method gets the default light profile V4
        /// </summary>
        /// <returns>The default light profile V4</returns>
        [OperationContract]
        ProfileDataContractV4 GetDefaultProfileV4();

        /// <summary>
        /// This method gets the light profile V4 that contains the id parameter
        /// </summary>
        /// <param name="id">The light profile to search</param>
        /// <returns>The light profile V4</returns>
        [OperationContract]
        ProfileDataContractV4 GetProfileByIDV4(int id);

        /// <summary>
        /// Get the camera presets attached to the camera urn given
        /// </summary>
        /// <param name="cameraUrn">The camera urn to search in camera preset settings</param>
        /// <returns>List of camera presets</returns>
        [OperationContract]
        CameraPresetListDataContract GetCameraPresets(string cameraUrn);

        /// <summary>
        /// This method returns profiles with profile names, configured extensions and camera presets
        /// </summary>
        /// <param name="profilesId">The profiles id that will be used to search profiles information</param>
        /// <param name="types">The optional types to apply; this parameter will give information whether or not to search for names, cameras or shortcuts attached to each profile</param>
        /// <param name="sort">This parameter gives information whether or not to sort profile result set by profile name</param>
        /// <returns>The list of profiles and its associated data</returns>
        [OperationContract]
        ProfileListDataContractV4 GetProfilesWithExtensions(List<int> profilesId, ProfileExtensionTypes types, bool sort);
    }
}
