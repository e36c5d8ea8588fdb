/*
 * Models a group element that refers to other items by URN or id instead of holding them. Load
 * fills lists of device URNs, camera URNs and sequence ids from every matching descendant element.
 * It also loads shortcuts from the GroupShortcuts child and finally marks the group as a virtual
 * device. The lists are only appended to and never cleared, so calling Load twice on one instance
 * doubles their contents.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class GroupItem : SimpleEquipmentObject
    {
        private readonly List<string> m_CameraUrns;
        private readonly List<string> m_DeviceUrns;
        private int m_ParentId;
        private readonly List<int> m_SequenceIds;
        private readonly EquipmentObjectBaseCollection<GroupShortcut> m_Shortcuts;
        private string m_BackgroundId = string.Empty;

        public int ParentId
        {
            get { return m_ParentId; }
            set
            {
                if (m_ParentId == value)
                    return;

                m_ParentId = value;
                RaisePropertyChanged(() => ParentId);
            }
        }

        public string BackgroundId
        {
            get { return m_BackgroundId; }
            set
            {
                if (m_BackgroundId == value)
                    return;

                m_BackgroundId = value;
                RaisePropertyChanged(() => BackgroundId);
            }
        }

        public List<string> DeviceUrns
        {
            get { return m_DeviceUrns; }
        }

        public List<string> CameraUrns
        {
            get { return m_CameraUrns; }
        }

        public List<int> SequenceIds
        {
            get { return m_SequenceIds; }
        }

        public EquipmentObjectBaseCollection<GroupShortcut> Shortcuts
        {
            get { return m_Shortcuts; }
        }

        public override XName NodeName
        {
            get { return "Group"; }
        }


        public GroupItem()
        {
            m_DeviceUrns = new List<string>();
            m_CameraUrns = new List<string>();
            m_SequenceIds = new List<int>();
            // The item name GroupShortcutID matches GroupShortcut.NodeName.
            m_Shortcuts = new EquipmentObjectBaseCollection<GroupShortcut>("GroupShortcutID");
        }


        public override void Load(XElement node)
        {
            if (node == null)
                return;

            base.Load(node);

            // Set through the property, so a change raises a notification.
            BackgroundId = GetElementAttribute(node, "BackgroundId");

            // ParentId falls back to 0 when the attribute is missing or not numeric. It is written
            // to the field directly, so no notification is raised.
            if (!int.TryParse(GetElementAttribute(node, "ParentId"), out m_ParentId))
                m_ParentId = 0;

            // Descendants searches at any depth, not only direct children, so DeviceURN elements
            // nested anywhere under the group are collected in document order.
            node.Descendants("DeviceURN").ToList().ForEach(d => DeviceUrns.Add(d.Value));

            this.Shortcuts.Load(node.Element("GroupShortcuts"));

            // A SequenceID text that is not an integer becomes 0 instead of being skipped, because
            // TryParse leaves id at 0 on failure. For example, texts 4, x and 7 give 4, 0 and 7.
            SequenceIds.AddRange(
                node.Descendants("SequenceID").ToList().Select(
                    s =>
                        {
                            int id;
                            int.TryParse(s.Value, out id);
                            return id;
                        }).ToArray());

            // Like DeviceURN, this searches all depths beneath the group.
            node.Descendants("CameraURN").ToList().ForEach(c => CameraUrns.Add(c.Value));

            // Set last, after base.Load, so whatever device type the base left there is replaced.
            this.DeviceType = DeviceType.VirtualDevice;
        }
    }
}
