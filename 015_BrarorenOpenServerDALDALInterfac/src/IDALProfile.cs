/*
 * Declares the data-access contract for user profiles. Profiles can be queried in bulk through a
 * selection mode, an ID list and an extension-type filter, or listed as an ID-to-name dictionary;
 * they can be created, saved and removed. Two blobs are kept for each profile as streams: a
 * sorting order and a camera dashboard. Removal takes favorite IDs alongside profile IDs, and
 * ProfileChanged reports changes.
 */
using System.Collections.Generic;
using System.IO;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALProfile
    {
        List<ProfileBOV9> GetProfiles(ProfileSelectionMode selectionMode, List<int> ids, ProfileExtensionTypes types, bool sort, bool cameras);
 
        Dictionary<int, string> GetProfilesList();

        ProfileBOV9 AddProfile(string name);

        /// <summary>
        /// Sets every profile field at creation, including protection flags, menu visibility flags,
        /// default group, favorite, theme and a long version. Arguments are positional and many are
        /// bool, so their order must match this declaration exactly.
        /// </summary>
        ProfileBOV9 AddProfile(
            string name,
            string description,
            string password,
            bool protectClient,
            bool protectClientExit,
            bool protectSettings,
            bool protectDefaultGroup,
            OrderModeV2 orderMode,
            int defaultGroupID,
            int favoriteID,
            string temperatureID,
            string weatherStationID,
            bool confirmations,
            DisplayFavoritesButtonsMode favoritesButtonsMode,
            bool displayOverviewMenuItem,
            bool displayGroupsMenuItem,
            bool displaySequencesMenuItem,
            bool displayCamerasMenuItem,
            bool displaySettingsMenuItem,
            bool displaySecurityMenuItem,
            bool displayEnergyMenuItem,
            string language,
            string backgroundID,
            bool isDefaultProfile,
            bool allowSequenceEdition,
            bool amPmMode,
            GraphicalThemes theme,
            long version);

        void SetProfile(ProfileBOV9 profile);

        void RemoveProfile(int profileID, int favoriteID);
        int RemoveProfiles(List<int> profilesID, List<int> favoritesID);

        void SetProfileSortingOrder(int profileId, Stream orderFile);
        Stream GetProfileSortingOrder(int profileId);

        void SetProfileCamerasDashboard(int profileId, Stream camerasFile);
        Stream GetProfileCamerasDashboard(int profileId);

        event DataSourceChangedEventHandler<ProfileBOV9> ProfileChanged;
    }
}
