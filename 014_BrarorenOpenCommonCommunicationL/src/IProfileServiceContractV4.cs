/*
 * Extends the V3 profile contract with V4 list, add, get-by-id and set, plus operations to save,
 * query and remove profile extensions. Extensions are saved as a list of ProfileExtensionBO and
 * removed by id, through operations separate from SetProfileV4.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV4 : IProfileServiceContractV3
    {
        [OperationContract]
        ProfilesDataContractV4 GetProfilesV4();

        [OperationContract]
        ProfileDataContractV4 AddProfileV4(string name);

        [OperationContract]
        ProfileDataContractV4 GetProfileByIDV4(int id);

        [OperationContract]
        ErrorDataContract SetProfileV4(ProfileBOV4 profile);

        [OperationContract]
        ErrorDataContract SetProfileExtensions(List<ProfileExtensionBO> extensions);

        /// <summary>
        /// Profiles are picked by an id list, their extensions filtered by ProfileExtensionTypes,
        /// and a flag asks for sorting.
        /// </summary>
        [OperationContract]
        ProfilesDataContractV4 GetProfilesWithExtensions(List<int> profilesId, ProfileExtensionTypes types, bool sort);

        [OperationContract]
        ErrorDataContract RemoveProfileExtensions(List<int> extensionsIds);
    }
}
