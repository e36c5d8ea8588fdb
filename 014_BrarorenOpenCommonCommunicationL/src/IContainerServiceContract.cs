using System.Collections.Generic;
using System.Net.Sockets;
using System.ServiceModel;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Service to manage containers.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IContainerServiceContract
    {
        /// <summary>
        /// Gets a collection of groups.
        /// </summary>
        /// <returns>Collection of groups.</returns>
        [OperationContract]
        GroupsDataContract GetGroups();

        /// <summary>
        /// Gets group by specified ID.
        /// </summary>
        /// <param name="id">ID of group to retrieve.</param>
        /// <returns>Group.</returns>
        [OperationContract]
        GroupDataContract GetGroupByID(int id);

        /// <summary>
        /// Gets a collection of groups by specified parent ID.
        /// </summary>
        /// <param name="parentID">ID of parent</param>
        /// <returns>Collection of groups.</returns>
        [OperationContract]
        GroupsDataContract GetGroupsByParentID(int parentID);

        /// <summary>
        /// Adds a group.
        /// </summary>
        /// <param name="name">Friendly name of group.</param>
        /// <param name="parentID">Parent ID</param>
        /// <param name="iconID">Icon ID.</param>
        /// <param name="backgroundID">Background ID.</param>
        /// <param name="description">Group description.</param>
        /// <returns>A Group instance.</returns>
        [OperationContract]
        GroupDataContract AddGroup(string name, int parentID, string iconID, string backgroundID, string description);

        /// <summary>
        /// Removes group of specified ID.
        /// </summary>
        /// <param name="id">ID of group to remove.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract RemoveGroup(int id);

        /// <summary>
        /// Removes groups of specified ID.
        /// </summary>
        /// <param name="groupsID">IDs of groups to remove.</param>
        /// <returns>Number of deleted groups.</returns>
        [OperationContract]
        IntegerDataContract RemoveGroups(List<int> groupsID);

        /// <summary>
        /// Sets a group.
        /// </summary>
        /// <param name="group">Group.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract SetGroup(GroupBO group);

        /// <summary>
        /// Gets shortcuts of a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <returns>Collection of shortcuts.</returns>
        [OperationContract]
        ShortcutsDataContract GetGroupShortcuts(int id);

        /// <summary>
        /// Gets all shortcuts.
        /// </summary>
        /// <returns>Collection of shortcuts.</returns>
        [OperationContract]
        ShortcutsDataContract GetShortcuts();

        /// <summary>
        /// Adds a shortcut to a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <param name="shortcutID">Shortcut ID.</param>
        /// <returns>Shortcut instance.</returns>
        [OperationContract]
        ShortcutDataContract AddShortcutToGroup(int id, int shortcutID);

        /// <summary>
        /// Removes a shortcut from a group.
        /// </summary>
        /// <param name="id">Shortcut ID.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract RemoveShortcut(int id);

        /// <summary>
        /// Gets sequences of a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <returns>Collection of sequences.</returns>
        [OperationContract]
        SequencesDataContract GetGroupSequences(int id);

        /// <summary>
        /// Adds a sequence to a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <param name="sequenceID">Sequence ID.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract AddSequenceToGroup(int id, int sequenceID);

        /// <summary>
        /// Removes a sequence of a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <param name="sequenceID">Sequence ID.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract RemoveSequenceOfGroup(int id, int sequenceID);

        /// <summary>
        /// Gets devices of a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <returns>Collection of devices.</returns>
        [OperationContract]
        DevicesDataContract GetGroupDevices(int id);

        /// <summary>
        /// Adds a device to a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <param name="deviceID">Device ID.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract AddDeviceToGroup(int id, int deviceID);

        /// <summary>
        /// Removes a device on a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <param name="deviceID">Device ID.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract RemoveDeviceOfGroup(int id, int deviceID);

        /// <summary>
        /// Gets cameras of a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <returns>Collection of cameras.</returns>
        [OperationContract]
        CamerasDataContract GetGroupCameras(int id);


        /// <summary>
        /// Adds a camera to a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <param name="cameraID">Camera ID.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract AddCameraToGroup(int id, int cameraID);

        /// <summary>
        /// Removes a camera of a group.
        /// </summary>
        /// <param name="id">Group ID.</param>
        /// <param name="cameraID">Camera ID.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract RemoveCameraOfGroup(int id, int cameraID);

        /// <summary>
        /// Adds several items of different kinds to one group in a single call. Items are keyed by
        /// ObjectType, and each key maps to a list of integer IDs. The result is one status for the
        /// whole batch, not one per item.
        /// </summary>
        [OperationContract]
        ErrorDataContract AddItemsToGroup(int groupID, Dictionary<ObjectType, List<int>> items);

        /// <summary>
        /// Removes several items of different kinds from one group in a single call. It uses the
        /// same ObjectType to integer ID list layout as AddItemsToGroup and returns one status for
        /// the whole batch.
        /// </summary>
        [OperationContract]
        ErrorDataContract RemoveItemsOfGroup(int groupID, Dictionary<ObjectType, List<int>> items);

        /// <summary>
        /// Creates a favorite instance
        /// </summary>
        /// <param name="friendlyName">Name of the favorite</param>
        [OperationContract]
        FavoriteDataContract AddFavorite(string friendlyName);

        /// <summary>
        /// Updates a favorite instance
        /// </summary>
        /// <param name="favorite">Favorite to edit</param>
        [OperationContract]
        ErrorDataContract SetFavorite(FavoriteBO favorite);

        /// <summary>
        /// Duplicates a favorite instance
        /// </summary>
        [OperationContract]
        FavoriteDataContract DuplicateFavorite(int favoriteID, string name);

        /// <summary>
        /// Deletes a favorite from its ID
        /// </summary>
        [OperationContract]
        ErrorDataContract RemoveFavorite(int favoriteID);

        /// <summary>
        /// Deletes all the specified favorites
        /// </summary>
        /// <param name="favoritesID">Collection of Favorite ID</param>
        [OperationContract]
        IntegerDataContract RemoveFavorites(List<int> favoritesID);

        /// <summary>
        /// Gets all the favorites instances
        /// </summary>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000)]
        FavoritesDataContract GetFavorites();

        /// <summary>
        /// Gets a favorite from its ID
        /// </summary>
        [OperationContract]
        FavoriteDataContract GetFavorite(int favoriteID);

        /// <summary>
        /// Cleans a favorite from all of its items
        /// </summary>
        [OperationContract]
        ErrorDataContract ClearFavorite(int favoriteID);

        /// <summary>
        /// Adds an item into a favorite
        /// </summary>
        [OperationContract]
        ErrorDataContract AddToFavorite(int favoriteID, string itemID, ObjectType itemType);

        /// <summary>
        /// Removes an item from a favorite
        /// </summary>
        [OperationContract]
        ErrorDataContract RemoveFromFavorite(int favoriteID, string itemID, ObjectType itemType);

        /// <summary>
        /// Adds several items to one favorite in a single call. Unlike group items, favorite item
        /// IDs are strings, matching AddToFavorite. The result is one status for the whole batch.
        /// </summary>
        [OperationContract]
        ErrorDataContract AddItemsToFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items);

        /// <summary>
        /// Removes several items from one favorite in a single call. Items are keyed by ObjectType
        /// with string ID lists, and the call returns one status for the whole batch.
        /// </summary>
        [OperationContract]
        ErrorDataContract RemoveItemsFromFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items);
    }
}
