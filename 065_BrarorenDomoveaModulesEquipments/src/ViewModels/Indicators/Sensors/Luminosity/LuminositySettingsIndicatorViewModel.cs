/*
 * Settings indicator for luminosity measures, built on MeasureSettingsIndicatorViewModel with
 * MeasureType.Luminosity and IndicatorType.TemperatureSettings; its one override chooses which
 * devices can be compared against.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Luminosity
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

    public class LuminositySettingsIndicatorViewModel : MeasureSettingsIndicatorViewModel
    {
        #region Constructors

        public LuminositySettingsIndicatorViewModel(string urn,
                                                    IHistoryWrapperService historyService,
                                                    IDeviceWrapperService deviceService)
            : base(urn, MeasureType.Luminosity, IndicatorType.TemperatureSettings, historyService, deviceService)
        {
        }

        #endregion

        #region Methods

        protected override List<DeviceItem> GetAllowedComparisonDevices()
        {
            // Offers luminosity sensors and HVAC units, in the order GetDevicesByTypes yields
            // them, copied by ToList into a new list on each call so the caller can change it
            // freely.
            return
                DeviceWrapper.GetDevicesByTypes(new List<DeviceType>
                                                    {
                                                        DeviceType.LuminositySensor,
                                                        DeviceType.HvacUnit
                                                    }).ToList();
        }

        #endregion
    }
}
