/*
 * Extends the V6 profile contract with V7 list, add, get-by-id and set, plus a V7 extension query
 * taking the same profile ids, extension types, sort flag and cameras flag as V6. All earlier
 * profile operations stay required through inheritance.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV7 : IProfileServiceContractV6
    {
        [OperationContract]
        ProfilesDataContractV7 GetProfilesV7();

        [OperationContract]
        ProfileDataContractV7 AddProfileV7(string name);

        [OperationContract]
        ProfileDataContractV7 GetProfileByIDV7(int id);

        [OperationContract]
        ErrorDataContract SetProfileV7(ProfileBOV7 profile);

        [OperationContract]
        ProfilesDataContractV7 GetProfilesWithExtensionsV7(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras);
    }
}
