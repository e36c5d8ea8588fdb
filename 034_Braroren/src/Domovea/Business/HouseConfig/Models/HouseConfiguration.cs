/*
 * Root model of the house configuration. The constructor builds one collection or settings object
 * per section. Load reads the version attribute and the ContainedElements value, then passes each
 * named child element to its section's Load. Sections load in a fixed order: versions, tariffs,
 * profiles, house statuses, server settings, groups, cameras, sequences and categories. The two
 * time-program sections come last, read from inside a TimePrograms child. Every section field is
 * readonly and created once, so section references stay the same across loads.
 */
using System.Xml.Linq;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class HouseConfiguration : HouseConfigurationObjectBase
    {
        private readonly EquipmentObjectBaseCollection<CameraItem> m_Cameras;

        private readonly EquipmentObjectBaseCollection<Category> m_Categories;
        private readonly EquipmentObjectBaseCollection<Program> m_Programs;
        private readonly EquipmentObjectBaseCollection<WeekModelItem> m_WeekModels;

        private string m_ConfigurationVersion = string.Empty;
        /// <summary>
        /// Stays 0 when the ContainedElements value is absent or not numeric.
        /// </summary>
        private int m_ContainedElements;
        private readonly EquipmentObjectBaseCollection<GroupItem> m_Groups;
        private readonly EquipmentObjectBaseCollection<HouseStatusElement> m_HouseStatuses;
        private readonly EquipmentObjectBaseCollection<UserProfile> m_Profiles;
        private readonly EquipmentObjectBaseCollection<SequenceItem> m_Sequences;
        private readonly ServerSettings m_ServerSettings;
        private readonly EquipmentObjectBaseCollection<Tarif> m_Tariffs;
        private readonly VersionCollection m_Versions;

        public HouseConfiguration()
        {
            // Unlike the generic collections below, VersionCollection is built without an item
            // element name.
            m_Versions = new VersionCollection();
            m_Tariffs = new EquipmentObjectBaseCollection<Tarif>("Tariff");
            m_Profiles = new EquipmentObjectBaseCollection<UserProfile>("Profile");
            m_Groups = new EquipmentObjectBaseCollection<GroupItem>("Group");
            // A single settings object rather than a collection, filled from the ServerSettings
            // child.
            m_ServerSettings = new ServerSettings();
            m_HouseStatuses = new EquipmentObjectBaseCollection<HouseStatusElement>("HouseStatus");
            m_Sequences = new EquipmentObjectBaseCollection<SequenceItem>("Sequence");
            m_Cameras = new EquipmentObjectBaseCollection<CameraItem>("Camera");
            m_Categories = new EquipmentObjectBaseCollection<Category>("Category");
            m_Programs = new EquipmentObjectBaseCollection<Program>("Program");
            m_WeekModels = new EquipmentObjectBaseCollection<WeekModelItem>("WeekModel");
        }

        public string ConfigurationVersion
        {
            get { return m_ConfigurationVersion; }
            set
            {
                if (m_ConfigurationVersion == value)
                    return;

                m_ConfigurationVersion = value;
                RaisePropertyChanged(() => ConfigurationVersion);
            }
        }

        public int ContainedElements
        {
            get { return m_ContainedElements; }
            set
            {
                if (m_ContainedElements == value)
                    return;

                m_ContainedElements = value;
                RaisePropertyChanged(() => ContainedElements);
            }
        }

        public VersionCollection Versions
        {
            get { return m_Versions; }
        }

        public EquipmentObjectBaseCollection<Tarif> Tariffs
        {
            get { return m_Tariffs; }
        }

        public EquipmentObjectBaseCollection<UserProfile> Profiles
        {
            get { return m_Profiles; }
        }

        public EquipmentObjectBaseCollection<GroupItem> Groups
        {
            get { return m_Groups; }
        }

        public EquipmentObjectBaseCollection<CameraItem> Cameras
        {
            get { return m_Cameras; }
        }

        public ServerSettings ServerSettings
        {
            get { return m_ServerSettings; }
        }

        public EquipmentObjectBaseCollection<HouseStatusElement> HouseStatuses
        {
            get { return m_HouseStatuses; }
        }

        public EquipmentObjectBaseCollection<SequenceItem> Sequences
        {
            get { return m_Sequences; }
        }

        public EquipmentObjectBaseCollection<Category> Categories
        {
            get { return m_Categories; }
        }

        public EquipmentObjectBaseCollection<Program> Programs
        {
            get { return m_Programs; }
        }

        public EquipmentObjectBaseCollection<WeekModelItem> WeekModels
        {
            get { return m_WeekModels; }
        }

        public override XName NodeName
        {
            get { return "HouseConfiguration"; }
        }

        public override void Load(XElement node)
        {
            if (node == null)
                return;

            base.Load(node);

            // Goes through the setter, so it raises a notification when the text differs.
            ConfigurationVersion = GetElementAttribute(node, "ConfigurationVersion");

            // Read through GetElementValue rather than as an attribute. TryParse writes the field
            // directly and leaves 0 on failure, with no change notification.
            int.TryParse(GetElementValue(node, "ContainedElements"), out m_ContainedElements);

			// Load versions
            Versions.Load(node.Element("Versions"));
            Tariffs.Load(node.Element("Tariffs"));
            Profiles.Load(node.Element("Profiles"));
            HouseStatuses.Load(node.Element("HouseStatuses"));

            // Loaded between house statuses and groups.
            ServerSettings.Load(node.Element("ServerSettings"));
            Groups.Load(node.Element("Groups"));
            Cameras.Load(node.Element("Cameras"));
            Sequences.Load(node.Element("Sequences"));
            // Categories are filled from the Devices element, not from a Categories element; each
            // Category then loads its own nested Devices child.
            Categories.Load(node.Element("Devices"));

            // Without a TimePrograms child, Load returns here. All earlier sections are already
            // loaded, and Programs and WeekModels are left untouched.
            XElement timePrograms = node.Element("TimePrograms");
            if (timePrograms == null)
                return;

            // Load programs
            Programs.Load(timePrograms.Element("Programs"));
            // Both Programs and WeekModels are looked up inside TimePrograms, not at the root.
            WeekModels.Load(timePrograms.Element("WeekModels"));
        }
    }
}
