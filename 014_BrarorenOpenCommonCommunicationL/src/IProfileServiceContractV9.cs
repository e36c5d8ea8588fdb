/*
 * Extends the V8 profile contract with V9 list, add, get-by-id and set, plus a V9 extension query
 * with the same profile ids, extension types, sort and cameras flags. An implementation of this
 * contract must provide every profile operation back to the first version.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV9 : IProfileServiceContractV8
    {
        [OperationContract]
        ProfilesDataContractV9 GetProfilesV9();

        [OperationContract]
        ProfileDataContractV9 AddProfileV9(string name);

        [OperationContract]
        ProfileDataContractV9 GetProfileByIDV9(int id);

        [OperationContract]
        ErrorDataContract SetProfileV9(ProfileBOV9 profile);

        [OperationContract]
        ProfilesDataContractV9 GetProfilesWithExtensionsV9(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras);
    }
}
