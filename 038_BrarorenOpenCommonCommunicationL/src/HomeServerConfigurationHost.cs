/*
 * Exposes favorite and group configuration operations through a socket host by forwarding each
 * call to the device engine's HomeServer. Every public method casts m_DeviceEngine.HomeServer to
 * IContainerConfigurationService, makes one call, and wraps what comes back in a data contract
 * that carries an ErrorDataContract. Exceptions are never rethrown. Each one is turned into an
 * error contract by ExceptionConverter and then logged, so callers always receive a contract
 * object. The group methods check their arguments first. When a check fails, they return the
 * freshly constructed contract without touching the engine. The favorite methods forward their
 * arguments unchecked, leaving any validation to the engine.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost,
                                               IContainerServiceContractV3,
                                               IContainerServiceContractV2,
                                               IContainerServiceContract,
                                               IETSInstallationServiceContract,
                                               IMeasuringServiceContractV3,
                                               IMeasuringServiceContractV2,
                                               IMeasuringServiceContract,
                                               IEasyServiceContract,
                                               IDatabaseServiceContractV2,
                                               IDatabaseServiceContract,
                                               IDisposable,
                                               IHouseStatusServiceContract,
                                               IKnxDevicesServiceContract,
                                               INotificationServiceContract,
                                               IProfileServiceContractV9,
                                               IProfileServiceContractV8,
                                               IProfileServiceContractV7,
                                               IProfileServiceContractV6,
                                               IProfileServiceContractV5,
                                               IProfileServiceContractV4,
                                               IProfileServiceContractV3,
                                               IProfileServiceContractV2,
                                               IProfileServiceContract,
                                               IResourceServiceContract,
                                               ISequenceServiceContract,
                                               ISettingsServiceContractV5,
                                               ISettingsServiceContractV4,
                                               ISettingsServiceContractV3,
                                               ISettingsServiceContractV2,
                                               ISettingsServiceContract,
                                               ISystemServiceContractV3,
                                               IExtendedSystemServiceContract,
                                               ISystemServiceContract,
                                               IVideoCamerasServiceContractV4,
                                               IVideoCamerasServiceContractV3,
                                               IVideoCamerasServiceContractV2,
                                               IVideoCamerasServiceContract
    {
        #region default device engine (use this one, when no deviceengine container is used, all configurations returned will the default)
        // Every method reads HomeServer from this field inside its try block. A null field, or a
        // HomeServer that does not implement IContainerConfigurationService, raises a
        // NullReferenceException or InvalidCastException there, which is caught and returned as an
        // error contract rather than thrown to the client.
        private DeviceEngine m_DeviceEngine;
        #endregion

        // Creates a favorite under the given friendly name and returns the engine's new Favorite
        // together with an OK error, or an error contract with Favorite left unset.
        public FavoriteDataContract AddFavorite(string friendlyName)
        {
            FavoriteDataContract result = new FavoriteDataContract();

            // This instance is replaced by the engine's return value, and if the call throws it is
            // never read.
            FavoriteData favData = new FavoriteData();

            try
            {
                favData = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).AddFavorite(friendlyName);
                // If the engine returns null, reading Favorite throws here and the catch reports
                // it, so a null result never comes back marked OK.
                result.Favorite = favData.Favorite;
                // OK is assigned only after the copy succeeds, so any failure earlier in the block
                // leaves the converted exception as the only error.
                result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                // The conversion happens before logging, so the client's error reflects the
                // exception even if the logger itself has trouble.
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager AddFavorite", ex);
            }

            return result;
        }

        // The business object is handed to the engine as received. Null or partial favorites are
        // accepted or rejected by the engine, not here.
        public ErrorDataContract SetFavorite(FavoriteBO favorite)
        {
            ErrorDataContract result = new ErrorDataContract();

            try
            {
                ((IContainerConfigurationService)m_DeviceEngine.HomeServer).SetFavorite(favorite);
                // Because the return type is the error contract itself, success replaces the whole
                // object instead of setting a field on it.
                result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager SetFavorite", ex);
            }

            return result;
        }

        // Deletes a single favorite by id and reports only success or the converted exception.
        public ErrorDataContract RemoveFavorite(int favoriteID)
        {
            ErrorDataContract result = new ErrorDataContract();

            try
            {
                ((IContainerConfigurationService)m_DeviceEngine.HomeServer).RemoveFavorite(favoriteID);
                result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager RemoveFavorite", ex);
            }

            return result;
        }

        // Forwards the whole id list in one engine call and passes the engine's integer result
        // back unchanged. An empty or null list is forwarded as is, with no check here.
        public IntegerDataContract RemoveFavorites(List<int> favoritesID)
        {
            IntegerDataContract result = new IntegerDataContract();

            try
            {
                // The integer is stored before OK is set. On failure it keeps the contract's
                // default value while Error describes the exception.
                result.integer = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).RemoveFavorites(favoritesID);
                result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager RemoveFavorites", ex);
            }

            return result;
        }

        // Asks the engine to copy an existing favorite under a new name and returns the copy. The
        // copy's content and id come entirely from the engine's DuplicateFavorite.
        public FavoriteDataContract DuplicateFavorite(int favoriteID, string name)
        {
            FavoriteDataContract result = new FavoriteDataContract();

            FavoriteData favData = new FavoriteData();

            try
            {
                favData = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).DuplicateFavorite(favoriteID, name);
                result.Favorite = favData.Favorite;
                result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("DuplicateFavorite GetFavorites", ex);
            }

            return result;
        }

        // Returns every configured favorite through the engine's GetConfigFavorites. Unlike
        // GetGroups, a null Favorites list is passed through as null with an OK error rather than
        // being replaced by an empty list.
        public FavoritesDataContract GetFavorites()
        {
            FavoritesDataContract result = new FavoritesDataContract();

            FavoritesData favData = new FavoritesData();

            try
            {
                favData = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).GetConfigFavorites();
                // A null FavoritesData from the engine throws on this access and is reported as an
                // error instead of OK.
                result.Favorites = favData.Favorites;
                result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager GetFavorites", ex);
            }

            return result;
        }

        // Looks up one favorite by id. The id goes to the engine without a range check, unlike
        // GetGroupByID, which rejects ids below 1.
        public FavoriteDataContract GetFavorite(int favoriteID)
        {
            FavoriteDataContract result = new FavoriteDataContract();

            FavoriteData favData = new FavoriteData();

            try
            {
                favData = ((IContainerConfigurationService) m_DeviceEngine.HomeServer).GetFavorite(favoriteID);
                result.Favorite = favData.Favorite;
                result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager GetFavorite", ex);
            }

            return result;
        }

        // Forwards the id to the engine's ClearFavorite, which is a separate operation from
        // RemoveFavorite. What it changes on the favorite is decided by the engine.
        public ErrorDataContract ClearFavorite(int favoriteID)
        {
            ErrorDataContract result = new ErrorDataContract();

            try
            {
                ((IContainerConfigurationService)m_DeviceEngine.HomeServer).ClearFavorite(favoriteID);
                result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager ClearFavorite", ex);
            }

            return result;
        }

        // Adds one item, identified by its string id plus its ObjectType, to the favorite. The
        // pair is passed through unchanged, so the same string id under two types counts as two
        // separate items for the engine.
        public ErrorDataContract AddToFavorite(int favoriteID, string itemID, ObjectType itemType)
        {
            ErrorDataContract result = new ErrorDataContract();

            try
            {
                ((IContainerConfigurationService)m_DeviceEngine.HomeServer).AddToFavorite(favoriteID, itemID, itemType);
                result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager ClearFavorite", ex);
            }
            return result;
        }

        // Mirrors AddToFavorite for removal, taking the same favorite id, item id and ObjectType
        // triple.
        public ErrorDataContract RemoveFromFavorite(int favoriteID, string itemID, ObjectType itemType)
        {
            ErrorDataContract result = new ErrorDataContract();

            try
            {
                ((IContainerConfigurationService)m_DeviceEngine.HomeServer).RemoveFromFavorite(favoriteID, itemID, itemType);
                result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager ClearFavorite", ex);
            }
            return result;
        }

        // Batch form of AddToFavorite. The dictionary groups item ids by ObjectType and is
        // forwarded as one call, so the engine alone decides whether a partial failure rolls back
        // the items already added.
        public ErrorDataContract AddItemsToFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items)
        {
            ErrorDataContract result = new ErrorDataContract();

            try
            {
                ((IContainerConfigurationService)m_DeviceEngine.HomeServer).AddItemsToFavorite(favoriteID, items);
                result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager AddItemsToFavorite", ex);
            }
            return result;
        }

        // Batch removal with the same dictionary shape as AddItemsToFavorite, forwarded in a
        // single engine call.
        public ErrorDataContract RemoveItemsFromFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items)
        {
            ErrorDataContract result = new ErrorDataContract();

            try
            {
                ((IContainerConfigurationService)m_DeviceEngine.HomeServer).RemoveItemsFromFavorite(favoriteID, items);
                result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager RemoveItemsFromFavorite", ex);
            }
            return result;
        }

        // Returns all groups and never hands back a null Groups list when the engine call
        // succeeds. Either the engine's list or an empty one is returned with OK.
        public GroupsDataContract GetGroups()
        {
            GroupsDataContract result = new GroupsDataContract();

            try
            {
                GroupsData retVal = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).GetGroups();
                // Both the wrapper and its list are tested, so a GroupsData whose Groups is null
                // is treated as "no groups" and not as a failure.
                if (retVal != null && retVal.Groups != null)
                {
                    result.Groups = retVal.Groups;
                    result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
                else
                {
                    // An engine result of null, or of a GroupsData with null Groups, therefore
                    // reaches the client as an empty list with OK. Clients can enumerate it
                    // without a null check.
                    result.Groups = new List<GroupBO>();
                    result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");;
                }
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ContainerManager GetGroups", ex);
            }

            return result;
        }

        // Ids of 0 or below skip the engine entirely and return the contract exactly as
        // constructed. For example, id 0 yields a GroupDataContract whose Group and Error are
        // whatever its constructor leaves.
        public GroupDataContract GetGroupByID(int id)
        {
            GroupDataContract result = new GroupDataContract();

            if (id > 0)
            {
                try
                {
                    GroupData retVal = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).GetGroupByID(id);
                    // When the engine returns null or a null Group, neither field is assigned, so
                    // the client gets the same default contract as for an invalid id.
                    if (retVal != null && retVal.Group != null)
                    {
                        result.Group = retVal.Group;
                        result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                    }
                }
                catch (Exception ex)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("ContainerManager GetGroupByID", ex);
                }
            }
            return result;
        }

        // This check accepts 0, whereas GetGroupByID rejects it. For example, parentID 0 is
        // forwarded to the engine, while parentID -1 returns the default contract without a call.
        public GroupsDataContract GetGroupsByParentID(int parentID)
        {
            GroupsDataContract result = new GroupsDataContract();

            if (parentID >= 0)
            {
                try
                {
                    GroupsData retVal = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).GetGroupsByParentID(parentID);
                    // Like GetGroups, a null result from the engine becomes an empty list with OK,
                    // but only for ids that passed the range check.
                    if (retVal != null && retVal.Groups != null)
                    {
                        result.Groups = retVal.Groups;
                        result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                    }
                    else
                    {
                        result.Groups = new List<GroupBO>();
                        result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK"); ;
                    }
                }
                catch (Exception ex)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("ContainerManager GetGroupsByParentID", ex);
                }
            }
            return result;
        }

        // Creates a group under parentID and returns the created group as the engine reports it.
        public GroupDataContract AddGroup(string name, int parentID, string iconID, string backgroundID, string description)
        {
            GroupDataContract result = new GroupDataContract();

            // The name must be non-empty, iconID must be non-null (an empty string still passes),
            // and parentID must be 0 or more. backgroundID and description are not checked. For
            // example, name "" or iconID null returns the default contract with no engine call.
            if (parentID >= 0 && iconID != null && !string.IsNullOrEmpty(name))
            {
                try
                {
                    // The Group is read straight off the engine's return value, so a null return
                    // throws here and is reported through the catch rather than as OK.
                    result.Group = ((IContainerConfigurationService)m_DeviceEngine.HomeServer).AddGroup(name, parentID, iconID, backgroundID, description).Group;
                    result.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
                catch (Exception ex)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("ContainerManager GetGroupsByParentID", ex);
                }
            }
            return result;
        }

        // Deletes a group by id, returning the default ErrorDataContract with no engine call when
        // the guard rejects the id.
        public ErrorDataContract RemoveGroup(int id)
        {
            ErrorDataContract result = new ErrorDataContract();

            //ID .1 must be kept as the HOME GROUP
            if (id > 1)
            {
                try
                {
                    ((IContainerConfigurationService)m_DeviceEngine.HomeServer).RemoveGroup(id);
                    // OK here means only that the engine call did not throw. Whether child groups
                    // or references were affected depends on the engine's RemoveGroup.
                    result = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
                catch (Exception ex)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("ContainerManager RemoveGroup", ex);
                }
            }
            return result;
        }

        #region #IDisposable

        // Declared protected so subclasses can see it, and it starts as false, the default for a
        // bool field.
        protected bool disposed;

        #endregion #IDisposable
    }
}
