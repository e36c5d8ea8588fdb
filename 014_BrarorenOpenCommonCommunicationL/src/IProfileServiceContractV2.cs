/*
 * Extends the profile contract with V2 versions of list, add, get-by-id and set that use the V2
 * data contracts, and adds reading and writing a per-profile sorting order. The base operations
 * stay on the contract through inheritance, so an implementation must still provide them.
 */
using System.ServiceModel;
using System.IO;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV2 : IProfileServiceContract
    {
        /// <summary>
        /// This method Returns the list of profiles
        /// </summary>
        /// <returns>Profiles</returns>
        [OperationContract]
        ProfilesDataContractV2 GetProfilesV2();

        [OperationContract]
        ProfileDataContractV2 AddProfileV2(string name);

        [OperationContract]
        ProfileDataContractV2 GetProfileByIDV2(int id);

        [OperationContract]
        ErrorDataContract SetProfileV2(ProfileBOV2 profile);

        #region Profile Sorting Order Implementation

        [OperationContract]
        ProfileSortingOrderStreamDataContract GetProfileSortingOrder(int profileID);

        /// <summary>
        /// The sorting order is sent as a Stream for the given profile id and is read back through
        /// the stream data contract that GetProfileSortingOrder returns.
        /// </summary>
        [OperationContract]
        ErrorDataContract SetProfileSortingOrder(int profileID, Stream sortingOrderFile);

        #endregion
    }
}
