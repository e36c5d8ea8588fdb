using System;
using System.Collections.Generic;
using System.Windows.Media;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Provides the current user profile, its favourites and the profile change event.
    /// </summary>
    public interface IProfileWrapperService
    {
        /// <summary>
        /// Gets the current user profile.
        /// </summary>
        ProfileExtended CurrentProfile { get; }
        /// <summary>
        /// Holds the favourites, which can also be reloaded with GetFavorites or GetFavoritesAsync.
        /// </summary>
        Favorite Favorites { get; set; }

        /// <summary>
        /// Background image of the current profile.
        /// </summary>
        ImageSource ProfileBackgroundImage { get; }

        /// <summary>
        /// Gets the profiles list.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> [synchronize to UI thread].</param>
        void GetProfilesAsync(Action<GenericAsyncServiceResult<IEnumerable<UserProfile>>> callback,
            bool synchronizeToUiThread = false);

        /// <summary>
        /// Gets the user profile by id.
        /// </summary>
        /// <param name="profileId">The user profile id.</param>
        /// <returns>The user profile.</returns>
        ProfileExtended GetProfileById(int profileId);

        /// <summary>
        /// Gets a user profile by id.
        /// </summary>
        /// <param name="profileId">The user profile id.</param>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> [synchronize to UI thread].</param>
        void GetProfileByIdAsync(int profileId, Action<GenericAsyncServiceResult<ProfileExtended>> callback,
            bool synchronizeToUiThread = false);
       
        /// <summary>
        /// Sets the current user profile.
        /// </summary>
        /// <param name="profile">The user profile.</param>
        /// <param name="isFirstLoad">Is it first profile load sent.</param>
        void SetCurrentProfile(ProfileExtended profile, bool isFirstLoad = false);
       
        /// <summary>
        /// Save the current user profile.
        /// </summary>
        void SaveProfile();

        /// <summary>
        /// Save the current user profile.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> [synchronize to UI thread].</param>
        void SaveProfileAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);


        /// <summary>
        /// Returns the favourites synchronously; the async overloads below add or remove entries.
        /// </summary>
        Favorite GetFavorites();

        void GetFavoritesAsync(Action<GenericAsyncServiceResult<Favorite>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Favourites to add are grouped by object type, each with a list of string ids.
        /// </summary>
        void AddToFavoritesAsync(Dictionary<ObjectType, List<string>> favorites, Action<GenericAsyncServiceResult<Favorite>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Takes the same shape as AddToFavoritesAsync; the callback receives the resulting
        /// Favorite.
        /// </summary>
        void RemoveFromFavoritesAsync(Dictionary<ObjectType, List<string>> favorites, Action<GenericAsyncServiceResult<Favorite>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Checks one object id of the given type against the favourites.
        /// </summary>
        bool IsFavorite(ObjectType type, string id);

        /// <summary>
        /// Read-only screen sensitivity exposed alongside the profile.
        /// </summary>
        int ScreenSensitivity { get; }

        /// <summary>
        /// Raised when the current user profile changes, which SetCurrentProfile can cause.
        /// </summary>
        event Action CurrentUserProfileChangedEvent;
    }
}
