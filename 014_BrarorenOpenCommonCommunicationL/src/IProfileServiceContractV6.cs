/*
 * Extends the V5 profile contract with V6 list, add, get-by-id and set, an extension query that
 * gains a cameras flag, and reading and writing a camera dashboard for each profile. All earlier
 * profile operations remain required through inheritance.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.IO;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContractV6 : IProfileServiceContractV5
    {
        [OperationContract]
        ProfilesDataContractV6 GetProfilesV6();

        [OperationContract]
        ProfileDataContractV6 AddProfileV6(string name);

        [OperationContract]
        ProfileDataContractV6 GetProfileByIDV6(int id);

        [OperationContract]
        ErrorDataContract SetProfileV6(ProfileBOV6 profile);

        [OperationContract]
        ProfilesDataContractV6 GetProfilesWithExtensionsV6(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras);

        #region Camera Dashboard Implementation

        [OperationContract]
        ProfileCamerasDashboardStreamDataContract GetProfileCamerasDashboard(int profileID);

        /// <summary>
        /// The dashboard file arrives as a Stream for the given profile id and is read back through
        /// the stream data contract that GetProfileCamerasDashboard returns.
        /// </summary>
        [OperationContract]
        ErrorDataContract SetProfileCamerasDashboard(int profileID, Stream cameraDashboardFile);

        #endregion
    }
}
