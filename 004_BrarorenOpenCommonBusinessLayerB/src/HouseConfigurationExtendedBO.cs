/*
 * Root object of the XML house configuration document, which the XmlSerializer writes as a
 * HouseConfiguration element. Its child collections hold tariffs, profiles, groups, cameras,
 * device categories, house statuses, sequences and time programs, alongside server settings and
 * per-element-type versions. The constructor creates every list empty so callers can append
 * without null checks. Settings is not created there and stays null until it is assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization
{
    [XmlRoot(ElementName = "HouseConfiguration")]
    public class HouseConfigurationExtendedBO
    {
        #region Properties

        /// <summary>
        /// This is a public field, not a property, but the XmlSerializer still writes it as an
        /// attribute. New instances start at "1.0.0" unless a deserialized document supplies
        /// another value.
        /// </summary>
        [XmlAttribute]
        public string ConfigurationVersion = "1.0.0";

        public int ContainedElements
        {
            get;
            set;
        }

        /// <summary>
        /// Each list is written as a wrapper element named after the property, with one child per
        /// entry named by XmlArrayItem, for example a Versions element containing Version elements.
        /// </summary>
        [XmlArrayItem("Version")]
        public List<HouseConfigurationVersionExtendedBO> Versions
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ServerSettings")]
        public ServerSettingsBO Settings
        {
            get;
            set;
        }

        [XmlArrayItem("Tariff")]
        public List<PortalTariffBO> Tariffs
        {
            get;
            set;
        }

        [XmlArrayItem("Profile")]
        public List<PortalProfileBO> Profiles
        {
            get;
            set;
        }

        [XmlArrayItem("Group")]
        public List<PortalGroupBO> Groups
        {
            get;
            set;
        }

        [XmlArrayItem("Camera")]
        public List<PortalCameraBO> Cameras
        {
            get;
            set;
        }

        /// <summary>
        /// XmlArray renames the wrapper, so this list appears as a Devices element whose children
        /// are Category elements, not as a Categories element.
        /// </summary>
        [XmlArrayItem("Category")]
        [XmlArray(ElementName = "Devices")]
        public List<DeviceCategoryExtendedBO> Categories
        {
            get;
            set;
        }

        [XmlArrayItem("HouseStatus")]
        public List<PortalHouseStatusInstanceBO> HouseStatuses
        {
            get;
            set;
        }

        [XmlArrayItem("Sequence")]
        public List<PortalSequenceBO> Sequences
        {
            get;
            set;
        }

        [XmlArrayItem("TimePrograms")]
        public List<PortalTimeProgramBO> TimePrograms
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only the lists are created here; ContainedElements starts at 0 and Settings at null.
        /// </summary>
        public HouseConfigurationExtendedBO()
        {
            Versions = new List<HouseConfigurationVersionExtendedBO>();
            Groups = new List<PortalGroupBO>();
            Cameras = new List<PortalCameraBO>();
            Categories = new List<DeviceCategoryExtendedBO>();
            HouseStatuses = new List<PortalHouseStatusInstanceBO>();
            Sequences = new List<PortalSequenceBO>();
            Tariffs = new List<PortalTariffBO>();
            Profiles = new List<PortalProfileBO>();
            TimePrograms = new List<PortalTimeProgramBO>();
        }

        #endregion
    }
}
