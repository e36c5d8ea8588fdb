/*
 * Declares the first session-bound WCF contract for profiles: listing, creating, reading by id,
 * updating and removing them, plus per-profile priorities. Later profile contracts inherit this
 * interface, so any implementation of them must also provide these operations.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IProfileServiceContract
    {
        /// <summary>
        /// This method returns the list of profiles
        /// </summary>
        /// <returns>Profiles</returns>
        [OperationContract]
        ProfilesDataContract GetProfiles();

        [OperationContract]
        ProfileDataContract AddProfile(string name);

        [OperationContract]
        ProfileDataContract GetProfileByID(int id);

        [OperationContract]
        ErrorDataContract SetProfile(ProfileBO profile);

        [OperationContract]
        ErrorDataContract RemoveProfile(int profileID, int favoriteID);

        [OperationContract]
        IntegerDataContract RemoveProfiles(List<int> profilesID, List<int> favoritesID);

        /// <summary>
        /// Additions are grouped by ItemPriority, each key carrying a list of strings, while
        /// removals are one flat list of strings with no priority attached.
        /// </summary>
        [OperationContract]
        ErrorDataContract SetPriorities(int profileID, Dictionary<ItemPriority, List<string>> prioritiesToAdd, List<string> prioritiesToRemove);

        [OperationContract]
        PrioritiesDataContract GetPriorities(int profileID);
    }
}
