/*
 * Sets up measure settings for a CO2 sensor by passing the CO2 measure type to the shared settings
 * base class. It also limits the devices offered for comparison to CO2 sensors.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Co2
{
    using System.Collections.Generic;
    using System.Linq;

    using Braroren.Domovea.Business.History.Enums;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Settings;
    using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;

    public class Co2SettingsIndicatorViewModel : MeasureSettingsIndicatorViewModel
    {
        public Co2SettingsIndicatorViewModel(string urn, IHistoryWrapperService historyService, IDeviceWrapperService deviceService)
            : base(urn, MeasureType.CO2, IndicatorType.TemperatureSettings, historyService, deviceService)
        {
        }

        protected override List<Business.HouseConfig.Models.DeviceItem> GetAllowedComparisonDevices()
        {
            // Asks the device wrapper for CO2Sensor devices only and copies them into a new list
            // with ToList, so the caller gets a fresh list it can change.
            var devices = DeviceWrapper
                .GetDevicesByTypes(new List<DeviceType> {DeviceType.CO2Sensor})
                .ToList();

            return devices;
        }
    }
}
