/*
 * Declares the data-access contract for profile extensions. Each extension is tied to a profile ID
 * and a ProfileExtensionTypes value and holds a string configuration, and extensions can be listed
 * for all profiles or filtered by profile IDs and types.
 */
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALProfileExtension
    {
        ProfileExtensionBO CreateExtension(int profileId, ProfileExtensionTypes type, string configuration);

        List<ProfileExtensionBO> GetProfileExtensions();

        List<ProfileExtensionBO> GetProfileExtensions(List<int> profilesId, ProfileExtensionTypes types);

        void SetProfileExtension(ProfileExtensionBO extension, bool sendEvent);

        void RemoveProfileExtensions(List<int> extensionsIds);

        event DataSourceChangedEventHandler<ProfileExtensionBO> ProfileExtensionChanged;
    }
}
