/*
 * Declares the data-access contract for favorites: creating, renaming, duplicating and deleting
 * them, and adding or removing items named by a string ID plus an ObjectType, one at a time or in
 * batches. Changes are reported through the FavoriteChanged event, typed on FavoriteBO.
 */
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALFavorite
    {
        FavoriteBO CreateFavorite(string friendlyName);
        FavoriteBO SetFavorite(int favoriteID, string friendlyName);
        void RemoveFavorite(int id);
        int RemoveFavorites(List<int> favoritesID);
        List<FavoriteBO> GetAllFavorites();
        FavoriteBO GetFavoritesByID(int favoriteID);
        void AddToFavorite(int favoriteID, string itemID, ObjectType itemType);
        void RemoveFromFavorite(int favoriteID, string itemID,ObjectType itemType);
        FavoriteBO DuplicateFavorite(int favoriteID, string name);
        /// <summary>
        /// Batch items are grouped by ObjectType, with each key mapping to the string IDs of that
        /// type.
        /// </summary>
        void AddItemsToFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items);
        void RemoveItemsFromFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items);
        void ClearFavorite(int favoriteID);
        event DataSourceChangedEventHandler<FavoriteBO> FavoriteChanged;
    }
}
