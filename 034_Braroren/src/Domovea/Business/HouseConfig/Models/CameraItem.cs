/*
 * Holds a camera device read from a house-configuration XML element. Load first reads everything
 * DeviceItem reads, then four boolean capability flags from attributes, then a nested list of
 * presets from the CameraPresets child. A flag falls back to false when its attribute is missing
 * or is not a boolean. The property setters raise a change notification only when the value
 * differs, but Load writes the backing fields directly through out parameters, so loading raises
 * no notifications for these flags.
 */
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class CameraItem : DeviceItem
    {
        private bool m_IsPanEnabled;
        private bool m_IsPresetEnabled;
        private bool m_IsTiltEnabled;
        private bool m_IsZoomEnabled;

        /// <summary>
        /// Created in the constructor and readonly, so a caller holding the Presets reference keeps
        /// seeing the same collection after Load.
        /// </summary>
        private readonly EquipmentObjectBaseCollection<CameraPreset> m_Presets;

        public bool IsZoomEnabled
        {
            get { return m_IsZoomEnabled; }
            set
            {
                if (m_IsZoomEnabled == value)
                    return;

                m_IsZoomEnabled = value;
                RaisePropertyChanged(() => IsZoomEnabled);
            }
        }

        public bool IsPanEnabled
        {
            get { return m_IsPanEnabled; }
            set
            {
                if (m_IsPanEnabled == value)
                    return;

                m_IsPanEnabled = value;
                RaisePropertyChanged(() => IsPanEnabled);
            }
        }

        public bool IsPresetEnabled
        {
            get { return m_IsPresetEnabled; }
            set
            {
                if (m_IsPresetEnabled == value)
                    return;

                m_IsPresetEnabled = value;
                RaisePropertyChanged(() => IsPresetEnabled);
            }
        }

        public bool IsTiltEnabled
        {
            get { return m_IsTiltEnabled; }
            set
            {
                if (m_IsTiltEnabled == value)
                    return;

                m_IsTiltEnabled = value;
                RaisePropertyChanged(() => IsTiltEnabled);
            }
        }

        public override XName NodeName
        {
            get { return "Camera"; }
        }

        public EquipmentObjectBaseCollection<CameraPreset> Presets
        {
            get { return m_Presets; }
        }

        public CameraItem()
        {
            // The argument is the item element name; for Group, Camera, Device and GroupShortcutID
            // elsewhere it equals the item type's NodeName.
            m_Presets = new EquipmentObjectBaseCollection<CameraPreset>("CameraPreset");
        }

        public override void Load(XElement node)
        {
            if (node == null)
                return;

            base.Load(node);

            // bool.TryParse accepts true or false in any letter case, with surrounding whitespace;
            // anything else, including a missing attribute, ends as false. For example, True gives
            // true and 1 gives false.
            if (!bool.TryParse(GetElementAttribute(node, "IsZoomEnabled"), out m_IsZoomEnabled))
            {
                m_IsZoomEnabled = false;
            }

            if (!bool.TryParse(GetElementAttribute(node, "IsPanEnabled"), out m_IsPanEnabled))
            {
                m_IsPanEnabled = false;
            }

            if (!bool.TryParse(GetElementAttribute(node, "IsTiltEnabled"), out m_IsTiltEnabled))
            {
                m_IsTiltEnabled = false;
            }

            if (!bool.TryParse(GetElementAttribute(node, "IsPresetEnabled"), out m_IsPresetEnabled))
            {
                m_IsPresetEnabled = false;
            }

            // node.Element returns null when there is no CameraPresets child, and that null is
            // passed straight to the collection's Load.
            m_Presets.Load(node.Element("CameraPresets"));
        }
    }
}
