/*
 * Converts portal group objects to XML and then edits that XML in place. Serialize builds a Groups
 * root holding one Group element per object: scalar fields become attributes, and the device,
 * camera, sequence and shortcut lists become child containers. The update methods find a Group by
 * comparing its Id attribute text with the object's id, then change its attributes or container
 * entries. Each returns the same XElement it was given, so a caller can keep one tree and apply
 * successive edits to it.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

#endregion

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    public class GroupsXmlSerializer : ISerializer<PortalGroupBO>
    {
        #region attributes
        private const string XML_ROOT_NODE = "Groups";

        private const string XML_GROUP_NODE = "Group";
        private const string XML_GROUP_ID_ATTRIBUTE = "Id";
        private const string XML_GROUP_NAME_ATTRIBUTE = "Name";
        private const string XML_GROUP_DESCRIPTION_ATTRIBUTE = "Description";
        private const string XML_GROUP_ICONID_ATTRIBUTE = "IconId";
        private const string XML_GROUP_BACKGROUNDID_ATTRIBUTE = "BackgroundId";
        private const string XML_GROUP_PARENTID_ATTRIBUTE = "ParentId";

        private const string XML_GROUP_DEVICES_NODE = "Devices";
        private const string XML_GROUP_DEVICE_NODE = "DeviceURN";

        private const string XML_GROUP_CAMERAS_NODE = "Cameras";
        private const string XML_GROUP_CAMERA_NODE = "CameraURN";

        private const string XML_GROUP_SEQUENCES_NODE = "Sequences";
        private const string XML_GROUP_SEQUENCE_NODE = "SequenceID";

        private const string XML_GROUP_SHORTCUTS_NODE = "GroupShortcuts";
        private const string XML_GROUP_SHORTCUT_NODE = "GroupShortcutID";
        #endregion

        #region methods

        #region GroupsSerializer implementation

        /// <summary>
        /// Appends groups under the Groups root in list order, one Group element per object.
        /// </summary>
        public XElement Serialize(List<PortalGroupBO> objectsToSerialize)
        {
            var groups = new XElement(XML_ROOT_NODE);
            objectsToSerialize.ForEach(
                group =>
                groups.Add(Serialize(group)));

            return groups;
        }

        /// <summary>
        /// Attributes come first, then the Devices, Cameras, Sequences and GroupShortcuts
        /// containers. Each container is written even when its list is empty, and later edits
        /// depend on that because they look those containers up rather than create them.
        /// </summary>
        private XElement Serialize(PortalGroupBO group)
        {
            var groupElements = new XElement(XML_GROUP_NODE);

            var groupIdAttribute = new XAttribute(XML_GROUP_ID_ATTRIBUTE, group.Id);
            var groupNameAttribute = new XAttribute(XML_GROUP_NAME_ATTRIBUTE, group.Name);
            var groupDescriptionAttribute = new XAttribute(XML_GROUP_DESCRIPTION_ATTRIBUTE, group.Description);
            var groupIconIdAttribute = new XAttribute(XML_GROUP_ICONID_ATTRIBUTE, group.IconId);
            var groupBackgroundIdAttribute = new XAttribute(XML_GROUP_BACKGROUNDID_ATTRIBUTE, group.BackgroundId);
            var groupParentIdAttribute = new XAttribute(XML_GROUP_PARENTID_ATTRIBUTE, group.ParentId);

            // Each device key becomes the text of its own DeviceURN element, so a group with keys
            // "a" and "b" gets two DeviceURN children.
            var groupDevicesElement = new XElement(XML_GROUP_DEVICES_NODE);
            group.DeviceKeys.ForEach(
                deviceUrn =>
                {
                    var groupDeviceElement = new XElement(XML_GROUP_DEVICE_NODE, deviceUrn);
                    groupDevicesElement.Add(groupDeviceElement);
                }
                );

            var groupCamerasElement = new XElement(XML_GROUP_CAMERAS_NODE);
            group.CameraKeys.ForEach(
                cameraUrn =>
                {
                    var groupCameraElement = new XElement(XML_GROUP_CAMERA_NODE, cameraUrn);
                    groupCamerasElement.Add(groupCameraElement);
                }
                );

            var groupSequencesElement = new XElement(XML_GROUP_SEQUENCES_NODE);
            group.SequenceKeys.ForEach(
                sequenceId =>
                {
                    var groupSequenceElement = new XElement(XML_GROUP_SEQUENCE_NODE, sequenceId);
                    groupSequencesElement.Add(groupSequenceElement);
                }
                );

            // A shortcut is stored as a GroupShortcutID element whose text is the target
            // ShortcutId and whose Id attribute is the shortcut's own Id.
            var groupShortcutsElement = new XElement(XML_GROUP_SHORTCUTS_NODE);
            group.Shortcuts.ForEach(
                shortcut => groupShortcutsElement.Add(CreateShortcutElement(shortcut.Id, shortcut.ShortcutId)));

            groupElements.Add(
                groupIdAttribute,
                groupNameAttribute,
                groupDescriptionAttribute,
                groupIconIdAttribute,
                groupBackgroundIdAttribute,
                groupParentIdAttribute,
                groupDevicesElement,
                groupCamerasElement,
                groupSequencesElement,
                groupShortcutsElement);

            return groupElements;
        }

        /// <summary>
        /// Builds one shortcut entry, for example id 7 and shortcutId 3 give a GroupShortcutID
        /// element with Id="7" and text 3. AddGroupShortcut uses the same builder, so its entries
        /// match those written by Serialize.
        /// </summary>
        private XElement CreateShortcutElement(int id, int shortcutId)
        {
            var groupShortcutIdAttr = new XAttribute(XML_GROUP_ID_ATTRIBUTE, id);

            var groupShortcutElement = new XElement(XML_GROUP_SHORTCUT_NODE, shortcutId);
            groupShortcutElement.Add(groupShortcutIdAttr);

            return groupShortcutElement;
        }

        /// <summary>
        /// Dispatches on the action and mutates originalXml directly. A null tree is returned as
        /// null, and any action other than ADD, REMOVE or CHANGE leaves the tree unchanged.
        /// </summary>
        public XElement UpdateXml(XElement originalXml, PortalGroupBO updatedGroup, ChangeActionEvent action)
        {
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.ADD:
                        // A group with a null or empty Name is not added, and no error is
                        // reported.
                        if (!string.IsNullOrEmpty(updatedGroup.Name))
                        {
                            AddElement(originalXml, updatedGroup);
                        }
                        break;
                    case ChangeActionEvent.REMOVE:
                        RemoveElement(originalXml, updatedGroup);
                        break;
                    case ChangeActionEvent.CHANGE:
                        UpdateGroupData(originalXml, updatedGroup);
                        break;
                }
            }
            return originalXml;
        }

        /// <summary>
        /// Rewrites only the six attributes of the first Group whose Id text matches; its device,
        /// camera, sequence and shortcut containers are left as they are. Each attribute must
        /// already exist on that element.
        /// </summary>
        private void UpdateGroupData(XElement originalXml, PortalGroupBO groupToUpdate)
        {
            if (originalXml != null && groupToUpdate != null)
            {
                XElement group = originalXml.Descendants(XML_GROUP_NODE).Where(
                    seq => (seq.Attribute(XML_GROUP_ID_ATTRIBUTE).Value == groupToUpdate.Id.ToString())).
                    FirstOrDefault();

                if (group != null)
                {
                    group.Attribute(XML_GROUP_ID_ATTRIBUTE).SetValue(groupToUpdate.Id);
                    group.Attribute(XML_GROUP_NAME_ATTRIBUTE).SetValue(groupToUpdate.Name);
                    group.Attribute(XML_GROUP_DESCRIPTION_ATTRIBUTE).SetValue(groupToUpdate.Description);
                    group.Attribute(XML_GROUP_ICONID_ATTRIBUTE).SetValue(groupToUpdate.IconId);
                    group.Attribute(XML_GROUP_BACKGROUNDID_ATTRIBUTE).SetValue(groupToUpdate.BackgroundId);
                    group.Attribute(XML_GROUP_PARENTID_ATTRIBUTE).SetValue(groupToUpdate.ParentId);
                }
            }
        }

        /// <summary>
        /// The new Group is appended only when originalXml is itself the Groups root, so passing a
        /// child or another element adds nothing.
        /// </summary>
        private void AddElement(XElement originalXml, PortalGroupBO groupToAdd)
        {
            if (originalXml != null && groupToAdd != null && originalXml.Name == XML_ROOT_NODE)
            {
                originalXml.Add(Serialize(groupToAdd));
            }
        }

        /// <summary>
        /// Removes the matching Group and then every shortcut anywhere in the tree that points at
        /// it.
        /// </summary>
        private void RemoveElement(XElement originalXml, PortalGroupBO groupToRemove)
        {
            if (originalXml != null && groupToRemove != null)
            {
                XElement group = originalXml.Descendants(XML_GROUP_NODE).Where(
                    seq => (seq.Attribute(XML_GROUP_ID_ATTRIBUTE).Value == groupToRemove.Id.ToString())).
                    FirstOrDefault();

                if (group != null)
                {
                    group.Remove();

                    // A shortcut's text is the id of the group it targets, so deleting group 5
                    // also deletes every GroupShortcutID with text 5 in other groups. The matches
                    // are collected with ToList before removal, so the tree is not changed while
                    // it is being enumerated.
                    var shortcutToRemoveList =
                        originalXml.Descendants(XML_GROUP_SHORTCUT_NODE).Where(
                            shortcut => (shortcut.Value == groupToRemove.Id.ToString())).ToList();
                    shortcutToRemoveList.ForEach(
                        shortcutToRemove => shortcutToRemove.Remove());
                }
            }
        }

        /// <summary>
        /// Makes the set of groups that list objectId match parentId for one element type. Types
        /// other than CAMERA and SEQUENCE use the device containers. The parentId list passed in is
        /// changed: ids of groups that already hold the object are removed from it.
        /// </summary>
        internal XElement UpdateObjGroups(XElement xmlToUpdate, string objectId, List<int> parentId, ElementTypeFlags elementToUpdate)
        {
            string parentElementNode = XML_GROUP_DEVICES_NODE;
            string elementNode = XML_GROUP_DEVICE_NODE;

            switch (elementToUpdate)
            {
                case ElementTypeFlags.CAMERA:
                    elementNode = XML_GROUP_CAMERA_NODE;
                    parentElementNode = XML_GROUP_CAMERAS_NODE;
                    break;
                case ElementTypeFlags.SEQUENCE:
                    elementNode = XML_GROUP_SEQUENCE_NODE;
                    parentElementNode = XML_GROUP_SEQUENCES_NODE;
                    break;
            }

            // Each entry whose text equals objectId is mapped to its nearest enclosing Group,
            // giving the groups that currently list the object.
            List<XElement> elementGroups =
                xmlToUpdate.Descendants(elementNode).Where(
                    grpElmt => (grpElmt.Value == objectId)).Select(
                        grpElmt => grpElmt.Ancestors(XML_GROUP_NODE).FirstOrDefault()).ToList();
            if (elementGroups != null)
            {
                var groupToRemove = new List<XElement>();
                // Example: the object is listed in groups 1 and 2 and parentId is [2, 3]. Group 1
                // is queued for removal, and 2 is dropped from parentId, leaving [3].
                elementGroups.ForEach(
                    group =>
                    {
                        var gId = int.Parse(group.Attribute(XML_GROUP_ID_ATTRIBUTE).Value);
                        if (!parentId.Contains(gId))
                        {
                            groupToRemove.Add(group);
                        }
                        else
                        {
                            parentId.Remove(gId);
                        }
                    });
                // Only the first matching entry in each queued group is removed.
                groupToRemove.ForEach(
                    grp =>
                    {
                        XElement elmt = grp.Descendants(elementNode).Where(obj => obj.Value == objectId).FirstOrDefault();
                        if (elmt != null)
                        {
                            elmt.Remove();
                        }
                    });

                // The ids left in parentId are groups that must gain the object, so group 3 from
                // the example gets a new entry appended to its container. Ids with no matching
                // Group are skipped.
                parentId.ForEach(
                    pId =>
                    {
                        XElement group =
                            xmlToUpdate.Descendants(XML_GROUP_NODE).Where(grp => grp.Attribute(XML_GROUP_ID_ATTRIBUTE).Value == pId.ToString()).
                                FirstOrDefault();
                        if (group != null)
                        {
                            var newNodeElement = new XElement(elementNode, objectId);
                            group.Descendants(parentElementNode).FirstOrDefault().Add(newNodeElement);
                        }
                    });
            }

            return xmlToUpdate;
        }

        /// <summary>
        /// Appends the listed ids, per object type, into the matching group's containers. Keys
        /// other than CAMERA and SEQUENCE go to Devices. Existing entries are not checked, so an id
        /// already present is added a second time.
        /// </summary>
        internal XElement AddGroupContent(XElement originalXml, GroupContentBO groupContentBO)
        {
            XElement group = originalXml.Descendants(XML_GROUP_NODE).Where(grp =>
            grp.Attribute(XML_GROUP_ID_ATTRIBUTE).Value == groupContentBO.ID.ToString()).FirstOrDefault();

            foreach(ObjectType objType in groupContentBO.GroupItems.Keys)
            {
                string parentElementNode = XML_GROUP_DEVICES_NODE;
                string elementNode = XML_GROUP_DEVICE_NODE;

                switch(objType)
                {
                    case ObjectType.CAMERA:
                        elementNode = XML_GROUP_CAMERA_NODE;
                        parentElementNode = XML_GROUP_CAMERAS_NODE;
                        break;

                    case ObjectType.SEQUENCE:
                        elementNode = XML_GROUP_SEQUENCE_NODE;
                        parentElementNode = XML_GROUP_SEQUENCES_NODE;
                        break;
                }
                
                // If the group has no container for this type, that type's ids are skipped.
                XElement parentNode = group.Descendants(parentElementNode).FirstOrDefault();
                if (parentNode != null)
                {
                    groupContentBO.GroupItems[objType].ForEach(
                        id => 
                        {
                            XElement groupItemElement = new XElement(elementNode, id);
                            parentNode.Add(groupItemElement);
                        });
                }
            }

            return originalXml;
        }

        /// <summary>
        /// Mirrors AddGroupContent. For each object type it removes every entry in the group's
        /// container whose text is in that type's id list.
        /// </summary>
        internal XElement RemoveGroupContent(XElement originalXml, GroupContentBO groupContentBO)
        {
            XElement group = originalXml.Descendants(XML_GROUP_NODE).Where(grp => 
            grp.Attribute(XML_GROUP_ID_ATTRIBUTE).Value == groupContentBO.ID.ToString()).FirstOrDefault();

            foreach (ObjectType objType in groupContentBO.GroupItems.Keys)
            {
                string parentElementNode = XML_GROUP_DEVICES_NODE;
                string elementNode = XML_GROUP_DEVICE_NODE;

                switch (objType)
                {
                    case ObjectType.CAMERA:
                        elementNode = XML_GROUP_CAMERA_NODE;
                        parentElementNode = XML_GROUP_CAMERAS_NODE;
                        break;

                    case ObjectType.SEQUENCE:
                        elementNode = XML_GROUP_SEQUENCE_NODE;
                        parentElementNode = XML_GROUP_SEQUENCES_NODE;
                        break;
                }

                XElement parentNode = group.Descendants(parentElementNode).FirstOrDefault();
                if (parentNode != null)
                {
                    // ToList collects the matches first, so removing them does not change the
                    // sequence being enumerated.
                    var nodesToRemove = parentNode.Descendants(elementNode).
                        Where(node => groupContentBO.GroupItems[objType].Contains(node.Value)).ToList();

                    nodesToRemove.ForEach(
                        rmvNode =>
                            rmvNode.Remove());
                }
            }

            return originalXml;
        }

        /// <summary>
        /// Adds a shortcut under the GroupShortcuts child of its owner group. Nothing happens if
        /// the owner group or that direct child container is absent.
        /// </summary>
        internal XElement AddGroupShortcut(XElement originalXml, GroupShortcutBO groupShortcutBO)
        {
            if (originalXml != null && groupShortcutBO != null)
            {
                XElement group = originalXml.Descendants(XML_GROUP_NODE)
                                            .Where(grp => grp.Attribute(XML_GROUP_ID_ATTRIBUTE).Value == groupShortcutBO.OwnerGroupId.ToString())
                                            .FirstOrDefault();

                if (group != null)
                {
                    var shortcutsParentNode = group.Element(XML_GROUP_SHORTCUTS_NODE);
                    if (shortcutsParentNode != null)
                    {
                        shortcutsParentNode.Add(CreateShortcutElement(groupShortcutBO.Id, groupShortcutBO.ShortcutGroupId));
                    }
                }
            }
            return originalXml;
        }

        /// <summary>
        /// Shortcuts are found by their own Id attribute, not by target group. Only the first match
        /// in the whole tree is removed.
        /// </summary>
        internal XElement RemoveGroupShortcut(XElement originalXml, GroupShortcutBO groupShortcutBO)
        {
            if (originalXml != null && groupShortcutBO != null)
            {
                XElement shortcut = originalXml.Descendants(XML_GROUP_SHORTCUT_NODE)
                                               .Where(shct => shct.Attribute(XML_GROUP_ID_ATTRIBUTE).Value == groupShortcutBO.Id.ToString())
                                               .FirstOrDefault();

                if (shortcut != null)
                {
                    shortcut.Remove();
                }
            }

            return originalXml;
        }
        #endregion

        #endregion
    }
}
