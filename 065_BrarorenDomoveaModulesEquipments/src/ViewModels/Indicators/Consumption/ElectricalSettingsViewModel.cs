/*
 * Backs the settings panel of one metering device, which may be an electrical, gas or water meter.
 * The constructor works out the measure type from the meter indicators it is given, loads that
 * measure's reference configuration, and subscribes to measure and subscription change events on
 * the UI thread. Cleanup removes those subscriptions. Power, flow, daily-cost and leakage values
 * arrive through ApplyProperties, and edits to them are sent back as "SetMetadata" device actions.
 * Reference period edits are written into the measure configuration and saved through the history
 * service. Tariffs are loaded on a background thread and then published on the UI thread.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Business.History.Enums;
    using Braroren.Domovea.Business.History.Model.History;
    using Braroren.Domovea.Business.Inputs;
    using Braroren.Domovea.Controls;
    using Braroren.Domovea.Helpers.Threading;
    using Braroren.Domovea.Infrastructure.Events.History;
    using Braroren.Domovea.Infrastructure.Events.Subscription;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Infrastructure.ViewModels.Setters;
    using Braroren.Domovea.Localization;
    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical.Parameters;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Open.Common.Enumerations;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using CommonServiceLocator;
    using Braroren.Evtarix.Business.History.Model.History;
    using MeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;
    using Braroren.Evtarix.Localization;

    public class ElectricalSettingsViewModel : DeviceIndicatorViewModelBase
    {
        /// <summary>
        /// Holds the sliding reference that is shown and edited; it may be replaced by the object
        /// taken from the measure configuration.
        /// </summary>
        private XmlSlidingReference m_SlidingDate;
        private XmlFixedReference m_FixedDate;
        /// <summary>
        /// The measure whose reference configuration is edited; it may be null when the history
        /// service returns no measure, and HadEnergyMeasure reports that case.
        /// </summary>
        private Measure m_EnergyMeasure;
        private ReferencePeriodMode m_SelectedReferencePeriodType;
        private AlertThresholdLeakage m_SelectedThresholdLeakageType;
        /// <summary>
        /// Stored in watts and filled only from device metadata in ApplyProperties.
        /// </summary>
        private int m_ElectricalPowerMaximum;
        private int m_FlowMaximum;
        private double m_ElectricalDevisePerDayMaximum;
        private SubscriptionItem m_CurrentSubscription;
        private IHistoryWrapperService m_HistoryWrapper;
        private readonly IServerWrapperService m_ServerService;
        private DelegateCommand m_SetThresholdCommand;
        private DelegateCommand m_SetMaxPowerCommand;
        private DelegateCommand m_SetMaxFlowCommand;
        private DelegateCommand m_SetReferencePeriodDateCommand;
        private DelegateCommand m_SetTariffCostCommand;
        private DelegateCommand m_CancelCommand;
        private TariffItem m_SelectedTariff;
        /// <summary>
        /// Fixed by the constructor from the kind of meter indicator present; it chooses the
        /// measure, subscription, tariff, units and cost scaling used everywhere else.
        /// </summary>
        private readonly MeasureType m_SelectedMeasureType = MeasureType.Electrical;
        /// <summary>
        /// Null means not yet computed; the getter caches the first result, and the same applies to
        /// the energy flag below.
        /// </summary>
        private bool? m_IsPowerSettingsVisible = null;
        private bool? m_IsEnergySettingsVisible = null;

        /// <summary>
        /// Indicators must be assigned before the measure type is chosen, because IsMeasureTypeGas
        /// and IsMeasureTypeWater read it. Gas is tested first, so a collection with both a gas and
        /// a water meter gives Gas.
        /// </summary>
        public ElectricalSettingsViewModel(string urn, IHistoryWrapperService historyService, IDeviceWrapperService deviceService, IServerWrapperService serverService, ObservableCollection<IndicatorViewModelBase> indicators)
            : base(urn, IndicatorType.ElectricalSettings)
        {
            if (historyService == null)
            {
                throw new ArgumentNullException("historyService");
            }

            if (deviceService == null)
            {
                throw new ArgumentNullException("deviceService");
            }

            if (serverService == null)
            {
                throw new ArgumentNullException("serverService");
            }

            m_ServerService = serverService;
            m_HistoryWrapper = historyService;
            DeviceService = deviceService;
            // Read once here; later changes to the server currency symbol do not reach the labels
            // built from CurrencySymbol.
            CurrencySymbol = m_ServerService.ServerProperties.CurrencySymbol;
            
            Indicators = indicators;
            if(IsMeasureTypeGas())
            {
                m_SelectedMeasureType = MeasureType.Gas;
            }
            else if (IsMeasureTypeWater())
            {
                m_SelectedMeasureType = MeasureType.Water;
            }
            else
            {
                m_SelectedMeasureType = MeasureType.Electrical;
            }
             
            // Fills the list in the order Enum.GetValues returns the values.
            ReferencePeriodTypes = new List<ReferencePeriodMode>();

            foreach (
                var value in Enum.GetValues(typeof(ReferencePeriodMode)))
            {
                ReferencePeriodTypes.Add((ReferencePeriodMode)value);
            }

            ThresholdLeakageTypes = new List<AlertThresholdLeakage>();
            // Orders the leakage thresholds by their underlying integer value so that the selector
            // lists them in that order.
            ThresholdLeakageTypes = Enum.GetValues(typeof(AlertThresholdLeakage)).Cast<AlertThresholdLeakage>().OrderBy(x => (int)x).ToList();

            // The measure type must already be set here, since it selects which measure is
            // fetched.
            m_EnergyMeasure = this.HistoryWrapper.GetMeasure(this.Urn, m_SelectedMeasureType);

            // Loads the reference mode and dates and starts the tariff refresh before any change
            // event can arrive.
            InitMeasureConfiguration();
            this.EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(this.OnMeasureDataChanged, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            this.EventAggregator.GetEvent<SubscriptionChangedEvent>().Subscribe(this.OnSubscriptionChanged, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
        }

        /// <summary>
        /// Each command is created on first access and then reused; its CanExecute method always
        /// returns true, so the command is always enabled.
        /// </summary>
        public DelegateCommand SetMaxPowerCommand
        {
            get
            {
                return m_SetMaxPowerCommand
                       ?? (m_SetMaxPowerCommand = new DelegateCommand(SetMaxPower, CanSetMaxPower));
            }
        }

        public DelegateCommand SetMaxFlowCommand
        {
            get
            {
                return m_SetMaxFlowCommand
                       ?? (m_SetMaxFlowCommand = new DelegateCommand(SetMaxFlow, CanSetMaxFlow));
            }
        }        

        public DelegateCommand SetReferencePeriodDateCommand
        {
            get
            {
                return m_SetReferencePeriodDateCommand
                       ?? (m_SetReferencePeriodDateCommand = new DelegateCommand(SetReferencePeriodDate, CanSetReferencePeriodDate));
            }
        }
       
        public DelegateCommand SetThresholdCommand
        {
            get
            {
                return m_SetThresholdCommand
                       ?? (m_SetThresholdCommand = new DelegateCommand(SetThreshold, CanSetThreshold));
            }
        }

        protected string CurrencySymbol { get; set; }

        public ObservableCollection<IndicatorViewModelBase> Indicators { get; set; }

        protected IDeviceWrapperService DeviceService { get; set; }

        public int ElectricalPowerMaximum
        {
            get
            {
                return m_ElectricalPowerMaximum;
            }
            set
            {
                m_ElectricalPowerMaximum = value;
                // Only the formatted string is announced, since that is what the view displays.
                RaisePropertyChanged(() => ElectricalPowerMaximumString);
            }
        }

        public int FlowMaximum
        {
            get
            {
                return m_FlowMaximum;
            }
            set
            {
                m_FlowMaximum = value;
                RaisePropertyChanged(() => FlowMaximumString);
            }
        }

        public string ElectricalPowerMaximumString
        {
            get
            {
                // Values of 3100 W and above are shown in kW using integer division, so 3100 gives
                // "3 kW" and 3999 also gives "3 kW", while 3099 stays "3099 W".
                if (ElectricalPowerMaximum >= 3100) // W to kW
                {
                    return string.Format("{0} {1}", (ElectricalPowerMaximum / 1000).ToString(CultureInfo.CurrentUICulture), MeasuringResources.kW);
                }
                else
                {
                    return string.Format("{0} {1}", ElectricalPowerMaximum.ToString(CultureInfo.CurrentUICulture), MeasuringResources.W);
                }
            }
        }

        public string FlowMaximumString
        {
            get
            {
                // The unit depends on the measure type, for example W for electrical and M3h for
                // gas.
                return string.Format("{0} {1}", FlowMaximum.ToString(CultureInfo.CurrentUICulture), GetFlowResourcesCorresponding());
            }
        }

        public bool IsReferencePeriodVisible
        {
            get
            {
                if (IsReferenceSettingsVisible == false)
                {
                    return false;
                }

                // Visible only when the reference section is shown and a mode other than Disabled
                // is selected.
                return !(SelectedReferencePeriodType == ReferencePeriodMode.Disabled);
            }
        }

        public double ElectricalDevisePerDayMaximum
        {
            get
            {
                return m_ElectricalDevisePerDayMaximum;
            }
            set
            {
                m_ElectricalDevisePerDayMaximum = value;
                RaisePropertyChanged(() => ElectricalDevisePerDayMaximumString);
            }
        }

        public string ElectricalDevisePerDayMaximumString
        {
            get
            {
                // Zero is shown without decimals and any other value with two, so 2.5 becomes
                // "2.50" in an English culture, followed by the currency symbol and the day
                // initial.
                var stringFormat = ElectricalDevisePerDayMaximum == 0 ? "N0" : "N2";
                return string.Format("{0} {1}/{2}", ElectricalDevisePerDayMaximum.ToString(stringFormat, CultureInfo.CurrentUICulture), CurrencySymbol, MeasuringResources.DayInitial);
            }
        }

        public string ThresholdLabel
        {
            get
            {
                return string.Format(MeasuringResources.EnergyThresholdAlert, CurrencySymbol, MeasuringResources.DayInitial);
            }
        }      

        public IHistoryWrapperService HistoryWrapper
        {
            get
            {
                // Returns the service injected in the constructor, or resolves it from the service
                // locator if the field is null.
                return m_HistoryWrapper ?? (m_HistoryWrapper = ServiceLocator.Current.GetInstance<IHistoryWrapperService>());
            }
        }

        public DelegateCommand SetTariffCostCommand
        {
            get
            {
                return m_SetTariffCostCommand
                       ?? (m_SetTariffCostCommand = new DelegateCommand(SetTariffCost, CanSetTariffCost));
            }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                return m_CancelCommand
                       ?? (m_CancelCommand = new DelegateCommand(Cancel, CanCancel));
            }
        }

        public List<TariffItem> Tariffs { get; set; }

        public TariffItem SelectedTariff
        {
            get
            {
                return m_SelectedTariff;
            }
            set
            {
                m_SelectedTariff = value;
                RaisePropertyChanged(() => SelectedTariff);
                RaisePropertyChanged(() => SelectedTariffCostString);
            }
        }

        public string SelectedTariffCostString
        {
            get
            {
                if (SelectedTariff != null)
                {
                    // The zero test uses the raw cost, but the displayed number is scaled. A water
                    // cost of 0.0035 is shown as 3.50 per M3, while an electrical cost of 0.15 is
                    // shown as 0.15 per kWh.
                    var stringFormat = SelectedTariff.CurrentCost == 0 ? "N0" : "N2";
                    return string.Format("{0} {1}/{2}", GetTariffCostCorresponding(SelectedTariff.CurrentCost).ToString(stringFormat, CultureInfo.CurrentUICulture), CurrencySymbol, GetTariffCostResourcesCorresponding());
                }
                else
                {
                    return DevicesResources.DefaultCost;
                }
            }
        }

        public XmlFixedReference FixedDate
        {
            get
            {
                // Created lazily, so even after a null is assigned the getter returns a new
                // default object and PeriodString never reads a null reference.
                return m_FixedDate
                       ?? (m_FixedDate = new XmlFixedReference());
            }
            set
            {
                m_FixedDate = value;
                RaisePropertyChanged(() => PeriodString);
            }
        }

        public string PeriodString
        {
            get
            {
                string stringPeriod = string.Empty;
                // Any mode not listed here leaves the string empty, the same as Disabled.
                switch (SelectedReferencePeriodType)
                {
                    case ReferencePeriodMode.Disabled:
                        stringPeriod = string.Empty;
                        break;
                    case ReferencePeriodMode.Fixed:

                        DateTime date = this.FixedDate.Date;
                        // Formatted as day, abbreviated month and four-digit year in the UI
                        // culture.
                        stringPeriod = date.ToString("dd MMM yyyy", CultureInfo.CurrentUICulture);
                        break;
                    case ReferencePeriodMode.Sliding:
                        // Shows the slide count followed by the days resource; the alignment and
                        // sliding type are not part of this text.
                        stringPeriod = string.Format("{0} {1}", this.SlidingDate.Slide, MeasuringResources.Days);
                        break;
                }

                return stringPeriod;
            }
        }

        public XmlSlidingReference SlidingDate
        {
            get
            {
                return m_SlidingDate
                       ?? (m_SlidingDate = new XmlSlidingReference());
            }
            set
            {
                m_SlidingDate = value;
                RaisePropertyChanged(() => PeriodString);
            }
        }

        public List<ReferencePeriodMode> ReferencePeriodTypes { get; set; }

        public ReferencePeriodMode SelectedReferencePeriodType
        {
            get
            {
                return m_SelectedReferencePeriodType;
            }
            set
            {
                m_SelectedReferencePeriodType = value;
                // Requires a loaded measure. Every assignment, even of the current value, writes
                // the mode into the configuration and saves it asynchronously.
                m_EnergyMeasure.MeasureConfiguration.References.Mode = m_SelectedReferencePeriodType;
                RaisePropertyChanged(() => PeriodString);
                RaisePropertyChanged(() => IsReferencePeriodVisible);
                RaisePropertyChanged(() => SelectedReferencePeriodType);
                // The save is not awaited, so the notifications above fire before the history
                // service has stored anything.
                HistoryWrapper.SetMeasureConfigurationAsync(m_EnergyMeasure.Id, m_EnergyMeasure.MeasureConfiguration);
            }
        }

        public List<AlertThresholdLeakage> ThresholdLeakageTypes { get; set; }

        public AlertThresholdLeakage SelectedThresholdLeakageType
        {
            get
            {
                return m_SelectedThresholdLeakageType;
            }
            set
            {
                // Sends only when the value actually changes. The field is updated at once,
                // without a change notification, and the device is told the enum member name.
                if (this.m_SelectedThresholdLeakageType != value)
                {
                    m_SelectedThresholdLeakageType = value;
                    this.DeviceService.SendDeviceActionAsync(Urn, "SetMetadata",
                        new Dictionary<int, string>
                            {
                                { 0, "AlertThresholdLeakage" },
                                { 1, this.m_SelectedThresholdLeakageType.ToString() }
                            });
                }
            }
        }

        public bool IsPowerSettingsVisible
        {
            get
            {
                if (m_IsPowerSettingsVisible.HasValue == false)
                {
                    // Only the first power indicator is used. Since the result is cached, later
                    // additions to Indicators or changes to PowerEnabled are not reflected.
                    var powerViewModel = this.Indicators.OfType<IPowerIndicatorViewModel>().FirstOrDefault();

                    m_IsPowerSettingsVisible = (powerViewModel != null && powerViewModel.PowerEnabled);
                }

                return m_IsPowerSettingsVisible.Value;
            }
        }

        public bool IsEnergySettingsVisible
        {
            get
            {
                if (m_IsEnergySettingsVisible.HasValue == false)
                {
                    var energyViewModel = this.Indicators.OfType<IEnergyIndicatorViewModel>().FirstOrDefault();

                    m_IsEnergySettingsVisible = (energyViewModel != null && energyViewModel.EnergyEnabled);
                }

                return m_IsEnergySettingsVisible.Value;
            }
        }

        public bool IsReferenceSettingsVisible
        {
            get
            {
                // Requires a measure to attach the reference to, plus either the energy indicator
                // or the consumption counter to be enabled.
                return (this.IsEnergySettingsVisible || this.IsConsumptionSettingsVisible) && this.HadEnergyMeasure;
            }
        }

        public bool IsFlowSettingsVisible
        {
            get
            {
                // Unlike the power and energy flags, this and the following flags are evaluated on
                // every read.
                var meterViewModel = this.Indicators.OfType<IFlowAndConsumptionMeterIndicatorViewModel>().FirstOrDefault();

                return meterViewModel != null && meterViewModel.FlowEnabled;
            }
        }
        
        public bool HadEnergyMeasure
        {
            get
            {
                return m_EnergyMeasure != null;
            }
        }

        public bool IsConsumptionSettingsVisible
        {
            get
            {
                var meterViewModel = this.Indicators.OfType<IFlowAndConsumptionMeterIndicatorViewModel>().FirstOrDefault();

                return meterViewModel != null && meterViewModel.ConsumptionEnabled;
            }
        }

        public bool IsThresholdLeakageSettingsVisible
        {
            get
            {
                // Tied to a water meter indicator only, so gas and electrical devices never show
                // the leakage setting.
                var meterViewModel = this.Indicators.OfType<WaterMeterIndicatorViewModel>().FirstOrDefault();

                return meterViewModel != null && meterViewModel.FlowEnabled;
            }
        }

        public bool IsTariffsSettingsVisible
        {
            get
            {
                return this.IsEnergySettingsVisible || this.IsConsumptionSettingsVisible;
            }
        }

        /// <summary>
        /// Replaces the measure and reloads the reference configuration and tariffs from it.
        /// </summary>
        public void InitializeMeasure(Measure measure)
        {
            m_EnergyMeasure = measure;
            InitMeasureConfiguration();
        }

        public bool CanCancel()
        {
            return true;
        }

        public void Cancel()
        {
            // Reloads the reference settings from the current measure and refreshes the tariffs.
            // Changes already saved through the reference period dialog stay in that measure's
            // configuration.
            InitMeasureConfiguration();
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Both handlers were subscribed in the constructor; after this they are no longer
            // called for measure or subscription changes.
            this.EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(this.OnMeasureDataChanged);
            this.EventAggregator.GetEvent<SubscriptionChangedEvent>().Unsubscribe(this.OnSubscriptionChanged);
        }

        /// <summary>
        /// Safe to call with no measure; in that case only the tariff refresh runs.
        /// </summary>
        public void InitMeasureConfiguration()
        {
            if (m_EnergyMeasure != null)
            {
                // Sets the field rather than the property, so loading the mode does not save the
                // configuration again. Notifications are raised only when the mode actually
                // differs.
                if (m_SelectedReferencePeriodType != m_EnergyMeasure.MeasureConfiguration.References.Mode)
                {
                    m_SelectedReferencePeriodType = m_EnergyMeasure.MeasureConfiguration.References.Mode;
                    RaisePropertyChanged(() => PeriodString);
                    RaisePropertyChanged(() => IsReferencePeriodVisible);
                    RaisePropertyChanged(() => SelectedReferencePeriodType);
                }

                // The property setters are used so that PeriodString is announced. When the mode
                // is Disabled the previous reference objects are kept.
                switch (SelectedReferencePeriodType)
                {
                    case ReferencePeriodMode.Fixed:
                        FixedDate = m_EnergyMeasure.MeasureConfiguration.References.Fixed;
                        break;
                    case ReferencePeriodMode.Sliding:
                        SlidingDate = m_EnergyMeasure.MeasureConfiguration.References.Sliding;
                        break;
                }
            }

            // Tariffs load on a background thread, so they can appear after the reference
            // settings.
            ThreadingHelper.ExecuteAsyncAction(RefreshTariffs);
        }

        private void RefreshTariffs()
        {
            // Stays null when there is no subscription, which the view receives as a null tariff
            // list.
            List<TariffItem> tariffs = null;

            // Stored for OnSubscriptionChanged, which compares subscription types with this item.
            m_CurrentSubscription = this.HistoryWrapper.GetSubscription(this.Urn, m_SelectedMeasureType);
            if (m_CurrentSubscription != null)
            {
                tariffs = this.HistoryWrapper.GetTariffs(m_CurrentSubscription.Id).ToList();
            }

            // The history calls above run on the calling thread, and only the property updates
            // below are moved to the UI thread.
            var currentTariff = this.HistoryWrapper.GetTariff(this.Urn, m_SelectedMeasureType);
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                this.Tariffs = tariffs;
                RaisePropertyChanged(() => this.Tariffs);
                // The selected tariff is kept unchanged when either the list or the current tariff
                // is missing. If no tariff in the list has the current Id, the selection becomes
                // null.
                if (this.Tariffs != null && currentTariff != null)
                {
                    this.SelectedTariff = this.Tariffs.FirstOrDefault(t => t.Id == currentTariff.Id);
                    RaisePropertyChanged(() => this.SelectedTariff);
                }

                RaisePropertyChanged(() => this.SelectedTariffCostString);
            });
        }

        public bool CanSetTariffCost()
        {
            return true;
        }

        public void SetTariffCost()
        {
            // Does nothing when no tariff is selected; the dialog is titled with the tariff name.
            if (this.SelectedTariff != null)
            {
                var newTariffCost = new TariffCostSetterViewModel(this.SelectedTariff, this.CurrencySymbol, m_SelectedMeasureType);
                base.DialogBoxService.ShowDialog("TariffCostSetterView", DialogType.Modal, this.SelectedTariff.Name, newTariffCost, () =>
                {
                    // The closing callback runs whether or not the dialog was confirmed, so
                    // cancellation is tested here.
                    if (!newTariffCost.IsCanceled)
                    {
                        SendTariffCostChange(newTariffCost);
                    }
                });
            }
        }

        private void SendTariffCostChange(TariffCostSetterViewModel newTariffCost)
        {
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                // Passes the tariff, date and cost held by the dialog's view model, and makes the
                // call off the UI thread.
                this.HistoryWrapper.SetTariffCost(newTariffCost.TemporaryTarif, newTariffCost.TemporaryDate, newTariffCost.TemporaryCost);
            });
        }

        public bool CanSetReferencePeriodDate()
        {
            return true;
        }

        public void SetReferencePeriodDate()
        {
            // Uses the stored mode; in Disabled mode no dialog opens. The dialog title is the
            // resource whose key is the mode name.
            switch (m_SelectedReferencePeriodType)
            {
                case ReferencePeriodMode.Fixed:
                    var newFixedDate = new DateSetterViewModel(FixedDate.Date, DateSelectionMode.Date);
                    base.DialogBoxService.ShowDialog(
                        "DateSetterView", 
                        DialogType.Modal, 
                        MeasuringResources.ResourceManager.GetString(m_SelectedReferencePeriodType.ToString()),
                        newFixedDate, 
                        () =>
                        {
                            if (!newFixedDate.IsCanceled)
                            {
                                // Changes the existing FixedDate object in place and then stores
                                // it in the configuration. The getter guarantees it is not null,
                                // and PeriodString is raised by hand because the setter is not
                                // used.
                                this.FixedDate.Date = newFixedDate.TemporaryDate;
                                m_EnergyMeasure.MeasureConfiguration.References.Fixed = this.FixedDate;
                                RaisePropertyChanged(() => this.PeriodString);
                                this.HistoryWrapper.SetMeasureConfigurationAsync(m_EnergyMeasure.Id, m_EnergyMeasure.MeasureConfiguration);
                            }
                        });
                    break;
                case ReferencePeriodMode.Sliding:
                    var newSlidingPeriod = new SlidingPeriodSetterViewModel(SlidingDate.Slide, SlidingDate.AlignDays, SlidingDate.SlidingDaysType);
                    base.DialogBoxService.ShowDialog(
                        "SlidingPeriodSetterView", 
                        DialogType.Modal,
                        MeasuringResources.ResourceManager.GetString(m_SelectedReferencePeriodType.ToString()),
                        newSlidingPeriod,
                        () =>
                        {
                            if (!newSlidingPeriod.IsCanceled)
                            {
                                // Copies all three sliding fields from the dialog before saving,
                                // so a saved configuration always gets a complete sliding
                                // reference.
                                this.SlidingDate.Slide = newSlidingPeriod.Slide;
                                this.SlidingDate.AlignDays = newSlidingPeriod.AlignDays;
                                this.SlidingDate.SlidingDaysType = newSlidingPeriod.SelectedSlidingType;
                                m_EnergyMeasure.MeasureConfiguration.References.Sliding = this.SlidingDate;
                                RaisePropertyChanged(() => this.PeriodString);
                                this.HistoryWrapper.SetMeasureConfigurationAsync(m_EnergyMeasure.Id, m_EnergyMeasure.MeasureConfiguration);
                            }
                        });
                    break;
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (properties.Metadata.ContainsKey("MaximumPowerValue"))
            {
                int value;
                // Parsed with en-US rules and decimal points allowed. "1500.0" is read as 1500,
                // but "1500.5" or text that is not a number fails and sets the value to 0.
                int.TryParse(properties.Metadata["MaximumPowerValue"], NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out value);
                this.ElectricalPowerMaximum = value;
            }

            if (properties.Metadata.ContainsKey("MaximumDevisePerDayValue"))
            {
                double value;
                // A value that cannot be parsed leaves 0, which the threshold label then shows as
                // "0".
                double.TryParse(properties.Metadata["MaximumDevisePerDayValue"], NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out value);
                this.ElectricalDevisePerDayMaximum = value;
            }

            if (properties.Metadata.ContainsKey("MaximumFlowValue"))
            {
                int value;
                int.TryParse(properties.Metadata["MaximumFlowValue"], NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out value);
                this.FlowMaximum = value;
            }

            if(properties.Metadata.ContainsKey("AlertThresholdLeakage"))
            {
                AlertThresholdLeakage value;
                // If the text is not a known member name, value keeps the enum's default.
                Enum.TryParse(properties.Metadata["AlertThresholdLeakage"], out value);
                // Assigns the field directly so that no SetMetadata is sent back. A change
                // notification is raised here so that a bound selector refreshes from this.
                m_SelectedThresholdLeakageType = value;
                RaisePropertyChanged(() => SelectedThresholdLeakageType);
            }
        }

        public bool CanSetThreshold()
        {
            return true;
        }

        public void SetThreshold()
        {
            // The pad allows any value from 0 up. This only sends the value; in this class
            // ElectricalDevisePerDayMaximum changes only when ApplyProperties receives it back.
            var newValue = new NumericPadViewModel(ElectricalDevisePerDayMaximum, 0, double.MaxValue, string.Format("{0}/{1}", CurrencySymbol, MeasuringResources.DayInitial));

            base.DialogBoxService.ShowDialog("NumericPadView", DialogType.Modal, MeasuringResources.Thresold, newValue, () =>
            {
                if (!newValue.IsCanceled)
                {
                    this.DeviceService.SendDeviceActionAsync(this.Urn, "SetMetadata",
                        new Dictionary<int, string> 
                        { 
                            { 0, "MaximumDevisePerDayValue" },
                            { 1, newValue.Value.ToString(CultureInfo.InvariantCulture) } 
                        });
                }
            });
        }

        public bool CanSetMaxPower()
        {
            return true;
        }

        public void SetMaxPower()
        {
            // The range is 0 to 10000 W, and the pad starts from the current maximum.
            var newValue = new NumericPadViewModel(ElectricalPowerMaximum, 0, 10000, MeasuringResources.W);
            base.DialogBoxService.ShowDialog("NumericPadView", DialogType.Modal, MeasuringResources.EnergyMaximumEnergy, newValue, () =>
            {
                if (!newValue.IsCanceled)
                {
                    this.DeviceService.SendDeviceActionAsync(this.Urn, "SetMetadata",
                        new Dictionary<int, string> 
                        { 
                            { 0, "MaximumPowerValue" }, 
                            { 1, newValue.Value.ToString("F0", CultureInfo.InvariantCulture) } 
                        });
                }
            });
        }

        public bool CanSetMaxFlow()
        {
            return true;
        }

        public void SetMaxFlow()
        {
            // The range is 0 to 100 in the measure type's flow unit; the value is sent rounded to
            // a whole number like the power maximum.
            var newValue = new NumericPadViewModel(FlowMaximum, 0, 100, GetFlowResourcesCorresponding());
            base.DialogBoxService.ShowDialog("NumericPadView", DialogType.Modal, MeasuringResources.FlowMaximum, newValue, () =>
            {
                if (!newValue.IsCanceled)
                {
                    this.DeviceService.SendDeviceActionAsync(this.Urn, "SetMetadata",
                        new Dictionary<int, string> 
                        { 
                            { 0, "MaximumFlowValue" }, 
                            { 1, newValue.Value.ToString("F0", CultureInfo.InvariantCulture) } 
                        });
                }
            });
        }

        private bool IsMeasureTypeGas()
        {
            // Decided only by whether a gas meter indicator is present in Indicators.
            IndicatorViewModelBase gasMeterViewModel = this.Indicators.OfType<GasMeterIndicatorViewModel>().FirstOrDefault();

            return gasMeterViewModel != null;
        }

        private bool IsMeasureTypeWater()
        {
            IndicatorViewModelBase waterMeterViewModel = this.Indicators.OfType<WaterMeterIndicatorViewModel>().FirstOrDefault();

            return waterMeterViewModel != null;
        }

        private string GetTariffCostResourcesCorresponding()
        {
            // Gas and water costs are both per M3. An unknown type gives null, which string.Format
            // renders as an empty unit.
            switch (m_SelectedMeasureType)
            {
                case MeasureType.Electrical:
                    return MeasuringResources.kWh;
                case MeasureType.Gas:
                    return MeasuringResources.M3;
                case MeasureType.Water:
                    return MeasuringResources.M3;
                default:
                    return null;
            }
        }

        private double GetTariffCostCorresponding(double cost)
        {
            // Only water costs are multiplied by 1000 for display: 0.004 becomes 4. The stored
            // tariff cost is never changed here.
            if (m_SelectedMeasureType == MeasureType.Water)
            {
                return cost * 1000;
            }
            else
            {
                return cost;
            }
        }

        private string GetFlowResourcesCorresponding()
        {
            // The unit for maximum flow: W for electrical, M3h for gas and Ls for water.
            switch (m_SelectedMeasureType)
            {
                case MeasureType.Electrical:
                    return MeasuringResources.W;
                case MeasureType.Gas:
                    return MeasuringResources.M3h;
                case MeasureType.Water:
                    return MeasuringResources.Ls;
                default:
                    return null;
            }
        }

        private void OnMeasureDataChanged(Measure measure)
        {
            // Reacts only to a measure of the same device and the same measure type, and adopts
            // that measure as the new source for the settings.
            if (this.Urn == measure.DeviceUrn && measure.Type == m_SelectedMeasureType)
            {
                m_EnergyMeasure = measure;
                InitMeasureConfiguration();
            }
        }

        private void OnSubscriptionChanged(SubscriptionItem subscriptionChanged)
        {
            // Ignored until RefreshTariffs has found a subscription. Matching is on subscription
            // type only, not on Id.
            if (subscriptionChanged != null && m_CurrentSubscription != null)
            {
                if (subscriptionChanged.SubscriptionType == m_CurrentSubscription.SubscriptionType)
                {
                    // Runs synchronously here, so the history calls in RefreshTariffs run on the
                    // UI thread that delivers this event.
                    this.RefreshTariffs();
                }
            }
        }
    }
}
