using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Framework.System;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Represents an abstract logic data access layer.
    /// </summary>
    public sealed partial class DALSqlCE : IDAL,
                                   IDALDevice,
                                   IDALCamera,
                                   IDALHouseStatus,
                                   IDALJournal,
                                   IDALCameraArchive, 
                                   IDALContactInfo, 
                                   IDALServer, 
                                   IDALSequence, 
                                   IDALController, 
                                   IDALDataBaseVersion,
                                   IDALEasy, 
                                   IDALNotifier, 
                                   IDALFavorite, 
                                   IDALGroup,
                                   IDALProfile,
                                   IDALProfileExtension,
                                   IDALResource,
                                   IDALPortal,
                                   IDALBRIEPTransaction,
                                   IDALSequenceData,
                                   IDALSequenceDataFolder,
                                   IDALScheduler,
                                   IDALMeasuring, 
                                   IDALETSInstallation, IDALCRUDAccessor
    {
        #region methods
        
        #region group

        /// <summary>
        ///  Removes a set of groups in the database.
        /// </summary>
        /// <param name="groupsID">The list of groups ids to remove</param>
        /// <returns>The number of rows affected</returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionItemNotFound">If the group is not found in the database</exception>
        /// <exception cref="DALExceptionInvalidParameter">If groupsID is null, empty or its count lesser than 0</exception>
        public int RemoveGroups(List<int> groupsID)
        {
            if (groupsID == null || groupsID.Count <= 0)
            {
                throw new DALExceptionInvalidParameter("RemoveGroups groupsID Invalid");
            }

            // The group ids are filtered through the shared list helper. The returned row count
            // covers the whole list, so one missing id does not stop the others being deleted.
            int nbRow = NonQueryRequestWithListFilter("DELETE FROM groups",
                    "id", SqlDbType.Int, groupsID);
            // When at least one row was deleted, a DELETE event is raised for every id passed in,
            // including ids that matched no row. Listeners must tolerate deletes of groups they
            // never saw.
            if (nbRow > 0)
            {
                groupsID.ForEach(delegate(int groupID)
                {
                    // launch event
                    GroupBO group = new GroupBO(groupID, null, 0, null, null, null);
                    if (OnGroupChanged != null)
                    {
                        OnGroupChanged(ChangeActionEvent.Remove, group);
                    }
                });
            }

            return nbRow;
        }

        /// <summary>
        /// Edits a group in the database.
        /// </summary>
        /// <param name="group">the group to update in the database</param>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionItemNotFound">If the group is not found in the database</exception>
        /// <exception cref="DALExceptionInvalidParameter">If the information in the group is not valid or the group is null</exception>
        public void SetGroup(GroupBO group)
        {
            //Parameters check
            if (group == null || group.ID < 1
                || string.IsNullOrEmpty(group.Name) || group.Name.Length > NORMAL_FIELD_SIZE
                || group.Description == null || group.Description.Length > 200
                || group.Background == null
                || string.IsNullOrEmpty(group.Icon))
            {
                throw new DALExceptionInvalidParameter("SetGroup invalid parameters");
            }

            // A group moved under a new parent must keep the whole subtree within four levels.
            // Only a change of ParentID triggers the depth check, so an update that keeps the
            // parent is never rejected for depth.
            int currentParentID = GetGroupParentID(group.ID);
            int levelDown;
            int levelUp = 0;
            int parentID = 0;

            //We check the moving of the parent group
            if (currentParentID != group.ParentID)
            {
                //If the current parent ID is different than new parent ID
                //We calculate his nested level in the tree
                levelDown = GetLevelOfSons(group.ID, group.ParentID);
                //We calculate the actual level in the tree of the new parent
                if (group.ParentID != 0)
                {
                    // levelUp counts the ancestors of the new parent. Example: if the new parent
                    // sits under one group that sits at the root, the walk reads 1, then 0, and
                    // stops with levelUp = 1.
                    if (group.ParentID == group.ID)
                    {
                        throw new DALExceptionInvalidParameter("SetGroup invalid parameters");
                    }
                    parentID = GetGroupParentID(group.ParentID);
                    // The walk ends only when it reaches a ParentID of 0, so a loop in the stored
                    // parent chain would keep it running.
                    while (parentID != 0)
                    {
                        if (parentID == group.ID)
                        {
                            throw new DALExceptionInvalidParameter("SetGroup invalid parameters");
                        }
                        levelUp++;
                        parentID = GetGroupParentID(parentID);
                    }
                }
                //If the new level is greater than the max value (4)
                if ((levelUp + levelDown) >= 4)
                {
                    throw new DALExceptionInvalidParameter("SetGroup invalid parameters");
                }
            }

            // Name, icon, background and description are all overwritten on every call, so a
            // caller changing one field must pass the current values of the others.
            string request = 
                "UPDATE Groups SET Name=@Name, ParentID=@ParentID, \r\n" +
                "                                IconID=@IconID, BackgroundID=@BackgroundID,\r\n" +
                "                                Description=@Description\r\n" +
                "                                WHERE id=@GroupID";

            int results = 0;

            // Every statement on the shared connection runs under this same lock. Depth checks run
            // before the lock is taken, so another writer could move groups between the check and
            // the update.
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@Name", SqlDbType.NVarChar);
                        command.Parameters.Add("@ParentID", SqlDbType.Int);
                        command.Parameters.Add("@IconID", SqlDbType.NVarChar);
                        command.Parameters.Add("@BackgroundID", SqlDbType.NVarChar);
                        command.Parameters.Add("@Description", SqlDbType.NVarChar);
                        command.Parameters.Add("@GroupID", SqlDbType.Int);

                        command.Parameters["@Name"].Value = group.Name == null ? "" : group.Name;
                        command.Parameters["@ParentID"].Value = group.ParentID;
                        command.Parameters["@IconID"].Value = group.Icon == null ? "" : group.Icon;
                        command.Parameters["@BackgroundID"].Value = group.Background == null ? "" : group.Background;
                        command.Parameters["@Description"].Value = group.Description == null ? "" : group.Description;
                        command.Parameters["@GroupID"].Value = group.ID;

                        // Every value is already replaced with an empty string or a value type
                        // above, so this pass changes nothing here. It matches the pattern used by
                        // the other writers.
                        foreach (SqlCeParameter parameter in command.Parameters)
                        {
                            if (parameter.Value == null)
                            {
                                parameter.Value = DBNull.Value;
                            }
                        }

                        results = command.ExecuteNonQuery();
                        // The UPDATE event fires only when exactly one row matched. A missing id
                        // leaves results at 0 and raises no event and no error here.
                        if (results == 1 && OnGroupChanged != null)
                        {
                            OnGroupChanged(ChangeActionEvent.Update, group);
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are routed to ExceptionManager, which maps them onto the DAL
                        // exception types listed in the summary.
                        this.ExceptionManager(e, "SetGroup " + request);
                    }
                }
            }
        }
        #endregion group

        #region shortcut

        /// <summary>
        /// Returns the shortcuts of all groups of a user in the database.
        /// </summary>
        /// <returns>A list of the shortcuts.</returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        public List<ShortcutBO> GetShortcuts()
        {
            string request = "SELECT id, groupid, groupshortcutid FROM GroupShortcuts";
            List<ShortcutBO> shortcuts = new List<ShortcutBO>();

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // The reader columns are passed in the order id, shortcut id,
                                // owning group id, matching the other ShortcutBO constructions in
                                // this file.
                                shortcuts.Add(
                                    new ShortcutBO((int)dataReader["id"],
                                        (int)dataReader["groupshortcutid"],
                                        (int)dataReader["groupid"])
                                );
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "GetShortcuts" + request);
                    }
                }
            }
            return shortcuts;
        }

        /// <summary>
        /// Returns the shortcuts of a group in the database.
        /// </summary>
        /// <param name="id">The id of the group</param>
        /// <returns>A list of the shortcuts.</returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        public List<ShortcutBO> GetGroupShortcuts(int id)
        {
            if (id < 0)
            {
                throw new DALExceptionInvalidParameter("GetGroupShortcuts invalid parameter id");
            }

            string request = "SELECT id, groupshortcutid FROM GroupShortcuts WHERE GroupID = @id";
            List<ShortcutBO> shortcuts = new List<ShortcutBO>();

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@id", SqlDbType.Int);

                    // The statement is prepared before the value is assigned. The parameter type
                    // is fixed by the Add call, and only the value changes afterwards.
                    command.Prepare();

                    command.Parameters["@id"].Value = id;

                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                shortcuts.Add(
                                    new ShortcutBO((int)dataReader["id"],
                                        (int)dataReader["groupshortcutid"],
                                        id)
                                );
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "GetGroupShortcuts" + request);
                    }
                }
            }

            return shortcuts;
        }

        /// <summary>
        /// Event triggered when a group shortcut is added, modified or deleted.
        /// </summary>
        public event DataSourceChangedEventHandler<GroupShortcutBO> GroupShortcutChanged
        {
            add
            {
                this.OnGroupShortcutChanged = (DataSourceChangedEventHandler<GroupShortcutBO>)Delegate.Combine(this.OnGroupShortcutChanged, value);
            }
            remove
            {
                this.OnGroupShortcutChanged = (DataSourceChangedEventHandler<GroupShortcutBO>)Delegate.Remove(this.OnGroupShortcutChanged, value);
            }
        }

        /// <summary>
        /// Add a shortcut to the group.
        /// </summary>
        /// <param name="groupID">Id of the group</param>
        /// <param name="groupShortcutID">Id of the group which become a shortcut</param>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionMaxElementReached">The maximum number of shortcuts is reached</exception>
        /// <exception cref="DALExceptionInvalidParameter">groupID or groupShortcutID are invalid</exception>
        public ShortcutBO AddShortcutToGroup(int groupID, int groupShortcutID)
        {
            // The limit of 200 applies to all shortcuts in the table, not per group. It is counted
            // before the parameters are checked, so a full table reports the limit even for
            // invalid ids. Count and insert are not done under one lock, so concurrent adds can
            // pass the limit.
            if (this.GetNumberOfShortcuts() >= 200)
            {
                throw new DALExceptionMaxElementReached("Limit reached");
            }

            if (groupID < 0
                || groupShortcutID < 0)
            {
                throw new DALExceptionInvalidParameter("AddShortcutToGroup invalid parameters");
            }

            ShortcutBO shortcut = new ShortcutBO();
            String request =
                "INSERT INTO GroupShortcuts (GroupID, GroupShortcutID)\r\n" +
                "                               VALUES (@GroupID, @GroupShortcutID)";

            int results = 0;

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@GroupID", SqlDbType.Int);
                        command.Parameters.Add("@GroupShortcutID", SqlDbType.Int);

                        command.Prepare();

                        command.Parameters["@GroupID"].Value = groupID;
                        command.Parameters["@GroupShortcutID"].Value = groupShortcutID;

                        foreach (SqlCeParameter parameter in command.Parameters)
                        {
                            if (parameter.Value == null)
                            {
                                parameter.Value = DBNull.Value;
                            }
                        }

                        results = command.ExecuteNonQuery();
                        // The inserted id is read here only to fill the ADD event. It is read
                        // again below to build the returned object, so SELECT @@IDENTITY runs
                        // twice on a successful insert when listeners exist.
                        if (results == 1 && OnGroupShortcutChanged != null)
                        {
                            request = "SELECT @@IDENTITY";
                            int newid = 0;
                            using (SqlCeCommand innerCommand = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                            {
                                try
                                {
                                    // @@IDENTITY gives the last identity generated on this
                                    // connection. It must be read while the lock is still held,
                                    // before any other insert on the same connection.
                                    newid = int.Parse(innerCommand.ExecuteScalar().ToString());
                                }
                                catch (Exception e)
                                {
                                    this.ExceptionManager(e, "AddShortcutToGroup " + request);
                                }
                            }
                            // launch event
                            this.OnGroupShortcutChanged(ChangeActionEvent.Add,
                                new GroupShortcutBO(newid, groupID, groupShortcutID));
                        }
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "AddShortcutToGroup " + request);
                    }
                }
       
                // If the insert did not affect exactly one row, the caller gets an empty
                // ShortcutBO rather than an exception.
                if (results == 1)
                {
                    request = "SELECT @@IDENTITY";

                    int newid = 0;

                    using (SqlCeCommand innerCommand = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                    {
                        try
                        {
                            newid = int.Parse(innerCommand.ExecuteScalar().ToString());
                        }
                        catch (Exception e)
                        {
                            this.ExceptionManager(e, "AddShortcutToGroup " + request);
                        }
                    }
                    // The constructor order is id, shortcut group, owning group, unlike the
                    // GroupShortcutBO used for the event, which takes id, owning group, shortcut
                    // group.
                    shortcut = new ShortcutBO(newid, groupShortcutID, groupID);
                }
            }
            return shortcut;
        }

        /// <summary>
        /// Removes a shortcut of a group in the database.
        /// </summary>
        /// <param name="id">Id of the shortcut</param>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionItemNotFound">If the group is not found in the database</exception>
        /// <exception cref="DALExceptionInvalidParameter">If id is invalid</exception>
        public void RemoveShortcut(int id)
        {
            if (id < 0)
            {
                throw new DALExceptionInvalidParameter("RemoveShortcut invalid parameters");
            }

            string request = "DELETE FROM GroupShortcuts WHERE id = @id";

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@id", SqlDbType.Int);

                    command.Prepare();

                    command.Parameters["@id"].Value = id;

                    try
                    {
                        int results = command.ExecuteNonQuery();
                        if (results == 1 && OnGroupShortcutChanged != null)
                        {
                            // launch event
                            OnGroupShortcutChanged(ChangeActionEvent.Remove, new GroupShortcutBO(id, 0, 0));
                        }
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "RemoveShortcut " + request);
                    }
                }
            }
        }
        #endregion shortcut

        /// <summary>
        /// Retrieves the number of groups currently saved in Database.
        /// </summary>
        /// <returns>The number of groups saved in Database</returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        private int GetNumberOfGroups()
        {
            string request = "SELECT Count(*) FROM Groups";
            int results = 0;

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        // COUNT(*) always returns one row, so the result can be parsed directly.
                        // It stays 0 only if ExceptionManager returns without throwing.
                        results = int.Parse(command.ExecuteScalar().ToString());
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "GetNumberOfGroups " + request);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Retrieves the number of shorcuts.
        /// </summary>
        /// <returns>The number of shorcuts </returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        private int GetNumberOfShortcuts()
        {
            string request = "SELECT Count(*) FROM GroupShortcuts";
            int results = 0;

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        results = int.Parse(command.ExecuteScalar().ToString());
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "GetNumberOfShortcuts " + request);
                    }
                }
            }
            return results;
        }


        /// <summary>
        /// Calculate the level in the tree of a group 
        /// </summary>
        /// <param name="groupID">The group id</param>
        /// <param name="newParentID">The new groupID</param>
        /// <returns></returns>
        private int GetLevelOfSons(int groupID, int newParentID)
        {
            // level and maxlevel are captured by the delegate, and each recursive call keeps its
            // own pair. The value a child returns is added to one, so the result is the depth of
            // the subtree below the group, and 0 when it has no children.
            int level = 0;
            int maxlevel = 0;
            List<GroupBO> groups = GetGroupsByParentID(groupID);
            if (groups != null && groups.Count > 0)
            {
                level++;
                maxlevel++;
                groups.ForEach(delegate(GroupBO group)
                {
                    if (group != null && group.ID != newParentID)
                    {
                        level = 1 + GetLevelOfSons(group.ID, newParentID);
                    }
                    if (level > maxlevel)
                    {
                        maxlevel = level;
                    }
                    // This decrement runs once per child; a skipped child keeps level below
                    // maxlevel, so it cannot raise the result.
                    level--;
                });
            }

            return maxlevel;
        }
       
        /// <summary>
        /// Retrieves the group of a group in the database.
        /// </summary>
        /// <param name="groupID">Id of the group</param>
        /// <returns>Returns the id parent of the group</returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionItemNotFound">If the group is not found in the database</exception>
        /// <exception cref="DALExceptionInvalidParameter">IF groupID is invalid</exception>
        private int GetGroupParentID(int groupID)
        {
            if (groupID < 0)
            {
                throw new DALExceptionInvalidParameter("GetGroupParentID invalid parameter id");
            }

            string request = "SELECT ParentID FROM Groups WHERE ID = @id";
            int results = 0;

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@id", SqlDbType.Int);

                    command.Prepare();

                    command.Parameters["@id"].Value = groupID;

                    try
                    {
                        // A group with no row makes ExecuteScalar return null, so ToString fails
                        // and the error goes to ExceptionManager. A ParentID of 0 means the group
                        // sits at the root, and the ancestor walk in SetGroup relies on that.
                        results = int.Parse(command.ExecuteScalar().ToString());
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "GetGroupParentID " + request);
                    }
                }
            }

            return results;
        }

        #region delegates groups 
        /// <summary>
        /// Event triggered when a group is added, modified or deleted.
        /// </summary>
        public event DataSourceChangedEventHandler<GroupBO> GroupChanged
        {
            add
            {
                this.OnGroupChanged = (DataSourceChangedEventHandler<GroupBO>)Delegate.Combine(this.OnGroupChanged, value);
            }
            remove
            {
                this.OnGroupChanged = (DataSourceChangedEventHandler<GroupBO>)Delegate.Remove(this.OnGroupChanged, value);
            }
        }

        /// <summary>
        /// Event triggered when a group content is added, modified or deleted.
        /// </summary>
        public event DataSourceChangedEventHandler<GroupContentBO> GroupContentChanged
        {
            add
            {
                this.OnGroupContentChanged = (DataSourceChangedEventHandler<GroupContentBO>)Delegate.Combine(this.OnGroupContentChanged, value);
            }
            remove
            {
                this.OnGroupContentChanged = (DataSourceChangedEventHandler<GroupContentBO>)Delegate.Remove(this.OnGroupContentChanged, value);
            }
        }

        #endregion delegates groups

        #region devices

        /// <summary>
        /// Returns the groups of a device in the database.
        /// </summary>
        /// <param name="deviceID">The id of the device</param>
        /// <returns>A list of the groups ids.</returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionItemNotFound">If there's no device with id in the database</exception>
        /// <exception cref="DALExceptionInvalidParameter">If id is null, empty or lesser than 0</exception>
        private List<int> GetDeviceGroup(int deviceID)
        {
            // Device ids start at 1, while AddDeviceToGroup only rejects negative ids, so 0 passes
            // there.
            if (deviceID < 1)
            {
                throw new DALExceptionInvalidParameter("GetDeviceGroup deviceID Invalid");
            }

            string request = "SELECT GroupID FROM GroupDevice WHERE DeviceID = @DeviceID";
            List<int> groupsID = new List<int>();

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@DeviceID", SqlDbType.Int);

                    command.Prepare();

                    command.Parameters["@DeviceID"].Value = deviceID;

                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                groupsID.Add(dataReader.GetInt32(0));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "GetDeviceGroup " + request);
                    }
                }
            }
            return groupsID;
        }

        /// <summary>
        /// Sets the groups of a device in the database.
        /// </summary>
        /// <param name="deviceID">The id of the device</param>
        /// <param name="listGroupID">The list of groups ids.</param>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionItemNotFound">If there's no device with id in the database</exception>
        /// <exception cref="DALExceptionInvalidParameter">If id is null, empty or lesser than 0, </exception>
        private void SetDeviceGroup(int deviceID, List<int> listGroupID)
        {
            if (deviceID < 1)
            {
                throw new DALExceptionInvalidParameter("SetDeviceGroup Invalid parameters");
            }

            // The true flag makes this a replacement: existing links are deleted before the new
            // list is inserted.
            SetDeviceGroupOrder(deviceID, listGroupID, true);
        }

        /// <summary>
        /// Sets the groups of a device in the database.
        /// </summary>
        /// <param name="deviceID">The id of the device</param>
        /// <param name="listGroupID">The list of groups ids.</param>
        /// <param name="updateOperation">Indicates if this setDeviceGroupOrder is for a modification operation</param>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionItemNotFound">If there's no device with id in the database</exception>
        /// <exception cref="DALExceptionInvalidParameter">If id is null, empty or lesser than 0, </exception>
        private void SetDeviceGroupOrder(int deviceID, List<int> listGroupID, bool updateOperation)
        {
            if (deviceID < 1)
            {
                throw new DALExceptionInvalidParameter("SetDeviceGroupOrder Invalid parameters");
            }

            lock (this)
            {
                // Only update operations delete the previous links. Called with false, the new
                // links are added to the existing ones, and a repeated pair goes to the insert as
                // a duplicate.
                if (updateOperation)
                {
                    // delete old groupsdevices
                    NonQueryRequest("DELETE FROM GroupDevice Where DeviceID = @DeviceID",
                        new SqlCeParameter("@DeviceID", SqlDbType.Int) { Value = deviceID });
                }

                // A null or empty list on update clears every link of the device. The device
                // UPDATE event is not raised in that case.
                if (listGroupID != null && listGroupID.Count != 0)
                {
                    // add groupdevices             
                    listGroupID.ForEach(delegate(int groupID)
                    {
                        // The event is suppressed for each single insert, so a list of several
                        // groups produces one device event instead of one per group.
                        AddDeviceToGroup(groupID, deviceID, false);
                    });

                    // device event
                    if (updateOperation)
                    {
                        DeviceBO deviceBO = GetDeviceByID(deviceID);
                        if (deviceBO != null && DeviceChanged != null)
                        {
                            // launch event
                            DeviceChanged(ChangeActionEvent.Update, deviceBO);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the devices of a group in the database.
        /// </summary>
        /// <param name="id">The id of the group</param>
        /// <returns>A list of the devices.</returns>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        public List<DeviceBO> GetGroupDevices(int id)
        {
            if (id < 0)
            {
                throw new DALExceptionInvalidParameter("GetGroupDevices invalid parameter id");
            }

            string request = "SELECT DeviceID FROM GroupDevice WHERE GroupID = @id";
            List<DeviceBO> devices = new List<DeviceBO>(); ;

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@id", SqlDbType.Int);

                    command.Prepare();

                    command.Parameters["@id"].Value = id;

                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // GetDeviceByID is called while the reader is still open on the
                                // same connection, once per row. A device that cannot be found is
                                // still added as whatever that call returns.
                                devices.Add(GetDeviceByID((int)dataReader["DeviceID"]));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "GetGroupDevices" + request);
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// Add a device to the group.
        /// </summary>
        /// <param name="id">Id of the group</param>
        /// <param name="deviceID">Id of the device</param>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionInvalidParameter">IF groupID or deviceID are invalid</exception>
        public void AddDeviceToGroup(int id, int deviceID)
        {
            AddDeviceToGroup(id, deviceID, true);
        }

        /// <summary>
        /// Add a device to the group.
        /// </summary>
        /// <param name="id">Id of the group</param>
        /// <param name="deviceID">Id of the device</param>
        /// <param name="launchEvent">Indicates if the event should be launch</param>
        /// <exception cref="DALExceptionUnauthorized">If the user don't have access to database</exception>
        /// <exception cref="DALExceptionCommunicationDAL">An communication exception occurred in DAL.</exception>
        /// <exception cref="DALExceptionInvalidParameter">IF groupID or deviceID are invalid</exception>
        private void AddDeviceToGroup(int id, int deviceID, bool launchEvent)
        {
            // Zero is accepted for both ids here, unlike the device-group methods above, which
            // require a device id of at least 1.
            if (id < 0
                || deviceID < 0)
            {
                throw new DALExceptionInvalidParameter("AddDeviceToGroup invalid parameters");
            }

            String request = "INSERT INTO GroupDevice (GroupID, DeviceID)\r\n" +
                               "                               VALUES (@GroupID, @DeviceID)";

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(request, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@GroupID", SqlDbType.Int);
                        command.Parameters.Add("@DeviceID", SqlDbType.Int);

                        command.Prepare();

                        command.Parameters["@GroupID"].Value = id;
                        command.Parameters["@DeviceID"].Value = deviceID;

                        foreach (SqlCeParameter parameter in command.Parameters)
                        {
                            if (parameter.Value == null)
                            {
                                parameter.Value = DBNull.Value;
                            }
                        }

                        int results = command.ExecuteNonQuery();
                        if (launchEvent && results == 1 && DeviceChanged != null)
                        {
                            // The device is reloaded after the insert so that listeners see its
                            // current state.
                            DeviceBO device = GetDeviceByID(deviceID);
                            if (device != null)
                            {
                                // Configuration is cleared before the event is sent, so listeners
                                // receive the device without it.
                                device.Configuration = null;
                                // launch event
                                DeviceChanged(ChangeActionEvent.Update, device);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.ExceptionManager(e, "AddDeviceToGroup " + request);
                    }
                }
            }
        }
        #endregion
        #endregion methods
    }
}
