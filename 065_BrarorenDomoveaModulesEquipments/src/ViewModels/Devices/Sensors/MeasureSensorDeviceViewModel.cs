/*
 * Builds the view model for a sensor device that reports one kind of measure, accepting only CO2,
 * humidity, luminosity, wind and weather-station device types. The constructor rejects any other
 * type; Initialize then picks, per device type, a live indicator and, for every type but the
 * weather station, a history indicator and a measure-settings indicator, applies the current view
 * mode and hands over to the base class. The measure event overrides keep only measures whose URN
 * and type match this device, and copy the measure's enabled flag into HasActiveMeasure and
 * IsMeasureReady. When the view model becomes active in the default view mode, the view mode is
 * applied again for five listed measure types.
 */
using System;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Co2;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Humidity;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Luminosity;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Speed;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Weather;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Sensors
{
    #region Namespace
    /// <summary>
    ///   The measure sensor device type view model
    /// </summary>
    public class MeasureSensorDeviceViewModel : MeasureDeviceViewModel
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasureSensorDeviceViewModel" /> class.
        /// </summary>
        /// <param name="historyWrapperService">The history wrapper service.</param>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="clockService">The clock service.</param>
        /// <param name="serverWrapperService">The server wrapper service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <param name="measureType">Type of the measure.</param>
        /// <param name="containerType">Type of the container.</param>
        /// <exception cref="System.InvalidOperationException">Bad DeviceType for this device type</exception>
        public MeasureSensorDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos, MeasureType measureType, ContainerType containerType = ContainerType.MeasureSensorDevice)
            : base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos, containerType, measureType)
        {
            // Five device types are accepted and any other throws; this check runs after the base
            // constructor has already received the same infos.
            if (deviceInfos.DeviceType != DeviceType.CO2Sensor
                && deviceInfos.DeviceType != DeviceType.HumiditySensor
                && deviceInfos.DeviceType != DeviceType.LuminositySensor
                && deviceInfos.DeviceType != DeviceType.WindSensor
                && deviceInfos.DeviceType != DeviceType.WeatherStation)
            {
                throw new InvalidOperationException("Bad DeviceType for this device type");
            }
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the set points actions are displayed.
        /// </summary>
        /// <value>Always <c>false</c>.</value>
        public bool DisplaySetPointsActions
        {
            get
            {
                // Constant for this class, so set-point actions are never offered for any of the
                // sensor types handled here.
                return false;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Called when a measure of this device is initialized.
        /// </summary>
        /// <param name="measure">The measure.</param>
        protected override void OnMeasureInitializedEvent(Measure measure)
        {
            // Both URN and measure type must match, so a humidity measure for this very URN is
            // ignored when MeasureType is CO2.
            if (measure.DeviceUrn != Urn || measure.Type != MeasureType)
            {
                return;
            }

            // IsMeasureReady follows the enabled flag, so a disabled measure leaves the device
            // both without an active measure and not ready.
            HasActiveMeasure = measure.IsEnabled;
            IsMeasureReady = HasActiveMeasure;
        }

        /// <summary>
        /// Called when a measure of this device changed.
        /// </summary>
        /// <param name="measure">The measure.</param>
        protected override void OnMeasureChangedEvent(Measure measure)
        {
            // Same filter as the initialized handler: a measure for another device or another
            // measure type changes nothing.
            if (measure.DeviceUrn != Urn || measure.Type != MeasureType)
            {
                return;
            }

            HasActiveMeasure = measure.IsEnabled;
            IsMeasureReady = HasActiveMeasure;
            // Unlike the initialized handler, a change also reruns OnInitializeMeasure, and only
            // after both flags hold the new enabled state.
            OnInitializeMeasure(measure);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Repeat calls return here, so indicators are added to the shared collection only once
            // per instance.
            if (IsInitialized)
            {
                return;
            }

            // Each sensor case adds a live indicator to Indicators and sets HistoryIndicator and
            // MeasureSettingsIndicator, all built on Urn; the history indicator also takes the
            // device name, history, server, clock and device services.
            switch (Infos.DeviceType)
            {
                case DeviceType.LuminositySensor:
                {
                    Indicators.Add(new LuminosityIndicatorViewModel(Urn));
                    HistoryIndicator = new MultiLuminositySensorIndicatorViewModel(Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);
                    MeasureSettingsIndicator = new LuminositySettingsIndicatorViewModel(Urn, HistoryWrapper, DeviceService);
                    break;
                }

                case DeviceType.WindSensor:
                {
                    Indicators.Add(new WindIndicatorViewModel(Urn));
                    HistoryIndicator = new MultiSpeedSensorIndicatorViewModel(Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);
                    MeasureSettingsIndicator = new SpeedSettingsIndicatorViewModel(Urn, HistoryWrapper, DeviceService);
                    break;
                }

                case DeviceType.HumiditySensor:
                {
                    Indicators.Add(new HumidityIndicatorViewModel(Urn));
                    HistoryIndicator = new MultiHumiditySensorIndicatorViewModel(Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);
                    MeasureSettingsIndicator = new HumiditySettingsIndicatorViewModel(Urn, HistoryWrapper, DeviceService);
                    break;
                }

                case DeviceType.CO2Sensor:
                {
                    Indicators.Add(new Co2IndicatorViewModel(Urn));
                    HistoryIndicator = new MultiCo2SensorIndicatorViewModel(Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);
                    MeasureSettingsIndicator = new Co2SettingsIndicatorViewModel(Urn, HistoryWrapper, DeviceService);
                    break;
                }

                // The weather station gets only its live indicator; HistoryIndicator and
                // MeasureSettingsIndicator are not assigned in this case.
                case DeviceType.WeatherStation:
                {
                    Indicators.Add(new WeatherStationIndicatorViewModel(Urn));
                    break;
                }

                // Each of the five types accepted by the constructor has a case above, so this
                // throw is reached only when Infos.DeviceType is not one of them.
                default:
                    throw new Exception(string.Format("MeasureSensorDeviceViewModel - Method: Initialize - Device type {0} not handled.", Infos.DeviceType));
            }

            // The view mode is applied after the indicators above are assigned and before the base
            // class finishes initialization.
            SetViewMode(ViewMode);
            base.Initialize();
        }

        /// <summary>
        /// Called when the active state changed.
        /// </summary>
        /// <param name="isActiveState">if set to <c>true</c> the view model is active.</param>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            base.OnIsActiveChanged(isActiveState);

            // Only activation in the Default view mode triggers the refresh; deactivation just
            // runs the base handler.
            if (isActiveState && ViewMode == Models.Measuring.MeasureDeviceViewMode.Default)
            {
                // Only these five measure types get the refresh; any other MeasureType leaves the
                // view mode as it is.
                if (MeasureType == MeasureType.CO2
                    || MeasureType == MeasureType.Humidity
                    || MeasureType == MeasureType.Luminosity
                    || MeasureType == MeasureType.Speed
                    || MeasureType == MeasureType.Temperature)
                {
                    // The same mode is set again, this time with true as second argument, unlike
                    // the single-argument call made in Initialize.
                    SetViewMode(ViewMode, true);
                }
            }
        }
        #endregion Methods
    }
    #endregion Namespace end
}
