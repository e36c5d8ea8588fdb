/*
 * Temperature settings indicator that narrows which devices can be offered for comparison. The
 * constructor passes the urn and services to the base class, together with the temperature measure
 * type and the temperature settings indicator type. The override below supplies the comparison
 * devices by asking the device wrapper for a fixed set of device types.
 */
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Settings;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Temperature
{
    /// <summary>
    /// Holds no state of its own; it differs from the base only in the device types it allows for
    /// comparison.
    /// </summary>
    public class TemperatureSettingsIndicatorViewModel : MeasureSettingsIndicatorViewModel
    {
        #region Constructor
        /// <summary>
        /// Initialize a new <see cref="TemperatureSettingsIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The indicator urn</param>
        /// <param name="historyService">The history service</param>
        /// <param name="deviceService">The device service</param>
        public TemperatureSettingsIndicatorViewModel(string urn, IHistoryWrapperService historyService, IDeviceWrapperService deviceService)
            : base(urn, MeasureType.Temp, IndicatorType.TemperatureSettings, historyService, deviceService)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each call queries the device wrapper again and copies the result into a new list with
        /// ToList.
        /// </summary>
        protected override List<DeviceItem> GetAllowedComparisonDevices()
        {
            // Only these seven types are requested, so a new temperature-capable device type must
            // be added here to be included.
            return DeviceWrapper.GetDevicesByTypes(new List<DeviceType>
                                                   {
                                                       DeviceType.DetectionRadiateur,
                                                       DeviceType.SondeExterieur,
                                                       DeviceType.SondeRadiateur,
                                                       DeviceType.G100PVDesk,
                                                       DeviceType.ControleurRadiateur,
                                                       DeviceType.ControleurChauffageJaeger,
                                                       DeviceType.Thermostat2Zones
                                                   }).ToList();
        }

        #endregion

    }
}
