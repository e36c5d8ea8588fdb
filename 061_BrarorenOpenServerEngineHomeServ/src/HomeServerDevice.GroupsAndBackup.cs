/*
 * Forwards the home server's favorite, group, shortcut, sequence, device and camera operations to
 * DALAccessor.Instance.DataLayer, and runs database backups either to the portal or to a server
 * folder. Every data-layer call sits in a try block that logs the exception with a fixed label and
 * then throws it again, so callers still see each failure. Most group methods check their ids
 * first and, when a check fails, return an empty result object or do nothing, without raising an
 * error. Reading shortcuts also writes: a shortcut whose target group no longer exists is deleted
 * from the store. Backup runs inside a lock on m_backupLock, so only one backup runs at a time,
 * and it rotates automatic archives so the folder stays under MAX_ARCHIVES_IN_BUFFER.
 */
using System;
using System.Collections.Generic;

using Braroren.Framework.System;
using System.IO;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using log4net;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using GenericSerialization = Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;
using System.Threading;
using System.Net.NetworkInformation;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using System.IO.Compression;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Framework.NetUtils.Ephemeride;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {
        #region GRID HOME SPECIFIC

        #region FAVORITE

        

        /// <summary>
        /// Removes the favorites with the given id's.
        /// </summary>
        /// <param name="favoritesID">The favorites ID.</param>
        /// <returns>The number of deleted favorites.</returns>
        public int RemoveFavorites(List<int> favoritesID)
        {
            // Stays 0 only if the data layer itself returns 0; on failure the method throws
            // instead of returning.
            int result = 0;
            try
            {
                // The list goes to the data layer as it is, with no null or empty check, and the
                // count that comes back is returned unchanged.
                result =DALAccessor.Instance.DataLayer.RemoveFavorites(favoritesID);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice RemoveFavorite",ex);
                throw ex;
            }

            return result;
        }


        /// <summary>
        /// Removes the item from the favorite (identified by a type and an id).
        /// </summary>
        /// <param name="favoriteID">The favorite ID.</param>
        /// <param name="itemID">The item ID.</param>
        /// <param name="itemType">Type of the item.</param>
        public void RemoveFromFavorite(int favoriteID, string itemID, ObjectType itemType)
        {
            try
            {
                // The favorite id, item id and item type pass through unchecked, so any range
                // rules are left to the data layer.
                DALAccessor.Instance.DataLayer
                    .RemoveFromFavorite(favoriteID, itemID, itemType);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice RemoveFromFavorite", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets the favorite.
        /// </summary>
        /// <param name="favorite">The favorite.</param>
        public void SetFavorite(FavoriteBO favorite)
        {
            try
            {
                // Only the favorite's ID and Name are stored; its other properties are ignored
                // here. A null favorite throws a NullReferenceException inside the try, which is
                // logged and thrown again.
                DALAccessor.Instance.DataLayer
                    .SetFavorite(favorite.ID, favorite.Name);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice SetFavorite", ex);
                throw ex;
            }
        }

        #endregion

        #region GROUP

        /// <summary>
        /// <see cref="IContainerConfigurationService"/>
        /// </summary>
        /// <returns></returns>
        public GroupsData GetGroups()
        {
            // Groups is set only if the data layer call succeeds; if it fails, the exception is
            // thrown again instead of returning a half-filled object.
            GroupsData result = new GroupsData();
            try
            {
                //Add groups
                result.Groups = DALAccessor.Instance.DataLayer.GetGroups();

            }
            catch (Exception ex)
            {
                loggerContainer.Error("ContainerManager GetGroups", ex);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Gets one group identified by its id.
        /// </summary>
        /// <param name="id">The id of the group.</param>
        /// <returns>An instance of <see cref="GroupData"/>containing the group's data.</returns>
        public GroupData GetGroupByID(int id)
        {
            GroupData result = new GroupData();
            // An id of 0 or less skips the lookup and returns a GroupData whose Group was never
            // assigned.
            if (id > 0)
            {
                try
                {
                    result.Group = DALAccessor.Instance.DataLayer.GetGroupByID(id);
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager GetGroupByID", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// <see cref="IContainerConfigurationService"/>
        /// </summary>
        /// <returns></returns>
        public GroupsData GetGroupsByParentID(int parentID)
        {
            GroupsData result = new GroupsData();
            // Unlike the id checks elsewhere, 0 is accepted as a parent id; only negative values
            // return an empty GroupsData.
            if (parentID > -1)
            {
                try
                {
                    //Add groups
                    result.Groups = DALAccessor.Instance.DataLayer
                        .GetGroupsByParentID(parentID);

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager GetGroupsByParentID", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the group.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="parentID">The parent ID.</param>
        /// <param name="iconID">The icon ID.</param>
        /// <param name="backgroundID"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public GroupData AddGroup(string name, int parentID, string iconID, string backgroundID,
                                  string description)
        {
            GroupData result = new GroupData();
            // All three checks must pass: a non-negative parent, a non-null icon id (an empty
            // string is allowed), and a non-empty name. backgroundID and description are not
            // checked. If any check fails, the returned GroupData has no Group.
            if (parentID > -1 && iconID != null && !string.IsNullOrEmpty(name))
            {
                try
                {
                    //Add group
                    result.Group =
                        DALAccessor.Instance.DataLayer.AddGroup(name, parentID, iconID, backgroundID, description);

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager AddGroup", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the group.
        /// </summary>
        /// <param name="id">The id.</param>
        public void RemoveGroup(int id)
        {
            // Ids 0 and 1 are both ignored without any error, while the other group methods only
            // reject ids of 0 or less, so group 1 can never be removed through this method.
            if (id > 1)
            {
                try
                {
                    //Remove group
                    DALAccessor.Instance.DataLayer
                        .RemoveGroup(id);

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager RemoveGroup", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Removes the groups with the given id's.
        /// </summary>
        /// <param name="groupsID">The groups ID.</param>
        /// <returns>The number of deleted groups.</returns>
        public int RemoveGroups(List<int> groupsID)
        {
            int result = 0;
            try
            {
                // The list is handed on without checks, and the method returns the data layer's
                // count of removed groups.
                result =
                    DALAccessor.Instance.DataLayer
                        .RemoveGroups(groupsID);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("IContainerConfigurationService.RemoveGroups()", ex);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Sets the informations of a group.
        /// </summary>
        /// <param name="group">The <see cref="GroupBO"/> that contains the new group's informations.</param>
        public void SetGroup(GroupBO group)
        {
            // A null group is ignored without an error, so callers get no signal that nothing was
            // saved.
            if(group != null)
            {
                try
                {
                    DALAccessor.Instance.DataLayer.SetGroup(group);

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager SetGroup", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Gets the shortcuts of a group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public ShortcutsData GetGroupShortcuts(int id)
        {

            // The list is created before the id check, so an invalid id still gives callers an
            // empty, non-null Shortcuts list.
            ShortcutsData result = new ShortcutsData();
            result.Shortcuts = new List<ShortcutData>();
            if (id > 0)
            {
                try
                {
                    //Add shortcuts
                    List<ShortcutBO> shortcuts =
                        DALAccessor.Instance.DataLayer
                            .GetGroupShortcuts(id);

                    // Each stored shortcut points to a target group through GroupShortcutID, and
                    // that group is loaded again for every shortcut, so this costs one extra
                    // lookup per shortcut.
                    foreach (ShortcutBO shortcut in shortcuts)
                    {
                        ShortcutData toAdd = new ShortcutData();
                        GroupBO groupTmp =
                            DALAccessor.Instance.DataLayer
                                .GetGroupByID(shortcut.GroupShortcutID);

                        // If the target group is gone, the shortcut is deleted from the store and
                        // left out of the result, so a read can shrink the shortcut table.
                        if (groupTmp == null)
                        {
                            DALAccessor.Instance.DataLayer
                                .RemoveShortcut(shortcut.ID);
                        }
                        else
                        {
                            // Name, description and icon come from the target group, not from the
                            // shortcut, so renaming a group changes every shortcut that points to
                            // it.
                            toAdd.Description = groupTmp.Description;
                            toAdd.IconID = groupTmp.Icon;
                            toAdd.ID = shortcut.ID;
                            toAdd.Name = groupTmp.Name;
                            // ParentID is the group that holds the shortcut, while GroupShortcutID
                            // is the group it opens. For example, a shortcut stored in group 4
                            // that points to group 9 gives ParentID 4 and GroupShortcutID 9.
                            toAdd.ParentID = shortcut.GroupID;
                            toAdd.GroupShortcutID = shortcut.GroupShortcutID;

                            result.Shortcuts.Add(toAdd);
                        }
                        
                    }

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager GetGroupShortcuts", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the shortcuts.
        /// </summary>
        /// <returns></returns>
        public ShortcutsData GetShortcuts()
        {
            // Works like GetGroupShortcuts, but over every stored shortcut instead of those in one
            // group, and without an id check.
            ShortcutsData result = new ShortcutsData
                                       {Shortcuts = new List<ShortcutData>()};

            try
            {
                //Add shortcuts
                List<ShortcutBO> shortcuts =
                    DALAccessor.Instance.DataLayer
                        .GetShortcuts();

                foreach (ShortcutBO shortcut in shortcuts)
                {
                    ShortcutData toAdd = new ShortcutData();
                    GroupBO groupTmp =
                        DALAccessor.Instance.DataLayer
                            .GetGroupByID(shortcut.GroupShortcutID);

                    // Dangling shortcuts are deleted here too, so calling this method also cleans
                    // up shortcuts left by removed groups.
                    if(groupTmp == null)
                    {
                        DALAccessor.Instance.DataLayer
                                .RemoveShortcut(shortcut.ID);
                    }
                    else
                    {
                        toAdd.Description = groupTmp.Description;
                        toAdd.IconID = groupTmp.Icon;
                        toAdd.ID = shortcut.ID;
                        toAdd.Name = groupTmp.Name;
                        toAdd.ParentID = shortcut.GroupID;
                        toAdd.GroupShortcutID = shortcut.GroupShortcutID;
                        result.Shortcuts.Add(toAdd);
                    }
                }

            }
            catch (Exception ex)
            {
                loggerContainer.Error("ContainerManager GetShortcuts", ex);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Adds the shortcut to group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="shortcutID">The shortcut ID.</param>
        /// <returns></returns>
        public ShortcutData AddShortcutToGroup(int id, int shortcutID)
        {
            // If a check fails, or the target group turns out to be missing, this default object
            // is returned with ID left at 0, which callers can use to tell that nothing was added.
            ShortcutData result = new ShortcutData();
            // Both the containing group id and the target group id must be positive; otherwise
            // nothing is created.
            if (id > 0 && shortcutID > 0)
            {
                try
                {
                    //Add shortcuts
                    ShortcutBO shortcut =
                        DALAccessor.Instance.DataLayer
                            .AddShortcutToGroup(id, shortcutID);


                   GroupBO groupTmp =
                   DALAccessor.Instance.DataLayer
                       .GetGroupByID(shortcut.GroupShortcutID);

                    // The shortcut has already been created by this point; if its target group
                    // does not exist, the new row is deleted again, so the call leaves no dangling
                    // shortcut behind.
                    if (groupTmp == null)
                    {
                        DALAccessor.Instance.DataLayer
                            .RemoveShortcut(shortcut.ID);
                    }
                    else
                    {
                        result.Description = groupTmp.Description;
                        result.IconID = groupTmp.Icon;
                        result.ID = shortcut.ID;
                        result.Name = groupTmp.Name;
                        result.ParentID = shortcut.GroupID;
                        result.GroupShortcutID = shortcut.GroupShortcutID;
                    }


                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager AddShortcutToGroup", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the shortcut.
        /// </summary>
        /// <param name="id">The id.</param>
        public void RemoveShortcut(int id)
        {
            // Ids of 0 or less are ignored without any error.
            if (id > 0)
            {
                try
                {
                    //Remove shortcut
                    DALAccessor.Instance.DataLayer
                        .RemoveShortcut(id);
              
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager RemoveShortcut", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Gets the sequences of group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public SequencesData GetGroupSequences(int id)
        {
            // An id of 0 or less returns a SequencesData whose Sequences was never assigned, not
            // an empty list, unlike the shortcut methods.
            SequencesData result = new SequencesData();
            if (id > 0)
            {
                try
                {
                    result.Sequences =
                        DALAccessor.Instance.DataLayer.GetGroupSequences(id);

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager GetGroupSequences", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the sequence to group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="sequenceID">The sequence ID.</param>
        public void AddSequenceToGroup(int id, int sequenceID)
        {
            // Both ids must be positive; otherwise the link is not written and no error is raised.
            // The same rule holds for the remove method below.
            if (id > 0 && sequenceID > 0)
            {
                try
                {
                    DALAccessor.Instance.DataLayer
                        .AddSequenceToGroup(id, sequenceID);
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager AddSequenceToGroup", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Removes the sequence of group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="sequenceID">The sequence ID.</param>
        public void RemoveSequenceOfGroup(int id, int sequenceID)
        {
            if (id > 0 && sequenceID > 0)
            {
                try
                {
                    DALAccessor.Instance.DataLayer
                        .RemoveSequenceOfGroup(id, sequenceID);
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager RemoveSequenceOfGroup", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Gets the devices of group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public DevicesData GetGroupDevices(int id)
        {
            // An id of 0 or less returns a DevicesData whose ListOfDevices was never assigned.
            DevicesData result = new DevicesData();
            if (id > 0)
            {
                try
                {
                    result.ListOfDevices =
                        DALAccessor.Instance.DataLayer.GetGroupDevices(id);

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager GetGroupDevices", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the device to group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="deviceID">The device ID.</param>
        public void AddDeviceToGroup(int id, int deviceID)
        {
            // The device methods follow the same rule as the sequence methods: both ids must be
            // positive, or the call does nothing.
            if (id > 0 && deviceID > 0)
            {
                try
                {
                    DALAccessor.Instance.DataLayer
                        .AddDeviceToGroup(id, deviceID);
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager AddDeviceToGroup", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Removes the device of group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="deviceID">The device ID.</param>
        public void RemoveDeviceOfGroup(int id, int deviceID)
        {
            if (id > 0 && deviceID > 0)
            {
                try
                {
                    DALAccessor.Instance.DataLayer
                        .RemoveDeviceOfGroup(id, deviceID);
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager RemoveDeviceOfGroup", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Gets the cameras of group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public CamerasData GetGroupCameras(int id)
        {
            // An id of 0 or less returns a CamerasData whose ListOfCameras was never assigned.
            CamerasData result = new CamerasData();
            if (id > 0)
            {
                try
                {
                    result.ListOfCameras =
                        DALAccessor.Instance.DataLayer.GetGroupCameras(id);

                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager GetGroupCameras", ex);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the camera to group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="cameraID">The camera ID.</param>
        public void AddCameraToGroup(int id, int cameraID)
        {
            // Both the group id and the camera id must be positive, both here and in
            // RemoveCameraOfGroup.
            if (id > 0 && cameraID > 0)
            {
                try
                {
                    DALAccessor.Instance.DataLayer
                        .AddCameraToGroup(id, cameraID);
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager AddCameraToGroup", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Removes the camera of group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="cameraID">The camera ID.</param>
        public void RemoveCameraOfGroup(int id, int cameraID)
        {
            if (id > 0 && cameraID > 0)
            {
                try
                {
                    DALAccessor.Instance.DataLayer
                        .RemoveCameraOfGroup(id, cameraID);
                }
                catch (Exception ex)
                {
                    loggerContainer.Error("ContainerManager RemoveCameraOfGroup", ex);
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Adds the items to the favorite (identified by his id).
        /// </summary>
        /// <param name="favoriteID">The favorite ID.</param>
        /// <param name="items">The items.</param>
        public void AddItemsToFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items)
        {
            try
            {
                // Favorite items are given as string ids grouped by ObjectType, and the whole
                // dictionary is passed on in one call.
                DALAccessor.Instance.DataLayer
                    .AddItemsToFavorite(favoriteID, items);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("ContainerManager AddItemsToFavorite", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes the items from a favorite (identified by his id).
        /// </summary>
        /// <param name="favoriteID">The favorite ID.</param>
        /// <param name="items">The items.</param>
        public void RemoveItemsFromFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items)
        {
            try
            {
                DALAccessor.Instance.DataLayer
                    .RemoveItemsFromFavorite(favoriteID, items);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("ContainerManager RemoveItemsFromFavorite", ex);
                throw ex;
            }
        }

	    /// <summary>
	    /// Adds the items to the group (identified by his id).
	    /// </summary>
	    /// <param name="groupID">The group id.</param>
	    /// <param name="items">The items.</param>
	    public void AddItemsToGroup(int groupID, Dictionary<ObjectType, List<int>> items)
        {
            try
            {
                // Group items use int ids grouped by ObjectType, unlike the string ids used for
                // favorites; the favorite id and group id are not checked in any of these four
                // methods.
                DALAccessor.Instance.DataLayer.AddItemsToGroup(groupID, items);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("ContainerManager AddItemsToGroup", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes the items from a group (identified by his id).
        /// </summary>
        /// <param name="groupID">The group id.</param>
        /// <param name="items">The items.</param>
        public void RemoveItemsOfGroup(int groupID, Dictionary<ObjectType, List<int>> items)
        {
            try
            {
                DALAccessor.Instance.DataLayer.RemoveItemsOfGroup(groupID, items);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("ContainerManager RemoveItemsOfGroup", ex);
                throw ex;
            }
        }
        #endregion

        #region BACKUP-RESTORE

        /// <summary>
        /// <see cref="IDatabaseConfigurationService"/>
        /// </summary>
        public BackupStatusData Backup(DatabaseArchiveData backupInfo, bool waitForRestoreOperationToComplete)
        {
            // The start and end log entries sit outside the lock, but the end entry is skipped
            // whenever the method returns early from the server branch.
            systemLogger.Info("database backup start");

            // Holding m_backupLock for the whole backup, including the wait of up to 120000 ms for
            // the portal thread, makes any second caller wait until the first one finishes.
            lock (m_backupLock)
            {
                // The delegate is captured in a local so the portal work can run on its own thread
                // while this thread waits for it with a timeout.
                ThreadStart onBackupToPortal = null; 

                BackupStatusData result = new BackupStatusData();
                // The status starts as Success, and each step only ever changes it to an error, so
                // a location that is neither Portal nor Server returns Success without doing
                // anything.
                result.Status = BackupState.Success;

                // The portal branch builds the archive in memory and uploads it. If
                // PortalManagerEngine is null, nothing is sent and the status stays Success.
                if (backupInfo.Location == StoragePlace.Portal)
                {
                    if (onBackupToPortal ==null)
                    {
                        onBackupToPortal = delegate()
                        {
                            try
                            {
                                if (m_Core.PortalManagerEngine != null)
                                {
                                    // m_maxChunkSize is only the stream's starting capacity; the
                                    // MemoryStream grows if the archive is larger.
                                    using (MemoryStream buffer = new MemoryStream(m_maxChunkSize))
                                    {
                                        //SaveArchive method is implemented in the partial part
                                        SaveArchive(backupInfo, true/*automatic backup*/, false, buffer);

                                        // The closure writes into the same result object that the
                                        // waiting thread returns, so the portal's answer becomes
                                        // the method's status.
                                        result.Status =
                                            m_Core.PortalManagerEngine.BackupToPortal(backupInfo.Label, backupInfo.Comment, false, buffer);
                                    }   
                                }
                            }
                            catch (ThreadAbortException)
                            {
                                //do nothing because it should not happen
                            }
                            catch (Exception e)
                            {
                                loggerDatabase.Error("Error while operating portal backup.", e);
                                // IOException is reported as IOError, and every other exception as
                                // Error, with the exception kept in SystemError. The server branch
                                // below uses the same mapping.
                                result.Status = e is IOException ? BackupState.IOError : BackupState.Error;
                                result.SystemError = e;
                            }
                        };
                    }

                    // This is a background thread, so it does not keep the process alive if the
                    // server shuts down during the upload.
                    Thread serverBackupThread = new Thread(onBackupToPortal);
                    serverBackupThread.Name = "Portal backup action";
                    serverBackupThread.IsBackground = true;

                    serverBackupThread.Start();

                    // Join waits up to 120000 ms, which is two minutes; if the thread is still
                    // running after that, it is aborted and the status becomes
                    // PortalDoesntRespond.
                    if (!serverBackupThread.Join(120000))
                    {
                        serverBackupThread.Abort();
                        loggerDatabase.Error("Portal does not respond or network is too slow during a backup operation.");

                        result.Status = BackupState.PortalDoesntRespond;
                    }
                }
                else if (backupInfo.Location == StoragePlace.Server)
                {
                    string databaseArchiveExtension = DALAccessor.Instance.DataLayer.DatabaseExtension;

                    // Automatic and manual archives go to different folders, so rotation below
                    // only counts and deletes automatic archives.
                    string directoryPath = backupInfo.Automatic
                        ? DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup
                        : DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup;

                    // CreateDirectory does nothing if the folder already exists, so the GetFiles
                    // call that follows always has a folder to list.
                    Directory.CreateDirectory(directoryPath);

                    //retrieve existing archives
                    List<string> archives = new List<string>(Directory.GetFiles(directoryPath));

                    //this is for automatic backup
                    if (backupInfo.Automatic)
                    {
                        //if the file buffer is full for automatic backup, delete older and save the new one
                        while (archives.Count >= MAX_ARCHIVES_IN_BUFFER)
                        {
                            // The rotation loop repeats until the folder holds fewer than
                            // MAX_ARCHIVES_IN_BUFFER files, deleting the oldest one on each pass,
                            // so a folder several files over the limit is trimmed in a single
                            // call.
                            ThreadStart onWaitForResponse = null;

                            // Starts with the first file as the oldest candidate. Only a strictly
                            // earlier date replaces it, so with dates on day 5, day 2 and day 2,
                            // index 1 wins and the later tie is kept.
                            int olderFileIndex = 0;

                            DatabaseArchiveData data;

                            // Each archive is opened without sharing so its header can be read.
                            // Any failure while opening or reading here is outside a try block and
                            // leaves Backup with an exception.
                            using (FileStream file = new FileStream(archives[0], FileMode.Open, FileAccess.Read, FileShare.None))
                            {
                                data = GetArchiveMetadata(file, archives[0], true, false);
                            }

                            // Age is taken from LastServerChangeDate in the archive's own
                            // metadata, not from file system timestamps.
                            DateTime olderFileDate = data.LastServerChangeDate;

                            //get older file
                            for (int i = 1; i < archives.Count; ++i)
                            {
                                DateTime fileDate;

                                using (FileStream file = new FileStream(archives[i], FileMode.Open, FileAccess.Read, FileShare.None))
                                {
                                    data = GetArchiveMetadata(file, archives[i], true, false);
                                }

                                fileDate = data.LastServerChangeDate;

                                if (fileDate < olderFileDate)
                                {
                                    olderFileDate = fileDate;
                                    olderFileIndex = i;
                                }
                            }

                            //if a restore operation is active, deletion of older file is handle in a spawning thread
                            if (waitForRestoreOperationToComplete)
                            {
                                // The path is copied into a local so the deferred thread deletes
                                // the file chosen on this pass, even after the loop moves on.
                                string olderFilePath = archives[olderFileIndex];

                                if (onWaitForResponse == null)
                                {
                                    // While a restore is running, this file may still be needed,
                                    // so deletion waits on m_restoreOperationCompleted instead of
                                    // happening now.
                                    onWaitForResponse = delegate()
                                    {
                                        // If the restore does not signal within 120000 ms, the
                                        // delete is skipped entirely and the old archive stays on
                                        // disk.
                                        if (m_restoreOperationCompleted.WaitOne(120000, false))
                                        {
                                            try
                                            {
                                                File.Delete(olderFilePath);
                                            }
                                            catch (Exception e)
                                            {
                                                loggerDatabase.Error(
                                                    "Unable to delete older server automatic archive (buffer is full) after a restore operation.",
                                                    e);
                                            }
                                        }
                                    };
                                }

                                // spawning
                                Thread deleteolderFileAfterAutomaticBackupThread
                                    = new Thread(onWaitForResponse);
                                // The thread is started and not joined, so Backup carries on while
                                // the old file still exists on disk.
                                deleteolderFileAfterAutomaticBackupThread.Name = "Deletion of archive when the buffer is full after automatic backup from a restore operation";
                                deleteolderFileAfterAutomaticBackupThread.IsBackground = true;

                                deleteolderFileAfterAutomaticBackupThread.Start();

                            }
                            else//it deletes file blocking thread for a fully sequentiel operation
                            {
                                try
                                {
                                    // In the blocking path, a failed delete stops the backup with
                                    // IOError before any new archive is written, so the folder
                                    // never goes over the limit.
                                    File.Delete(archives[olderFileIndex]);
                                }
                                catch (Exception e)
                                {
                                    loggerDatabase.Error(
                                        "Unable to delete older server automatic archive (buffer is full) after a restore operation.",
                                        e);

                                    result.Status = BackupState.IOError;
                                    result.SystemError = e;

                                   return result;
                                }
                            }

                            // The entry is removed from the list even when deletion was deferred,
                            // which lets the loop end and the capacity check below pass while the
                            // file is still present.
                            archives.RemoveAt(olderFileIndex);
                        }
                    }

                    //if file buffer is still full, this is due to manual archives
                    if (archives.Count >= MAX_ARCHIVES_IN_BUFFER)
                    {
                        // For automatic backups the loop above has already brought the count under
                        // the limit, so in practice only a full folder of manual archives reaches
                        // this point.
                        loggerDatabase.Error("Archive buffer is full, you must first delete an archive.");

                        result.Status = BackupState.ServerDatabaseBufferFull;

                        return result;
                    }

                    //search for not used name for the file
                    string pathFile = null;
                    // The loop runs at least once because pathFile starts null, and it draws a new
                    // GUID until the name does not collide with an existing file.
                    while (pathFile == null || File.Exists(pathFile))
                    {
                        // The name has an AUTOBACKUP or USERBACKUP prefix, then a GUID, then
                        // BACKUP_EXTENSION.
                        pathFile = Path.Combine(directoryPath, (backupInfo.Automatic ? "AUTOBACKUP" : "USERBACKUP")
                            + Guid.NewGuid().ToString() + BACKUP_EXTENSION);
                    }

                    FileStream fileStreamArchive = null;
                    FileStream fileStreamMetadata = null;

                    try
                    {
                        // FileMode.Create together with FileShare.None gives this call sole write
                        // access to the new archive while it is written, using m_maxChunkSize as
                        // the buffer size.
                        fileStreamArchive = new FileStream(pathFile, FileMode.Create,
                            FileAccess.Write, FileShare.None, m_maxChunkSize);

                        //SaveArchive method is implemented in the partial part
                        SaveArchive(backupInfo, true /*automatic backup*/, false, fileStreamArchive);

                        // The header is written to a single file at m_currentMetadataFilePath, and
                        // FileMode.Create overwrites it on each successful backup.
                        fileStreamMetadata = new FileStream(m_currentMetadataFilePath,
                            FileMode.Create, FileAccess.Write, FileShare.None);
                        //save header (information on database) in the homeserver's data folder
                        SaveHeader(fileStreamMetadata, backupInfo, true /*automatic backup*/, false, true);
                    }
                    catch (Exception e)
                    {
                        loggerDatabase.Error("Error while operating backup.", e);
                        result.Status = e is IOException ? BackupState.IOError : BackupState.Error;
                        result.SystemError = e;

                        // Besides the log entry, a failed server backup is posted as an Alert
                        // journal event marked Untreated, with the storage place as its source and
                        // the failure status as its text.
                        FireMessage(new AddEventActionMessage(JournalItemType.DataBaseLog,
                            DateTime.Now, JournalCategory.Database, Severity.Alert, backupInfo.Location.ToString(),
                            String.Empty, JournalTypeID.ServerError, result.Status.ToString(), AlertState.Untreated));
                    }
                    finally
                    {
                        // Both streams are closed before the delete below, because an open handle
                        // from this process would block File.Delete on the archive.
                        if (fileStreamArchive != null)
                        {
                            fileStreamArchive.Close();
                        }
                        if (fileStreamMetadata != null)
                        {
                            fileStreamMetadata.Close();
                        }
                        // A failed backup removes its archive even if only the metadata step
                        // failed, so no partial or header-less archive is left in the folder.
                        if (result.Status != BackupState.Success)
                        {
                            try
                            {
                                File.Delete(pathFile);
                            }
                            catch (Exception deleteError)
                            {
                                loggerDatabase.Error("Unable to delete incomplete server archive.", deleteError);
                            }
                        }
                    }
                }

                // This entry is reached only after the portal branch, after a backup to the server
                // folder that did not return early, or when the location matches neither branch.
                systemLogger.Info("database backup end");

                return result;
            }
        }

        #endregion

        #endregion
    }
}
