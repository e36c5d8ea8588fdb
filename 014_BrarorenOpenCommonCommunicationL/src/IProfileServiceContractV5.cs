/*
 * Extends the V4 profile contract with V5 list, add, get-by-id and set, and a V5 form of the
 * extension query that keeps the same id list, extension types and sort flag but answers with V5
 * profile contracts. Earlier operations stay inherited.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV5 : IProfileServiceContractV4
    {
        [OperationContract]
        ProfilesDataContractV5 GetProfilesV5();

        [OperationContract]
        ProfileDataContractV5 AddProfileV5(string name);

        [OperationContract]
        ProfileDataContractV5 GetProfileByIDV5(int id);

        [OperationContract]
        ErrorDataContract SetProfileV5(ProfileBOV5 profile);

        [OperationContract]
        ProfilesDataContractV5 GetProfilesWithExtensionsV5(List<int> profilesId, ProfileExtensionTypes types, bool sort);
    }
}
