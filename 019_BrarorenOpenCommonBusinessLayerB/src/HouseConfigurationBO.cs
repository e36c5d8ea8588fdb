using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The parts of the house configuration published to the portal and the clients. Only the
    /// sections flagged in ContainedElements are filled; every list starts empty.
    /// </summary>
    public class HouseConfigurationBO
    {
        public HouseConfigurationBO()
        {
            Devices = new List<PortalDeviceBO>();
            Cameras = new List<PortalCameraBO>();
            Groups = new List<PortalGroupBO>();
            HouseStatuses = new List<PortalHouseStatusInstanceBO>();
            Sequences = new List<PortalSequenceBO>();
            Profiles = new List<PortalProfileBO>();
            Tariffs = new List<PortalTariffBO>();
            TimePrograms = new List<PortalTimeProgramBO>();
        }

        /// <summary>
        /// The sections this configuration holds.
        /// </summary>
        public ElementTypeFlags ContainedElements { get; set; }

        public ServerSettingsBO ServerSettings { get; set; }

        public List<PortalDeviceBO> Devices { get; private set; }
        public List<PortalCameraBO> Cameras { get; private set; }
        public List<PortalGroupBO> Groups { get; private set; }
        public List<PortalHouseStatusInstanceBO> HouseStatuses { get; private set; }
        public List<PortalSequenceBO> Sequences { get; private set; }
        public List<PortalProfileBO> Profiles { get; private set; }
        public List<PortalTariffBO> Tariffs { get; private set; }
        public List<PortalTimeProgramBO> TimePrograms { get; private set; }
    }
}
