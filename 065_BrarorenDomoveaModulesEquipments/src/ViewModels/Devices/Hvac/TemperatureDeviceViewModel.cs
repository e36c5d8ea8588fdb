/*
 * Drives the view of temperature-measuring devices: thermostats of several kinds and plain
 * temperature sensors. The constructor rejects any other device type, and Initialize then builds
 * the temperature indicator and control action that match the type, plus settings and history
 * indicators shared by all of them. A default set-points dialog is offered only when the device
 * properties report "IsAtc" and the view is in General mode, and the command's availability is
 * refreshed whenever either condition changes. Measure events are filtered to this device's URN
 * and measure type before they update readiness. Cleanup and activation changes are forwarded to
 * the temperature indicator when it exists.
 */
using System;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Temperature;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Evtarix.Localization;
using MeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;
using ContainerType = Braroren.Domovea.Modules.Equipments.Models.ContainerType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Hvac
{
    public class TemperatureDeviceViewModel : MeasureDeviceViewModel
    {
        #region Private Fields

        private TemperatureIndicatorViewModel m_TemperatureIndicator;

        /// <summary>
        /// Unique Id dialog opened 
        /// </summary>
        private Guid m_DialogId = Guid.Empty;

        #endregion


        #region Private Atc Stuff

        /// <summary>
        /// Assigned only for MixedThermostat365 in Initialize and shown as the content of the
        /// set-points dialog.
        /// </summary>
        private MixedAtcThermostatActionViewModel m_SetPointsActionViewModel;

        /// <summary>
        /// Set from the "IsAtc" device property in ApplyProperties; false until that property
        /// arrives.
        /// </summary>
        private bool m_IsSetPointsAllowed = false;

        private DelegateCommand m_ShowSetPointsSettingsCommand;

        #endregion

        #region Constructor

        public TemperatureDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
            : base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos, ContainerType.TemperatureDevice, MeasureType.Temperature)
        {

            // These six types are the same ones Initialize handles, so every accepted device gets
            // a temperature indicator.
            if (deviceInfos.DeviceType != DeviceType.Thermostat &&
                deviceInfos.DeviceType != DeviceType.Thermostat365 &&
                deviceInfos.DeviceType != DeviceType.HeatAndCoolThermostat &&
                deviceInfos.DeviceType != DeviceType.MixedThermostat &&
                deviceInfos.DeviceType != DeviceType.MixedThermostat365 &&
                deviceInfos.DeviceType != DeviceType.TemperatureSensor)
            {
                throw new InvalidOperationException("Bad DeviceType for this device type");
            }
        }

        #endregion

        #region Public Properties

        public TemperatureIndicatorViewModel TemperatureIndicator
        {
            get { return m_TemperatureIndicator; }
        }

        public MixedAtcThermostatActionViewModel SetPointsActionViewModel
        {
            get
            {
                return m_SetPointsActionViewModel;
            }
            set
            {
                m_SetPointsActionViewModel = value;
            }
        }

        public bool DisplaySetPointsActions
        {
            // Both conditions are needed: with IsAtc true but the view in a mode other than
            // General, this is false and the command is disabled.
            get { return m_IsSetPointsAllowed && ViewMode == MeasureDeviceViewMode.General; }
        }

        public bool IsSetPointsAllowed
        {
            get
            {
                return m_IsSetPointsAllowed;
            }
            set
            {
                if (m_IsSetPointsAllowed == value)
                {
                    return;
                }

                m_IsSetPointsAllowed = value;

                // DisplaySetPointsActions is derived from this flag, so it is announced too, and
                // the command re-queries CanShowSetPointsSettings.
                RaisePropertyChanged(() => IsSetPointsAllowed);
                RaisePropertyChanged(() => DisplaySetPointsActions);
                ShowSetPointsSettingsCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand ShowSetPointsSettingsCommand
        {
            // Its availability is tied to CanShowSetPointsSettings, which mirrors
            // DisplaySetPointsActions.
            get { return m_ShowSetPointsSettingsCommand ?? (m_ShowSetPointsSettingsCommand = new DelegateCommand(ShowSetPointsSettings, CanShowSetPointsSettings)); }
        }

        #endregion

        #region Protected Methods

        protected override void SetViewMode(MeasureDeviceViewMode viewMode, bool initializeGraphInGeneralView = false)
        {
            // The base call changes ViewMode first, so the derived visibility and command state
            // are refreshed afterwards.
            base.SetViewMode(viewMode, initializeGraphInGeneralView);
            RaisePropertyChanged(() => DisplaySetPointsActions);
            ShowSetPointsSettingsCommand.RaiseCanExecuteChanged();
        }

        protected bool CanShowSetPointsSettings()
        {
            return DisplaySetPointsActions;
        }

        #endregion

        #region Private Methods

        private void ShowSetPointsSettings()
        {
            // The close callback is empty, so the dialog result is not acted on here.
            m_DialogId = DialogBoxService.ShowDialog(
                "SetPointSetterView",
                Braroren.Domovea.Business.DialogService.DialogType.Info,
                DevicesResources.DefaultSetpoints,
                SetPointsActionViewModel,
                () => { });
        }


        protected override void OnMeasureInitializedEvent(Measure measure)
        {
            // Events for other devices, or for other measure types on this device, are ignored.
            if (measure.DeviceUrn != Urn || measure.Type != MeasureType)
            {
                return;
            }

            // Readiness simply follows whether the measure is enabled; a disabled measure marks
            // the view as not ready.
            HasActiveMeasure = measure.IsEnabled;
            IsMeasureReady = HasActiveMeasure;
        }

        protected override void OnMeasureChangedEvent(Measure measure)
        {
            if (measure.DeviceUrn != Urn || measure.Type != MeasureType)
            {
                return;
            }

            HasActiveMeasure = measure.IsEnabled;
            IsMeasureReady = HasActiveMeasure;

            // Unlike the initialized event, a change also reinitializes the measure data.
            OnInitializeMeasure(measure);
        }

        #endregion

        #region Virtual Methods overrides

        public override void Cleanup()
        {
            // The indicator is null until Initialize has run, so Cleanup may be called before
            // initialization.
            if (TemperatureIndicator != null)
            {
                TemperatureIndicator.Cleanup();
            }

            base.Cleanup();
        }

        /// <summary>
        /// Initializes the sub view model (mainly indicators and actions)
        /// </summary>
        public override void Initialize()
        {
            // Guards against adding the indicators and actions a second time.
            if (IsInitialized)
            {
                return;
            }

            base.Initialize();

            switch (Infos.DeviceType)
            {
                case DeviceType.Thermostat:
                    m_TemperatureIndicator = new ThermostatIndicatorViewModel(Infos.Urn, false);
                    Indicators.Add(m_TemperatureIndicator);

                    Actions.Add(new HeatThermostatActionViewModel(Urn));
                    break;

                case DeviceType.TemperatureSensor:
                    m_TemperatureIndicator = new TemperatureIndicatorViewModel(Infos.Urn);
                    Indicators.Add(m_TemperatureIndicator);
                    break;

                case DeviceType.HeatAndCoolThermostat:
                    m_TemperatureIndicator = new ThermostatIndicatorViewModel(Infos.Urn, true);
                    Indicators.Add(m_TemperatureIndicator);

                    Actions.Add(new HeatAndCoolThermostatActionViewModel(Urn));
                    break;

                // Thermostat365 is handled exactly like HeatAndCoolThermostat: a heat-and-cool
                // indicator and action.
                case DeviceType.Thermostat365:
                    m_TemperatureIndicator = new ThermostatIndicatorViewModel(Infos.Urn, true);
                    Indicators.Add(m_TemperatureIndicator);

                    Actions.Add(new HeatAndCoolThermostatActionViewModel(Urn));
                    break;

                case DeviceType.MixedThermostat:
                    m_TemperatureIndicator = new ThermostatIndicatorViewModel(Infos.Urn, IndicatorType.MixedThermostat);
                    Indicators.Add(m_TemperatureIndicator);

                    Actions.Add(new MixedThermostatActionViewModel(Urn));
                    break;

                case DeviceType.MixedThermostat365:
                    m_TemperatureIndicator = new ThermostatIndicatorViewModel(Infos.Urn, IndicatorType.MixedThermostat);
                    Indicators.Add(m_TemperatureIndicator);
                    
                    // Kept in the property as well as the action list so that the set-points
                    // dialog can show this same instance.
                    SetPointsActionViewModel = new MixedAtcThermostatActionViewModel(Urn);
                    Actions.Add(SetPointsActionViewModel);
                    break;

                default:
                    break;
            }

            // The settings and history indicators are created for every device type, including the
            // default case.
            MeasureSettingsIndicator = new TemperatureSettingsIndicatorViewModel(Infos.Urn, HistoryWrapper, DeviceService);
            HistoryIndicator = new MultiTemperatureSensorIndicatorViewModel(Infos.Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);

            // Reapplies the current mode so that the display flags and command state reflect the
            // newly built indicators.
            SetViewMode(ViewMode);
        }

        protected override void OnIsActiveChanged(bool isActiveState)
        {
            if (m_TemperatureIndicator != null)
            {
                // The indicator is updated before the base class handles the activation change.
                m_TemperatureIndicator.IsActive = isActiveState;
            }

            base.OnIsActiveChanged(isActiveState);

            // in case we activate a TemperatureSensor, we must initialize the viewmode
            if (isActiveState && ViewMode == MeasureDeviceViewMode.General && MeasureType == MeasureType.Temperature)
            {
                // Passing true asks the base class to set up the graph while in General view.
                SetViewMode(ViewMode, true);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (properties.Properties.ContainsKey("IsAtc"))
            {
                // The key is optional; when it is missing, the previous flag stays. The setter
                // raises notifications only when the value actually changes.
                IsSetPointsAllowed = Serializer.Deserialize<bool>(properties.Properties["IsAtc"]);
            }
        }

        #endregion
    }
}
