/*
 * Presents a measuring device as a view model that switches between a general view, a graphical
 * history view and a settings view. The constructor sorts the device type into a category and
 * subscribes to shared measure events. The handlers for those events set HasActiveMeasure and
 * IsMeasureReady, and their setters refresh the allowed flags and the CanExecute states that gate
 * the three view commands. Each command goes through SetViewMode, which changes ViewMode at once
 * and, after a delay, picks the history indicator's period, then activates and initializes it.
 * SaveGraphicalPeriod and InitializePeriod keep the period chosen in the graph view while the
 * general view shows a day, and Cleanup undoes the subscriptions.
 */
using System;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Events.History;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Settings;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Co2;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Humidity;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Luminosity;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Speed;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Temperature;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Measuring
{
    /// <summary>
    /// The base class of the &quot;multi-measurement&quot; devices viewmodel.
    /// </summary>
    public class MeasureDeviceViewModel : DeviceViewModelBase
    {
        /// <summary>
        /// The type of measurement of the device.
        /// </summary>
        MeasureDeviceViewMode m_ViewMode;
        /// <summary>
        /// True if the device has an active measure.
        /// False otherwise.
        /// </summary>
        bool m_HasActiveMeasure;
        /// <summary>
        /// Gets/Sets the value indicating the measure is ready to use: gradation time and unit set.
        /// </summary>
        bool m_IsMeasureReady;
        /// <summary>
        /// The category of the device.
        /// </summary>
        readonly DeviceCategory m_DeviceCategory;
        /// <summary>
        /// The type of measure performed by this device
        /// </summary>
        readonly MeasureType m_MeasureType;
        /// <summary>
        /// The settings indicator viewmodel.
        /// </summary>
        MeasureSettingsIndicatorViewModel m_MeasureSettingsIndicator;
        /// <summary>
        /// The history indicator viewmodel.
        /// </summary>
        DeviceIndicatorViewModelBase m_HistoryIndicator;
        /// <summary>
        /// True if this device allow energy calcul
        /// </summary>
        bool? m_EnergyEnabled;
        /// <summary>
        /// True if this device allow consumption calcul
        /// </summary>
        bool? m_ConsumptionEnabled;
        /// <summary>
        /// Value inidicating if the IsShowDayGraphicalDataAllowed is allowed.
        /// </summary>
        bool m_IsShowDayGraphicalDataAllowed;

        /// <summary>
        /// ShowGraphicalData command.
        /// </summary>
        DelegateCommand m_ShowGraphicalDataCommandCommand;

        /// <summary>
        /// ShowSettings command.
        /// </summary>
        DelegateCommand m_ShowSettingsCommand;

        /// <summary>
        /// ShowGeneralDetailsCommand command.
        /// </summary>
        DelegateCommand m_ShowGeneralDetailsCommand;

        /// <summary>
        /// The history query service.
        /// </summary>
        readonly IHistoryWrapperService m_HistoryWrapperService;

        /// <summary>
        /// Clock service.
        /// </summary>
        readonly IClockService m_ClockService;

        /// <summary>
        /// Server wrapper service.
        /// </summary>
        readonly IServerWrapperService m_ServerWrapperService;

        #region Constructors.
        /// <summary>
        /// Initializes a new instance of the class <see cref="MeasureDeviceViewModel"/>.
        /// </summary>
        /// <param name="historyWrapperService">The history wrapper service.</param>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="clockService">The clock service.</param>
        /// <param name="serverWrapperService">The Server wrapper service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <param name="containerType">The container type.</param>
        /// <param name="measureType">The measure type to apply.</param>
        protected MeasureDeviceViewModel(IHistoryWrapperService historyWrapperService,
                                         IProfileWrapperService profileWrapperService,
                                         IDeviceWrapperService deviceWrapperService,
                                         ISizeService sizeService,
                                         ICachedResourceService cachedResourceService,
                                         IClockService clockService,
                                         IServerWrapperService serverWrapperService,
                                         DeviceItem deviceInfos,
                                         ContainerType containerType,
                                         MeasureType measureType)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, containerType)
        {
            // Only the history, server and clock services are checked here; the other services go
            // to the base constructor. deviceInfos.DeviceType is read below without a local null
            // check.
            ThrowHelper.TryIfNullThrowArgumentNullException(historyWrapperService, "historyWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_HistoryWrapperService = historyWrapperService;
            m_MeasureType = measureType;
            m_ClockService = clockService;
            m_ServerWrapperService = serverWrapperService;

            // Maps the device type to the category that IsShowSettingsAllowed reads later. Any
            // type outside the three groups throws, so a new measuring device type must be added
            // to a group here before a view model can be built for it.
            switch (deviceInfos.DeviceType)
            {
                case DeviceType.SolarPower:
                case DeviceType.WindPower:
                case DeviceType.PVPower:
                case DeviceType.BatteryStateOfCharge:
                case DeviceType.HydrogenPower:

                    // Example: a PVPower device lands here; it is not Consumption, so settings
                    // access for it depends on HasActiveMeasure.
                    m_DeviceCategory = DeviceCategory.Production;

                    break;

                case DeviceType.WaterFlowMeter:
                case DeviceType.WaterPulses:
                case DeviceType.GasPulses:
                case DeviceType.ElectricPower:
                case DeviceType.ElectricPulses:
                case DeviceType.GasFlowMeterDigimag:
                case DeviceType.GasFlowMeter:
                case DeviceType.SunSpec710:
                case DeviceType.SunSpec712:
                case DeviceType.SunSpec713:

                    // Consumption devices may open the settings view even when no measure is
                    // active yet.
                    m_DeviceCategory = DeviceCategory.Consumption;

                    break;

                case DeviceType.PulseWeatherWindDir:
                case DeviceType.PulseWeatherWindSpeed:
                case DeviceType.SunSpec714:
                case DeviceType.SunSpec802:
                case DeviceType.SunSpec804:
                case DeviceType.SunSpec124:

                    // Unknown-category devices follow the same settings rule as Production ones:
                    // they need an active measure.
                    m_DeviceCategory = DeviceCategory.Unknown;
                    break;

                default:
                    throw new InvalidOperationException("Bad DeviceType for this device type");
            }

            // Abonnements
            EventAggregator.GetEvent<MeasureInitializedEvent>().Subscribe(OnMeasureInitializedEvent);
            // The events are shared by all devices, so each handler filters on this device's Urn
            // and measure type. Cleanup unsubscribes these same three delegates.
            EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(OnMeasureChangedEvent);
            EventAggregator.GetEvent<MeasuresInvalidatedEvent>().Subscribe(OnMeasuresInvalidatedEvent);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the settings indicator.
        /// </summary>
        public MeasureSettingsIndicatorViewModel MeasureSettingsIndicator
        {
            // Assigned by subclasses; Cleanup, OnIsActiveChanged and ApplyProperties forward to it
            // only when it is non-null.
            get { return m_MeasureSettingsIndicator; }
            protected set
            {
                m_MeasureSettingsIndicator = value;
                RaisePropertyChanged(() => MeasureSettingsIndicator);
            }
        }

        /// <summary>
        /// Gets the boolean if measure is existing.
        /// </summary>
        public bool HasMeasure
        {
            // Yields false while no settings indicator has been assigned, so bindings can read it
            // before a subclass sets one.
            get { return MeasureSettingsIndicator != null && MeasureSettingsIndicator.HasMeasure; }
        }

        /// <summary>
        /// True if the measure hasn a gradation time.
        /// False otherwise.
        /// </summary>
        public bool HasActiveMeasure
        {
            get { return m_HasActiveMeasure; }
            protected set
            {
                // Equal values return early, so the chain of notifications below fires only on a
                // real change.
                if (m_HasActiveMeasure == value)
                {
                    return;
                }

                m_HasActiveMeasure = value;
                RaisePropertyChanged(() => HasActiveMeasure);
                // Both allowed flags and both commands read HasActiveMeasure, so they are
                // refreshed here; without this the UI would keep stale enabled states.
                RaisePropertyChanged(() => IsShowGraphicalDataAllowed);
                ShowGraphicalDataCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsShowSettingsAllowed);
                ShowSettingsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets/Sets the value indicating the measure is ready to use: gradation time and unit set.
        /// </summary>
        public bool IsMeasureReady
        {
            get { return m_IsMeasureReady; }
            set
            {
                // Same early return as HasActiveMeasure: notification happens only on change.
                if (m_IsMeasureReady == value)
                {
                    return;
                }

                m_IsMeasureReady = value;
                RaisePropertyChanged(() => IsMeasureReady);
                // Only the graph command reads IsMeasureReady, through CanShowGraphicalData;
                // settings access does not depend on it.
                ShowGraphicalDataCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the value indicating if the IsShowGraphicalDataAllowed is allowed.
        /// </summary>
        public bool IsShowGraphicalDataAllowed
        {
            get
            {
                // Three conditions: the graph view is not already shown, the device is not a
                // GasFlowMeter, and a measure is active. Example: an ElectricPower device with an
                // active measure in General view yields true; the same device in Graphical view
                // yields false.
                return ViewMode != MeasureDeviceViewMode.Graphical
                       && Infos.DeviceType != DeviceType.GasFlowMeter
                       && HasActiveMeasure;
            }
        }

        /// <summary>
        /// Gets/Sets the value indicating if the IsShowDayGraphicalDataAllowed is allowed
        /// </summary>
        public bool IsShowDayGraphicalDataAllowed
        {
            get
            {
                return m_IsShowDayGraphicalDataAllowed;
            }
            set
            {
                // Changed only from the delayed action in SetViewMode, which recomputes it after
                // each mode switch.
                if (m_IsShowDayGraphicalDataAllowed != value)
                {
                    m_IsShowDayGraphicalDataAllowed = value;

                    RaisePropertyChanged(() => IsShowDayGraphicalDataAllowed);
                }
            }
        }

        /// <summary>
        /// Gets the value indicating if the IsShowSettingsAllowed is allowed.
        /// </summary>
        public bool IsShowSettingsAllowed
        {
            get
            {
                // The checks run in order and the first match decides. A missing profile, or a
                // profile without sequence edition, blocks settings in every mode.
                if (ProfileService.CurrentProfile == null || !ProfileService.CurrentProfile.IsSequenceEditionAllowed)
                {
                    return false;
                }

                // The settings view is already shown, so the command is disabled.
                if (ViewMode == MeasureDeviceViewMode.Settings)
                {
                    return false;
                }

                // In a weather container, settings open only from the graph view, whatever the
                // category or active measure.
                if (ContainerType == ContainerType.WeatherDevice)
                {
                    return ViewMode == MeasureDeviceViewMode.Graphical;
                }

                // Example: an ElectricPower device (Consumption) in General view with an editing
                // profile gets true even with no active measure. A SolarPower device (Production)
                // in the same state gets false until HasActiveMeasure becomes true.
                return m_DeviceCategory == DeviceCategory.Consumption || HasActiveMeasure;
            }
        }

        /// <summary>
        /// Gets the value of the history wrapper service.
        /// </summary>
        public IHistoryWrapperService HistoryWrapper { get { return m_HistoryWrapperService; } }

        /// <summary>
        /// Gets the value of the server wrapper service.
        /// </summary>
        public IServerWrapperService ServerWrapper { get { return m_ServerWrapperService; } }

        /// <summary>
        /// Gets the type of view.
        /// </summary>
        public MeasureDeviceViewMode ViewMode
        {
            get { return m_ViewMode; }
            set
            {
                if (m_ViewMode == value)
                {
                    return;
                }

                // Only the Graphical to General change saves the period, and it runs while
                // m_ViewMode still holds Graphical. A change from Graphical to Settings saves
                // nothing.
                if (m_ViewMode == MeasureDeviceViewMode.Graphical && value == MeasureDeviceViewMode.General)
                {
                    // Sauvegarde de la période pour l'affichage graphique.
                    SaveGraphicalPeriod();
                }

                m_ViewMode = value;
                RaisePropertyChanged(() => ViewMode);
                // Both allowed flags read ViewMode, and all three command predicates depend on it,
                // so each one is refreshed.
                RaisePropertyChanged(() => IsShowGraphicalDataAllowed);
                RaisePropertyChanged(() => IsShowSettingsAllowed);
                ShowSettingsCommand.RaiseCanExecuteChanged();
                ShowGraphicalDataCommand.RaiseCanExecuteChanged();
                ShowGeneralDetailsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the value of the clock service.
        /// </summary>
        public IClockService ClockService { get { return m_ClockService; } }

        /// <summary>
        /// Gets/Sets the history container in case of graphical view displayed.
        /// </summary>
        public DeviceIndicatorViewModelBase HistoryIndicator
        {
            get { return m_HistoryIndicator; }
            protected set
            {
                // The outgoing indicator is only set inactive here, not cleaned up. There is no
                // equality check, so assigning the current instance again also sets its IsActive
                // to false.
                if (m_HistoryIndicator != null)
                {
                    m_HistoryIndicator.IsActive = false;
                }

                m_HistoryIndicator = value;
                RaisePropertyChanged(() => HistoryIndicator);
            }
        }

        /// <summary>
        /// Gets the type of measure.
        /// </summary>
        public MeasureType MeasureType { get { return m_MeasureType; } }

        /// <summary>
        /// Gets the value indicating if the energy is enabled or not.
        /// </summary>
        public bool EnergyEnabled
        {
            get
            {
                // Computed once from the first indicator that implements
                // IEnergyIndicatorViewModel, then cached. It is false when there is no such
                // indicator, and indicators added after the first read do not change the cached
                // value.
                if (!m_EnergyEnabled.HasValue)
                {
                    var indicator = Indicators.OfType<IEnergyIndicatorViewModel>().FirstOrDefault();
                    m_EnergyEnabled = indicator != null && indicator.EnergyEnabled;
                }

                return m_EnergyEnabled.Value;
            }
        }

        /// <summary>
        /// Gets the value indicating if the consumption is enabled or not.
        /// </summary>
        public bool ConsumptionEnabled
        {
            get
            {
                // Same lazy, one-time lookup as EnergyEnabled, using the first flow and
                // consumption meter indicator.
                if (!m_ConsumptionEnabled.HasValue)
                {
                    var indicator = Indicators.OfType<IFlowAndConsumptionMeterIndicatorViewModel>().FirstOrDefault();
                    m_ConsumptionEnabled = indicator != null && indicator.ConsumptionEnabled;
                }

                return m_ConsumptionEnabled.Value;
            }
        }

        /// <summary>
        /// Affiche le graphique.
        /// </summary>
        public DelegateCommand ShowGraphicalDataCommand
        {
            get
            {
                // Created on first access and reused, so the RaiseCanExecuteChanged calls
                // elsewhere reach the same instance the view bound to. Whether it can run follows
                // the virtual CanShowGraphicalData.
                return m_ShowGraphicalDataCommandCommand ?? (m_ShowGraphicalDataCommandCommand = new DelegateCommand(() =>
                {
                    SetViewMode(MeasureDeviceViewMode.Graphical);
                }, CanShowGraphicalData));
            }
        }

        /// <summary>
        /// Affiche les paramètres du graphique.
        /// </summary>
        public DelegateCommand ShowSettingsCommand
        {
            get
            {
                // Lazily created like the graph command; whether it can run follows
                // CanShowSettings.
                return m_ShowSettingsCommand ?? (m_ShowSettingsCommand = new DelegateCommand(() =>
                {
                    SetViewMode(MeasureDeviceViewMode.Settings);
                }, CanShowSettings));
            }
        }

        /// <summary>
        /// Affiche les détails généraux de l'équipement.
        /// </summary>
        public DelegateCommand ShowGeneralDetailsCommand
        {
            get
            {
                return m_ShowGeneralDetailsCommand ?? (m_ShowGeneralDetailsCommand = new DelegateCommand(() =>
                {
                    // Passing true makes SetViewMode also initialize the history graph in the
                    // general view, except for VariationTemperature measures.
                    SetViewMode(MeasureDeviceViewMode.General, true);
                }, CanShowGeneralDetails));
            }
        }
        #endregion

        #region Base methods
        /// <summary>
        /// Initializes the device.
        /// </summary>
        public override void Initialize()
        {
            // Repeated calls return early and skip base initialization.
            if (IsInitialized)
            {
                return;
            }

            base.Initialize();
        }
        #endregion region

        #region Methods

        /// <summary>
        /// Indicates if we can access to the graphical view.
        /// </summary>
        /// <returns>True if the graphical view can be activate, false otherwise.</returns>
        protected virtual bool CanShowGraphicalData()
        {
            // A history indicator is required because SetViewMode does nothing when
            // HistoryIndicator is null.
            return IsShowGraphicalDataAllowed && IsMeasureReady && HistoryIndicator != null;
        }

        /// <summary>
        /// Indicates if the user can access to the settings view.
        /// </summary>
        /// <returns>True if the can access to the settings view, false otherwise.</returns>
        protected virtual bool CanShowSettings()
        {
            // Same rule as the bound IsShowSettingsAllowed flag, so the button state and the
            // visibility binding agree.
            return IsShowSettingsAllowed;
        }

        /// <summary>
        /// Indicates if the user can access to the general view.
        /// </summary>
        /// <returns>True if the can access to the general view, false otherwise.</returns>
        protected virtual bool CanShowGeneralDetails()
        {
            // The only rule for the general view is that it is not already shown.
            return ViewMode != MeasureDeviceViewMode.General;
        }

        /// <summary>
        /// Sets the current viewmode.
        /// </summary>
        /// <param name="viewMode">The view mode to set.</param>
        protected virtual void SetViewMode(MeasureDeviceViewMode viewMode)
        {
            // Delegates with initializeGraphInGeneralView set to false, so the history indicator
            // is initialized only in the graph view.
            SetViewMode(viewMode, false);
        }

        /// <summary>
        /// Sets the current viewmode.
        /// </summary>
        /// <param name="viewMode">The view mode to set.</param>
        /// <param name="initializeGraphInGeneralView">Indicates if the HistoryViewModel must be init in GeneralView.</param>
        protected virtual void SetViewMode(MeasureDeviceViewMode viewMode, bool initializeGraphInGeneralView)
        {
            // With no history indicator, no view mode can be set, including General and Settings.
            if (HistoryIndicator == null)
            {
                return;
            }

            // The mode changes immediately, so commands and allowed flags update at once; the
            // period and indicator work below is deferred.
            ViewMode = viewMode;

            // Lancement de la vue.
            ThreadingHelper.ExecuteDelayedAction(
                150,
                () =>
                {
                    // ViewMode is read again when the delayed action runs, so a mode set in
                    // between wins. Because && binds tighter than ||, this means Graphical, or
                    // (flag set and General and not VariationTemperature). Example:
                    // ShowGeneralDetailsCommand on a VariationTemperature measure switches to
                    // General without reinitializing the graph.
                    if (ViewMode == MeasureDeviceViewMode.Graphical || initializeGraphInGeneralView
                        && ViewMode == MeasureDeviceViewMode.General && this.MeasureType != MeasureType.VariationTemperature)
                    {
                        // Initialisation de la période
                        InitializePeriod();

                        // Initialisation de la VM associée.
                        HistoryIndicator.IsActive = true;
                        // The period is chosen before the indicator is activated and initialized,
                        // so the indicator loads history for the selected period.
                        HistoryIndicator.Initialize();
                    }

                    // Recomputed after every mode change: true only in General, for the listed
                    // device types, with an active measure. Example: a PVPower device with an
                    // active measure moving to General gets true; moving to Graphical or Settings
                    // resets it to false.
                    IsShowDayGraphicalDataAllowed = ViewMode == MeasureDeviceViewMode.General
                                                    && (Infos.DeviceType == DeviceType.SolarPower
                                                        || Infos.DeviceType == DeviceType.WindPower
                                                        || Infos.DeviceType == DeviceType.PVPower
                                                        || Infos.DeviceType == DeviceType.BatteryStateOfCharge
                                                        || Infos.DeviceType == DeviceType.PulseWeatherWindDir
                                                        || Infos.DeviceType == DeviceType.SunSpec713
                                                        || Infos.DeviceType == DeviceType.SunSpec712
                                                        || Infos.DeviceType == DeviceType.SunSpec710)
                                                    && HasActiveMeasure;
                });
        }

        /// <summary>
        /// Saves the period for graphical view.
        /// </summary>
        void SaveGraphicalPeriod()
        {
            // Indicator types are tried in order. The first match copies its current period into
            // GraphicalPeriodViewMode and returns, and any other indicator type stores nothing.
            // This is called from the ViewMode setter while the old mode is still Graphical.
            var multiCo2SensorIndicatorViewModel = HistoryIndicator as MultiCo2SensorIndicatorViewModel;
            if (multiCo2SensorIndicatorViewModel != null)
            {
                multiCo2SensorIndicatorViewModel.GraphicalPeriodViewMode = multiCo2SensorIndicatorViewModel.SelectedPeriodViewMode;
                return;
            }

            var multiHumiditySensorIndicatorViewModel = HistoryIndicator as MultiHumiditySensorIndicatorViewModel;
            if (multiHumiditySensorIndicatorViewModel != null)
            {
                multiHumiditySensorIndicatorViewModel.GraphicalPeriodViewMode = multiHumiditySensorIndicatorViewModel.SelectedPeriodViewMode;
                return;
            }

            var multiLuminositySensorIndicatorViewModel = HistoryIndicator as MultiLuminositySensorIndicatorViewModel;
            if (multiLuminositySensorIndicatorViewModel != null)
            {
                multiLuminositySensorIndicatorViewModel.GraphicalPeriodViewMode = multiLuminositySensorIndicatorViewModel.SelectedPeriodViewMode;
                return;
            }

            var multiSpeedSensorIndicatorViewModel = HistoryIndicator as MultiSpeedSensorIndicatorViewModel;
            if (multiSpeedSensorIndicatorViewModel != null)
            {
                multiSpeedSensorIndicatorViewModel.GraphicalPeriodViewMode = multiSpeedSensorIndicatorViewModel.SelectedPeriodViewMode;
                return;
            }

            var multiTemperatureSensorIndicatorViewModel = HistoryIndicator as MultiTemperatureSensorIndicatorViewModel;
            if (multiTemperatureSensorIndicatorViewModel != null)
            {
                multiTemperatureSensorIndicatorViewModel.GraphicalPeriodViewMode = multiTemperatureSensorIndicatorViewModel.SelectedPeriodViewMode;
                return;
            }

            // Last candidate; an indicator of none of these six types is left unchanged.
            var indicator = HistoryIndicator as EnergyConsumptionIndicatorViewModel;
            if (indicator != null)
            {
                // Mémorisation de la période.
                indicator.GraphicalPeriodViewMode = indicator.SelectedPeriodViewMode;
            }
        }

        /// <summary>
        /// Initialize the period.
        /// </summary>
        void InitializePeriod()
        {
            // Works on the same six indicator types as SaveGraphicalPeriod. General selects the
            // Day period, Graphical restores the saved graph period, and Settings changes nothing.
            // Round trip: picking a month in the graph view, switching to General saves the month
            // and shows Day, and going back to Graphical selects the month again.
            var multiCo2SensorIndicatorViewModel = HistoryIndicator as MultiCo2SensorIndicatorViewModel;
            if (multiCo2SensorIndicatorViewModel != null)
            {
                if (ViewMode == MeasureDeviceViewMode.General)
                {
                    // FirstOrDefault yields null when the indicator offers no Day period, and that
                    // null is then assigned as the selection.
                    multiCo2SensorIndicatorViewModel.SelectedPeriodViewMode = multiCo2SensorIndicatorViewModel.Periods.FirstOrDefault(
                       p => p.PeriodType == PeriodViewMode.Day);
                }
                else
                {
                    if (ViewMode == MeasureDeviceViewMode.Graphical)
                    {
                        // GraphicalPeriodViewMode holds whatever SaveGraphicalPeriod last stored;
                        // before any save it is the indicator's own initial value.
                        multiCo2SensorIndicatorViewModel.SelectedPeriodViewMode = multiCo2SensorIndicatorViewModel.GraphicalPeriodViewMode;
                    }
                }
            }
            else
            {
                // The nested else chain means each type is tried only when every earlier cast
                // failed, matching the order used in SaveGraphicalPeriod.
                var multiHumiditySensorIndicatorViewModel = HistoryIndicator as MultiHumiditySensorIndicatorViewModel;
                if (multiHumiditySensorIndicatorViewModel != null)
                {
                    if (ViewMode == MeasureDeviceViewMode.General)
                    {
                        multiHumiditySensorIndicatorViewModel.SelectedPeriodViewMode = multiHumiditySensorIndicatorViewModel.Periods.FirstOrDefault(
                            p => p.PeriodType == PeriodViewMode.Day);
                    }
                    else
                    {
                        if (ViewMode == MeasureDeviceViewMode.Graphical)
                        {
                            multiHumiditySensorIndicatorViewModel.SelectedPeriodViewMode = multiHumiditySensorIndicatorViewModel.GraphicalPeriodViewMode;
                        }
                    }
                }
                else
                {
                    var multiLuminositySensorIndicatorViewModel = HistoryIndicator as MultiLuminositySensorIndicatorViewModel;
                    if (multiLuminositySensorIndicatorViewModel != null)
                    {
                        if (ViewMode == MeasureDeviceViewMode.General)
                        {
                            multiLuminositySensorIndicatorViewModel.SelectedPeriodViewMode = multiLuminositySensorIndicatorViewModel.Periods.FirstOrDefault(
                                p => p.PeriodType == PeriodViewMode.Day);
                        }
                        else
                        {
                            if (ViewMode == MeasureDeviceViewMode.Graphical)
                            {
                                multiLuminositySensorIndicatorViewModel.SelectedPeriodViewMode = multiLuminositySensorIndicatorViewModel.GraphicalPeriodViewMode;
                            }
                        }
                    }
                    else
                    {
                        var multiSpeedSensorIndicatorViewModel = HistoryIndicator as MultiSpeedSensorIndicatorViewModel;
                        if (multiSpeedSensorIndicatorViewModel != null)
                        {
                            if (ViewMode == MeasureDeviceViewMode.General)
                            {
                                multiSpeedSensorIndicatorViewModel.SelectedPeriodViewMode = multiSpeedSensorIndicatorViewModel.Periods.FirstOrDefault(
                                    p => p.PeriodType == PeriodViewMode.Day);
                            }
                            else
                            {
                                if (ViewMode == MeasureDeviceViewMode.Graphical)
                                {
                                    multiSpeedSensorIndicatorViewModel.SelectedPeriodViewMode = multiSpeedSensorIndicatorViewModel.GraphicalPeriodViewMode;
                                }
                            }
                        }
                        else
                        {
                            var multiTemperatureSensorIndicatorViewModel = HistoryIndicator as MultiTemperatureSensorIndicatorViewModel;
                            if (multiTemperatureSensorIndicatorViewModel != null)
                            {
                                if (ViewMode == MeasureDeviceViewMode.General)
                                {
                                    multiTemperatureSensorIndicatorViewModel.SelectedPeriodViewMode = multiTemperatureSensorIndicatorViewModel.Periods.FirstOrDefault(
                                        p => p.PeriodType == PeriodViewMode.Day);
                                }
                                else
                                {
                                    if (ViewMode == MeasureDeviceViewMode.Graphical)
                                    {
                                        multiTemperatureSensorIndicatorViewModel.SelectedPeriodViewMode = multiTemperatureSensorIndicatorViewModel.GraphicalPeriodViewMode;
                                    }
                                }
                            }
                            else
                            {
                                // Same pattern for the energy consumption indicator, reached only
                                // when none of the five sensor types matched.
                                var indicator = HistoryIndicator as EnergyConsumptionIndicatorViewModel;
                                if (indicator != null)
                                {
                                    if (ViewMode == MeasureDeviceViewMode.General)
                                    {
                                        // On positionne la bonne période : jour
                                        indicator.SelectedPeriodViewMode = indicator.Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.Day);
                                    }
                                    else
                                    {
                                        if (ViewMode == MeasureDeviceViewMode.Graphical)
                                        {
                                            // On positionne la bonne période associé à la vue en cours (ici par ex., vue graph.)
                                            indicator.SelectedPeriodViewMode = indicator.GraphicalPeriodViewMode;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the measure getter.
        /// </summary>
        /// <param name="measure">The measure initialized.</param>
        protected virtual void OnInitializeMeasure(Measure measure)
        {
        }

        /// <summary>
        /// Initializes the measure config (for selection)
        /// </summary>
        public virtual void InitMeasureConfiguration()
        {
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Release all ressources attached to this.
        /// </summary>
        public override void Cleanup()
        {
            // Désabonnements.
            EventAggregator.GetEvent<MeasureInitializedEvent>().Unsubscribe(OnMeasureInitializedEvent);
            // Removes the delegates registered in the constructor, so the aggregator stops routing
            // measure events to this instance.
            EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureChangedEvent);
            EventAggregator.GetEvent<MeasuresInvalidatedEvent>().Unsubscribe(OnMeasuresInvalidatedEvent);

            // Child indicators are cleaned up before the base class, which runs last.
            if (MeasureSettingsIndicator != null)
            {
                MeasureSettingsIndicator.Cleanup();
            }

            if (HistoryIndicator != null)
            {
                HistoryIndicator.Cleanup();
            }

            base.Cleanup();
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Passes the active state to every action and indicator, then to the two indicators held
        /// separately, before the base handles its own state. ToList takes a snapshot of each
        /// collection before iterating over it.
        /// </summary>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            Actions.ToList().ForEach(a => a.IsActive = isActiveState);
            Indicators.ToList().ForEach(i => i.IsActive = isActiveState);

            if (MeasureSettingsIndicator != null)
            {
                MeasureSettingsIndicator.IsActive = isActiveState;
            }

            if (HistoryIndicator != null)
            {
                HistoryIndicator.IsActive = isActiveState;
            }

            base.OnIsActiveChanged(isActiveState);
        }
        #endregion

        #region UI events

        /// <summary>
        /// Handler of <see cref="MeasureInitializedEvent"/>.
        /// </summary>
        /// <param name="measure">The measure.</param>
        protected virtual void OnMeasureInitializedEvent(Measure measure)
        {
            // The first evaluation fills the cached EnergyEnabled and ConsumptionEnabled values,
            // and devices with neither ignore measure events. The || stops early, so
            // ConsumptionEnabled is not computed when energy is enabled.
            if (this.EnergyEnabled || this.ConsumptionEnabled)
            {
                // Events carry measures for all devices; only a measure matching this device's Urn
                // and measure type applies.
                if (measure.DeviceUrn == this.Urn && measure.Type == m_MeasureType)
                {
                    // This handler sets only HasActiveMeasure and leaves IsMeasureReady unchanged,
                    // so CanShowGraphicalData still depends on the last IsMeasureReady value.
                    this.HasActiveMeasure = measure.IsEnabled;
                }
            }
        }

        /// <summary>
        /// Handler of <see cref="MeasureChangedEvent"/>.
        /// </summary>
        /// <param name="measure">The measure.</param>
        protected virtual void OnMeasureChangedEvent(Measure measure)
        {
            if (this.EnergyEnabled || this.ConsumptionEnabled)
            {
                if (measure.DeviceUrn == this.Urn && measure.Type == m_MeasureType)
                {
                    // HasActiveMeasure is set first so that IsMeasureReady copies the new value; a
                    // disabled measure makes both false and disables the graph command.
                    this.HasActiveMeasure = measure.IsEnabled;

                    IsMeasureReady = HasActiveMeasure;

                    // Subclass hook, called after both flags are updated; it is empty in this
                    // class.
                    OnInitializeMeasure(measure);
                }
            }
        }

        /// <summary>
        /// Handler of <see cref="MeasuresInvalidatedEvent"/>
        /// </summary>
        /// <param name="obj">The obj.</param>
        protected virtual void OnMeasuresInvalidatedEvent(MeasuresInvalidatedPayload obj)
        {
            // The payload is not read; every invalidation goes to the virtual
            // InitMeasureConfiguration hook, which is empty here.
            InitMeasureConfiguration();
        }
        #endregion

        #region ApplyProperties
        public override void ApplyProperties(DeviceProperties properties)
        {
            // Properties apply only when both the id and the numeric device type match this
            // device; all others are ignored, including by the child indicators.
            if (!(properties.DeviceId == Id && properties.DeviceType == (int)Infos.DeviceType))
            {
                // Is not for this device
                return;
            }

            // Forwarded to the non-null child indicators before the base applies them to the
            // device itself.
            if (HistoryIndicator != null)
            {
                HistoryIndicator.ApplyProperties(properties);
            }

            if (MeasureSettingsIndicator != null)
            {
                MeasureSettingsIndicator.ApplyProperties(properties);
            }

            base.ApplyProperties(properties);
        }
        #endregion
    }
}
