/*
 * Keeps the stored group tree in step with the groups of a configuration, using
 * mappingFile.GroupsMapping (configuration group id to stored group id) as the state every public
 * method reads and changes. CreateGroups writes the root group first, then walks the tree
 * depth-first so each parent is mapped before its children are added. UpdateGroups goes through
 * the new groups level by level and compares them with the previous configuration and the stored
 * data. DeleteGroups and ClearSuppressedGroups remove stored groups whose ids are gone from the
 * configuration; ClearSuppressedGroups first moves their child groups and devices one level up. Id
 * 1 is treated as the root throughout.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
    internal static class GroupsCreator
    {
        #region Fields
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");

        /// <summary>
        /// Id 1 is both the configuration id of the root group and the stored id it is written to;
        /// any parent that resolves to 0 or has no mapping falls back to this stored group.
        /// </summary>
        internal const int ROOT_GROUP_ID = 1;

        /// <summary>
        /// Default icon, used for the root and for newly added groups; groups refreshed in
        /// CreateGroups keep their stored icon.
        /// </summary>
        private const string GROUP_ICON = "L0_A_A_0001";
        #endregion

        #region Methods

        /// <summary>
        /// Creates the groups and subgroups.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="mappingFile">The mapping file.</param>
        public static void CreateGroups(MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            // When there are no groups, nothing is written, so the stored groups and the mapping
            // stay as they were.
            if ((configuration != null) && (configuration.Groups != null) && (configuration.Groups.Count > 0))
            {
                // The root must be written and mapped before the recursion starts. UpdateRootNode
                // throws MapXException when no group has id 1, and then no child group is created.
                UpdateRootNode(configuration, mappingFile);
                CreateGroups(ROOT_GROUP_ID, configuration, mappingFile);
            }
        }

        /// <summary>
        /// Updates the groups and subgroups.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="mappingFile">The mapping file.</param>
        /// <param name="oldConfiguration">The old configuration.</param>
        public static void UpdateGroups(MapXConfigurationFile configuration, MappingFile mappingFile, MapXConfigurationFile oldConfiguration)
        {
            // oldConfiguration is dereferenced without a check, so it must not be null here.
            if ((configuration != null) && (configuration.Groups != null) && (configuration.Groups.Count > 0))
            {
                // Level order puts every parent before its children, so a parent added earlier in
                // this loop is already in GroupsMapping when its child looks up ParentId.
                List<GroupDO> levelOrderedGroups = GetGroupsFromTopToDown(configuration);
                foreach (GroupDO group in levelOrderedGroups)
                {
                    // Group is the root
                    if (IsRootGroup(group))
                    {
                        // The root is rewritten in place only if stored group 1 still has the
                        // previous root's name and description; otherwise it falls through to the
                        // general path below.
                        GroupDO oldGroup = oldConfiguration.Groups.FirstOrDefault(g => g.Id == GroupsCreator.ROOT_GROUP_ID);
                        if (GroupsCreator.AreEquivalent(oldGroup, DALAccessor.Instance.DataLayer.GetGroupByID(GroupsCreator.ROOT_GROUP_ID)))
                        {
                            GroupsCreator.UpdateRootNode(configuration, mappingFile);
                            continue;
                        }
                    }

                    GroupDO oldgroup = oldConfiguration.Groups.FirstOrDefault(g => g.Id == group.Id);

                    // An id missing from the previous configuration counts as a new group and is
                    // added under its mapped parent.
                    if (oldgroup == null)
                    {
                        // New group
                        CreateGroup(group, mappingFile);
                    }
                    else
                    {
                        // Old group parent updated
                        int domoveaId;
                        // An existing group is updated only if it is mapped and its stored name
                        // and description still equal the previous configuration's, so groups
                        // edited in the database since then are left alone.
                        if (mappingFile.GroupsMapping.TryGetValue(oldgroup.Id, out domoveaId))
                        {
                            GroupBO domoveaGroup = DALAccessor.Instance.DataLayer.GetGroupByID(domoveaId);
                            if (AreEquivalent(oldgroup, domoveaGroup))
                            {
                                UpdateGroup(group, domoveaGroup, mappingFile);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth is counted by following ParentId up to 0. Example: root 1 (parent 0) gets depth 0,
        /// group 5 (parent 1) depth 1, group 7 (parent 5) depth 2. Within one depth the
        /// configuration order is kept, and duplicate ids make the Add at 208 throw.
        /// </summary>
        private static List<GroupDO> GetGroupsFromTopToDown(MapXConfigurationFile configuration)
        {
            Dictionary<int, GroupDO> groups = new Dictionary<int, GroupDO>();
            configuration.Groups.ForEach(g => groups.Add(g.Id, g));

            Dictionary<int, List<GroupDO>> levels = new Dictionary<int, List<GroupDO>>();

            configuration.Groups.ForEach(g =>
            {
                int nbParents = 0;
                GroupDO parent = g;
                while (parent.ParentId != 0)
                {
                    nbParents++;
                    // A parent id missing from the configuration ends the climb after it has been
                    // counted, so group 9 with parent 42 gets depth 1.
                    if (!groups.ContainsKey(parent.ParentId)) break;
                    parent = groups[parent.ParentId];
                }

                if (!levels.ContainsKey(nbParents))
                {
                    levels.Add(nbParents, new List<GroupDO>());
                }

                levels[nbParents].Add(g);
            });

            List<GroupDO> levelOrderedGroups = new List<GroupDO>();
            // Depths are sorted in ascending order so that shallower groups come first.
            List<int> levelKeys = levels.Keys.OrderBy(i => i).ToList();
            foreach (int key in levelKeys)
            {
                levelOrderedGroups.AddRange(levels[key]);
            }

            return levelOrderedGroups;
        }
        private static bool IsRootGroup(GroupDO group)
        {
            return group != null && group.ParentId == 0;
        }

        /// <summary>
        /// Returns false if either side is null, so callers skip groups that have no old entry or
        /// no stored record.
        /// </summary>
        private static bool AreEquivalent(GroupDO group, GroupBO domoveaGroup)
        {
            if (group == null || domoveaGroup == null)
                return false;

            bool nameEqual = (group.Name == domoveaGroup.Name);
            bool descriptionEqual = (group.Description == domoveaGroup.Description);

            return nameEqual && descriptionEqual;
        }

        /// <summary>
        /// Copies name and description onto the stored group and maps the parent through
        /// GroupsMapping; an unmapped parent, including ParentId 0, falls back to stored group 1.
        /// </summary>
        private static void UpdateGroup(GroupDO group, GroupBO domoveaGroup, MappingFile mappingFile)
        {
            domoveaGroup.Name = group.Name;
            domoveaGroup.Description = group.Description;
            int domoveaParentId;
            if (!mappingFile.GroupsMapping.TryGetValue(group.ParentId, out domoveaParentId))
            {
                domoveaParentId = GroupsCreator.ROOT_GROUP_ID;
            }
            domoveaGroup.ParentID = domoveaParentId;

            DALAccessor.Instance.DataLayer.SetGroup(domoveaGroup);
        }

        /// <summary>
        /// Writes stored group 1 with the root's name and description, parent 0, the default icon
        /// and an empty background. It then maps key 1 to root.Id, which is 1 because Find selected
        /// the root by that id.
        /// </summary>
        private static void UpdateRootNode(MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            if (configuration != null)
            {
                GroupDO root = configuration.Groups.Find(grp => grp.Id == GroupsCreator.ROOT_GROUP_ID);
                if (root != null)
                {
                    DALAccessor.Instance.DataLayer.SetGroup(new GroupBO(ROOT_GROUP_ID, root.Name, 0, GROUP_ICON, string.Empty, root.Description));

                    // Inserts the key or overwrites it, so repeated runs don't fail on an existing
                    // key.
                    if (!mappingFile.GroupsMapping.ContainsKey(GroupsCreator.ROOT_GROUP_ID))
                    {
                        mappingFile.GroupsMapping.Add(GroupsCreator.ROOT_GROUP_ID, root.Id);
                    }
                    else
                    {
                        mappingFile.GroupsMapping[GroupsCreator.ROOT_GROUP_ID] = root.Id;
                    }
                }
                else
                {
                    LOGGER.Error("The xml configuration is not valid, the my home group is missing");
                    throw new MapXException(MapXErrorCode.BadXMLFormat, "The xml configuration is not valid, the my home group is missing");
                }
            }
        }

        /// <summary>
        /// Creates the groups.
        /// </summary>
        /// <param name="parentId">The parent id.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="mappingFile">The mapping file.</param>
        private static void CreateGroups(int parentId, MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            if (LOGGER.IsDebugEnabled) LOGGER.Debug("Groups Creator CreateGroups called");

            // Recursive step: each child is created or refreshed first, then its own children are
            // handled at 340, so a parent's mapping always exists before its children are looked
            // up.
            List<GroupDO> groups = configuration.SearchGroupChildren(parentId);
            if (groups != null)
            {
                groups.ForEach(group =>
                {
                    if (LOGGER.IsDebugEnabled) LOGGER.DebugFormat("Group Map-X id={0}", group.Id);

                    // There are three cases: mapped and still stored (refresh), mapped but missing
                    // from the database (remap by creating it again), and unmapped (create).
                    if (mappingFile.GroupsMapping.ContainsKey(group.Id))
                    {
                        // Group found in mapping file check if it exists in the DB
                        GroupBO domoveaGroup = DALAccessor.Instance.DataLayer.GetGroupByID(mappingFile.GroupsMapping[group.Id]);
                        if (LOGGER.IsDebugEnabled) LOGGER.DebugFormat("Group domovea in DB id={0}", domoveaGroup != null ? domoveaGroup.ID : null);
                        if (domoveaGroup != null)
                        {
                            if (LOGGER.IsDebugEnabled) LOGGER.Debug("Group found in DB: Update it.");
                            int parentDomoveaId;
                            // TryGetValue leaves 0 when the parent is unmapped, and the next line
                            // turns 0 into the root id 1.
                            mappingFile.GroupsMapping.TryGetValue(group.ParentId, out parentDomoveaId);
                            // Keeps the stored icon and background; an empty configuration
                            // description keeps the stored description.
                            DALAccessor.Instance.DataLayer.SetGroup(new GroupBO(mappingFile.GroupsMapping[group.Id], group.Name, parentDomoveaId == 0 ? 1 : parentDomoveaId, domoveaGroup.Icon, domoveaGroup.Background, string.IsNullOrEmpty(group.Description) ? domoveaGroup.Description : group.Description));
                        }
                        else
                        {
                            if (LOGGER.IsDebugEnabled) LOGGER.Debug("Group not found in DB: remove it and create a new one");
                            // Delete the group from the mapping file and create it in the DB
                            mappingFile.GroupsMapping.Remove(group.Id);
                            // The stale key was removed just above because CreateGroup uses Add,
                            // which throws on a key that already exists.
                            CreateGroup(group, mappingFile);
                        }
                    }
                    else
                    {
                        if (LOGGER.IsDebugEnabled) LOGGER.Debug("New group creation");
                        // Create new group
                        CreateGroup(group, mappingFile);
                    }

                    CreateGroups(group.Id, configuration, mappingFile);
                });
            }
        }

        /// <summary>
        /// Creates the group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="mappingFile">The mapping file.</param>
        private static void CreateGroup(GroupDO group, MappingFile mappingFile)
        {
            // Example: ParentId 5 mapped to 12 puts the group under stored group 12; with no
            // mapping the parent is 0 and becomes 1. The Add at 356 throws if group.Id is already
            // mapped.
            int domoveaParentId;
            mappingFile.GroupsMapping.TryGetValue(group.ParentId, out domoveaParentId);
            GroupBO domoveaGroup = DALAccessor.Instance.DataLayer.AddGroup(group.Name, domoveaParentId == 0 ? 1 : domoveaParentId, GroupsCreator.GROUP_ICON, string.Empty, group.Description);
            if (LOGGER.IsDebugEnabled) LOGGER.DebugFormat("New group created Map-X id: {0}, domovea id: {1}, parent id: {2}", group.Id, domoveaGroup.ID, domoveaParentId);
            mappingFile.GroupsMapping.Add(group.Id, domoveaGroup.ID);
        }

        #endregion

        #region Groups Remove methods

        /// <summary>
        /// Deletes the groups in the mapping file that are not in the configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="mappingFile">The mapping file.</param>
        public static void DeleteGroups(MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            if (LOGGER.IsDebugEnabled) LOGGER.Debug("Remove groups that are no longer into the Map-X configuration");

            if (configuration != null && mappingFile != null)
            {
                // Remove groups in DOMOVEA DB
                List<int> groupsMapxId = mappingFile.GroupsMapping.Keys.Where(mapxId => configuration.Groups.Find(device => device.Id == mapxId) == null).ToList();
                groupsMapxId.RemoveAll(id => id == GroupsCreator.ROOT_GROUP_ID); // Never erase root node
                if (groupsMapxId.Count > 0)
                {
                    // Stored ids are read from the mapping before the keys are removed, and all of
                    // them are passed to the data layer in one call.
                    DALAccessor.Instance.DataLayer.RemoveGroups(groupsMapxId.ConvertAll(id => mappingFile.GroupsMapping[id]));

                    // remove groups in Mapping file
                    groupsMapxId.ForEach(id => 
                        mappingFile.GroupsMapping.Remove(id)
                    );
                }
            }
        }

        /// <summary>
        /// Walks the previous configuration from the deepest level upward. A group that is gone
        /// from the new configuration and still mapped either only loses its mapping, if its stored
        /// record is already gone, or has its child groups and devices moved to its parent before
        /// it is removed.
        /// </summary>
        public static void ClearSuppressedGroups(MapXConfigurationFile configuration, MappingFile mappingfile, MapXConfigurationFile oldConfiguration)
        {
            // Get top-down grouplist
            List<GroupDO> levelOrderedGroups = GetGroupsFromTopToDown(oldConfiguration);
            levelOrderedGroups.Reverse(); // delete from lower level to higher : necesarry to keep subnodes

            foreach (GroupDO group in levelOrderedGroups)
            {
                // A null result means this old group's id no longer appears in the new
                // configuration.
                GroupDO oldgroup = configuration.Groups.FirstOrDefault(g => g.Id == group.Id);

                if (oldgroup == null)
                {
                    // Group was deleted
                    int domoveaId;
                    if (mappingfile.GroupsMapping.TryGetValue(group.Id, out domoveaId))
                    {
                        GroupBO domoveaGroup = DALAccessor.Instance.DataLayer.GetGroupByID(domoveaId);
                        if (domoveaGroup == null)
                        {
                            mappingfile.GroupsMapping.Remove(group.Id);
                            continue;
                        }
                        // Child groups are moved up to the removed group's own parent, so they
                        // survive the removal.
                        DALAccessor.Instance.DataLayer.GetGroupsByParentID(domoveaGroup.ID).ForEach(g =>
                        {
                            g.ParentID = domoveaGroup.ParentID;
                            DALAccessor.Instance.DataLayer.SetGroup(g);
                        }
                        );
                        // All stored devices are loaded and filtered by their parent list.
                        DALAccessor.Instance.DataLayer.GetDevices().Where(d => d.ListParentID.Contains(domoveaGroup.ID)).ToList().ForEach(
                            d =>
                            {
                                // Devices listed under the removed group now reference its parent
                                // instead, once each, and are saved so the stored links follow.
                                d.ListParentID.Remove(domoveaGroup.ID);
                                if (!d.ListParentID.Contains(domoveaGroup.ParentID)) d.ListParentID.Add(domoveaGroup.ParentID);
                                DALAccessor.Instance.DataLayer.SetDevice(d);
                            }
                        );
                        // The group is removed only after nothing stored refers to it anymore, and
                        // its mapping key is dropped with it.
                        DALAccessor.Instance.DataLayer.RemoveGroup(domoveaId);
                        mappingfile.GroupsMapping.Remove(group.Id);
                    }
                }
            }
        }
        #endregion
    }
}
