/*
 * Extends the V2 profile contract with V3 versions of list, add, get-by-id and set, each using V3
 * data contracts; every earlier profile operation remains required of an implementation through
 * inheritance, and the session requirement still holds.
 */
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV3 : IProfileServiceContractV2
    {
        [OperationContract]
        ProfilesDataContractV3 GetProfilesV3();

        [OperationContract]
        ProfileDataContractV3 AddProfileV3(string name);

        [OperationContract]
        ProfileDataContractV3 GetProfileByIDV3(int id);

        [OperationContract]
        ErrorDataContract SetProfileV3(ProfileBOV3 profile);
    }
}
