/*
 * Declares the data-access contract for groups, which form a hierarchy through a parent ID, along
 * with the shortcuts attached to groups and the sequences, devices and cameras a group contains.
 * Each of the three areas has its own change event with its own business-object type, so listeners
 * subscribe to each area separately.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALGroup
    {
        #region Group

        List<GroupBO> GetGroups();

        GroupBO GetGroupByID(int id);

        List<GroupBO> GetGroupsByParentID(int parentID);

        GroupBO AddGroup(string name, int parentID, string iconID, string backgroundID, string description);

        void RemoveGroup(int id);

        int RemoveGroups(List<int> groupsID);

        void SetGroup(GroupBO group);

        event DataSourceChangedEventHandler<GroupBO> GroupChanged;

        #endregion

        #region GroupShortcut

        List<ShortcutBO> GetShortcuts();

        List<ShortcutBO> GetGroupShortcuts(int id);

        /// <summary>
        /// Takes two int IDs and returns a ShortcutBO, while GroupShortcutChanged is typed on
        /// GroupShortcutBO, so handlers receive a different type than this method returns.
        /// </summary>
        ShortcutBO AddShortcutToGroup(int groupID, int groupShortcutID);

        void RemoveShortcut(int id);

        event DataSourceChangedEventHandler<GroupShortcutBO> GroupShortcutChanged;

        #endregion

        #region GroupContent

        List<SequenceBO> GetGroupSequences(int id);

        void AddSequenceToGroup(int id, int sequenceID);

        void RemoveSequenceOfGroup(int id, int sequenceID);


        List<DeviceBO> GetGroupDevices(int id);

        void AddDeviceToGroup(int id, int deviceID);

        void RemoveDeviceOfGroup(int id, int deviceID);


        List<CameraBOV4> GetGroupCameras(int id);

        void AddCameraToGroup(int id, int cameraID);
        
        void RemoveCameraOfGroup(int id, int cameraID);

        /// <summary>
        /// Content items here are keyed by ObjectType with int IDs, while favorites use string IDs.
        /// </summary>
        void AddItemsToGroup(int groupID, Dictionary<ObjectType, List<int>> items);

        void RemoveItemsOfGroup(int groupID, Dictionary<ObjectType, List<int>> items);
        event DataSourceChangedEventHandler<GroupContentBO> GroupContentChanged;

        #endregion
    }
}
