using System;
using System.Net.NetworkInformation;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Contains the operations of the configuration service.
    /// </summary>
    [ServiceContract]
    public interface IConfigurationServiceContract
    {
        /// <summary>
        /// Sets one property of a given object type.
        /// </summary>
        /// <param name="objectType">Type of the object</param>
        /// <param name="objectProperty">Name of the property</param>
        /// <param name="objectID">Id of the object</param>
        /// <param name="propertyValue">The new value to set for the given property</param>
        [OperationContract]
        ErrorDataContract SetObjectProperty(ObjectType objectType, Property objectProperty, string objectID, string propertyValue);

        /// <summary>
        /// Creates a new container.
        /// </summary>
        /// <param name="containerType">The type of the container to create</param>
        /// <param name="name">The new name of the container to create</param>
        /// <param name="iconID">The new icon of the container to create</param>
        /// <param name="backgroundID">The new background of the container to create</param>
        [OperationContract]
        ErrorDataContract CreateContainer(ContainerType containerType, string name, string iconID, string backgroundID);

        /// <summary>
        /// Deletes an existing container.
        /// </summary>
        /// <param name="containerType">The type of the container to delete</param>
        /// <param name="containerID">The Identifier of the container to delete</param>
        [OperationContract]
        ErrorDataContract RemoveContainer(ContainerType containerType, string containerID);

        /// <summary>
        /// Restarts the Server.
        /// </summary>
        [OperationContract]
        ErrorDataContract RestartServer();

        /// <summary>
        /// Gets the settings of the Server.
        /// </summary>
        [OperationContract]
        [OperationDetails(ProcessingPriority = System.Threading.ThreadPriority.AboveNormal)]
        ServerSettingsDataContract GetServerSettings();

        /// <summary>
        /// Add a device or a scenario to the Favorites container.
        /// </summary>
        /// <param name="favoritesID">The identifier of the new favorite container</param>
        /// <param name="itemID">Id of the item to add</param>
        /// <param name="itemType">Type of the item to add</param>
        [OperationContract]
        ErrorDataContract AddFavoritesItem(string favoritesID, string itemID, ObjectType itemType);

        /// <summary>
        /// Remove a device or a scenario from a specified container.
        /// </summary>
        /// <param name="favoritesID">The identifier of the favorite container</param>
        /// <param name="itemID">Id of the item to remove</param>
        /// <param name="itemType">Type of the item to remove</param>
        [OperationContract]
        ErrorDataContract RemoveFavoritesItems(string favoritesID, string itemID, ObjectType itemType);

        /// <summary>
        /// Connects and Disconnects the Media Coupler.
        /// </summary>
        [OperationContract]
        ErrorDataContract ConnectMediaCoupler(FieldBusType fieldBusName, bool connect);

        /// <summary>
        /// Test to see if the password for a given profile is correct.
        /// </summary>
        /// <param name="password">The user password to check.</param>
        /// <param name="profileID">The ID of the profile</param>
        /// <returns>The validity of the password for the given profile.</returns>
        [OperationContract]
        CodeValidationDataContract IsCodeValid(string password, int profileID);

        /// <summary>
        /// Set a profile
        /// </summary>
        /// <param name="profile">The profile to set</param>
        /// <returns>The Error of Managed Exception</returns>
        [OperationContract]
        ErrorDataContract SetProfile(ProfileDataContract profile);

        /// <summary>
        /// Create a profile
        /// </summary>
        /// <param name="name">The new profile's name</param>
        [OperationContract]
        ErrorDataContract CreateProfile(string name);

    }
}
