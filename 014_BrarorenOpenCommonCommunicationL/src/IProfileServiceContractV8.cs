/*
 * Extends the V7 profile contract with V8 list, add, get-by-id and set, plus a V8 extension query
 * whose parameters match the V7 one but which answers with V8 profile contracts. Every earlier
 * profile operation stays required through inheritance.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV8 : IProfileServiceContractV7
    {
        [OperationContract]
        ProfilesDataContractV8 GetProfilesV8();

        [OperationContract]
        ProfileDataContractV8 AddProfileV8(string name);

        [OperationContract]
        ProfileDataContractV8 GetProfileByIDV8(int id);

        [OperationContract]
        ErrorDataContract SetProfileV8(ProfileBOV8 profile);

        [OperationContract]
        ProfilesDataContractV8 GetProfilesWithExtensionsV8(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras);
    }
}
