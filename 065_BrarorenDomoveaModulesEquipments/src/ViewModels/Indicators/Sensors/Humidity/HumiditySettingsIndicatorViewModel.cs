/*
 * Settings indicator for humidity measures: it passes the URN and services to
 * MeasureSettingsIndicatorViewModel with MeasureType.Humidity and
 * IndicatorType.TemperatureSettings, and limits which devices can be picked for comparison.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Humidity
{
    #region Usings

    using System.Collections.Generic;
    using System.Linq;

    using Business.HouseConfig.Models;
    using Business.History.Enums;

    using Infrastructure.Interfaces;

    using Measuring.Settings;
    using Models;
    using Open.Common.CommunicationLayer.Clients.Enumerations;

    #endregion

    public class HumiditySettingsIndicatorViewModel : MeasureSettingsIndicatorViewModel
    {
        #region Constructors

        public HumiditySettingsIndicatorViewModel(string urn,
                                                  IHistoryWrapperService historyService,
                                                  IDeviceWrapperService deviceService)
            : base(urn, MeasureType.Humidity, IndicatorType.TemperatureSettings, historyService, deviceService)
        {
        }

        #endregion

        #region Methods

        protected override List<DeviceItem> GetAllowedComparisonDevices()
        {
            // Only temperature sensors are offered; ToList copies the device wrapper's result into
            // a new list on each call.
            return DeviceWrapper.GetDevicesByTypes(new List<DeviceType> {DeviceType.TemperatureSensor}).ToList();
        }

        #endregion
    }
}
