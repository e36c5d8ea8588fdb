/*
 * Settings indicator for speed measures: it passes the URN and services to
 * MeasureSettingsIndicatorViewModel with MeasureType.Speed and IndicatorType.TemperatureSettings,
 * and only narrows the devices available for comparison.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Speed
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

    public class SpeedSettingsIndicatorViewModel : MeasureSettingsIndicatorViewModel
    {
        #region Constructors

        public SpeedSettingsIndicatorViewModel(string urn,
                                               IHistoryWrapperService historyService,
                                               IDeviceWrapperService deviceService)
            : base(urn, MeasureType.Speed, IndicatorType.TemperatureSettings, historyService, deviceService)
        {
        }

        #endregion

        #region Methods

        protected override List<DeviceItem> GetAllowedComparisonDevices()
        {
            // Wind speed sensors and HVAC units are the allowed comparison devices; ToList hands
            // the caller a new list that it can change without altering the sequence the wrapper
            // returned.
            return
                DeviceWrapper.GetDevicesByTypes(new List<DeviceType>
                                                    {
                                                        DeviceType.WindSpeedSensor,
                                                        DeviceType.HvacUnit
                                                    }).ToList();
        }

        #endregion
    }
}
