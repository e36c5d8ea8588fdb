/*
 * Presents an electricity, gas or water metering device. It builds on the measure-device base,
 * checks the device type in the constructor and creates its child view models in Initialize: the
 * threshold status indicator, the electrical settings and the energy-consumption history. It
 * forwards property updates and active state to those children and cleans them up at the end.
 * Measure events for this device's URN and measure type set the readiness flags and reload the
 * history. A command builds a localized total consumption or production text, split by tariff
 * where it applies, and shows it in an information dialog that closes when a subscription changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Communication;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Subscription;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Thresholds;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical
{
    public class ElectricalDeviceViewModel : Equipments.ViewModels.Devices.Measuring.MeasureDeviceViewModel
    {
        /// <summary>
        /// Created on the first ShowTotalInformation call and reused after that; its MaximumValue
        /// is set to the current total each time the dialog is built.
        /// </summary>
        private DisplayWattsHoursConverter m_DisplayWattsHoursConverter;

        /// <summary>
        /// Stays null until Initialize runs, and stays null for Aurora, PM, UbiBox and gas meter
        /// devices, so every use checks for null first.
        /// </summary>
        private ThresholdStatusIndicatorViewModel m_ThresholdStatusIndicator;
        /// <summary>
        /// Initialize creates this for every accepted device type, so it is null only before
        /// Initialize.
        /// </summary>
        private ElectricalSettingsViewModel m_ElectricalSettings;

        #region Constructor

        /// <exception cref="InvalidOperationException">Bad DeviceType for this device type</exception>
        public ElectricalDeviceViewModel(
            IHistoryWrapperService historyWrapperService,
            IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService,
            ISizeService sizeService,
            ICachedResourceService cachedResourceService,
            IClockService clockService,
            IServerWrapperService serverWrapperService,
            DeviceItem deviceInfos)
            : this(
                historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService,
                clockService, serverWrapperService, deviceInfos, MeasureType.Energy)
        {
        }

        /// <exception cref="InvalidOperationException">Bad DeviceType for this device type</exception>
        public ElectricalDeviceViewModel(
            IHistoryWrapperService historyWrapperService,
            IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService,
            ISizeService sizeService,
            ICachedResourceService cachedResourceService,
            IClockService clockService,
            IServerWrapperService serverWrapperService,
            DeviceItem deviceInfos,
            MeasureType measureType)
            : base(
                historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService,
                clockService, serverWrapperService, deviceInfos, ContainerType.ElectricalDevice, measureType)
        {
            // Accepts the eight electricity types plus gas and water meters. Any other type throws
            // before the subscription below is made, so a rejected instance never holds the
            // SubscriptionChangedEvent handler.
            if (Infos.DeviceType != DeviceType.LinkyElectricityMeter
                && Infos.DeviceType != DeviceType.UbiBoxElectricityMeter
                && Infos.DeviceType != DeviceType.JetEnoceanElectricity
                && Infos.DeviceType != DeviceType.AuroraElectricity
                && Infos.DeviceType != DeviceType.AprilElectricity
                && Infos.DeviceType != DeviceType.PMElectricity
                && Infos.DeviceType != DeviceType.SimulationPm
                && Infos.DeviceType != DeviceType.DotInternetInfo
                && Infos.DeviceType != DeviceType.GasMeter
                && Infos.DeviceType != DeviceType.WaterMeter)
            {
                throw new InvalidOperationException("Bad DeviceType for this device type");
            }

            // The handler runs on the UI thread, because it closes a dialog. Cleanup removes it.
            EventAggregator.GetEvent<SubscriptionChangedEvent>().Subscribe(OnSubscriptionChanged, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
        }

        #endregion

        #region Public Properties

        public ThresholdStatusIndicatorViewModel ThresholdStatusIndicator
        {
            get { return m_ThresholdStatusIndicator; }
            // The protected setter lets derived types swap in another indicator. ApplyProperties,
            // OnIsActiveChanged and Cleanup act on whatever instance is stored here.
            protected set { m_ThresholdStatusIndicator = value; }
        }

        public ElectricalSettingsViewModel ElectricalSettings
        {
            get { return m_ElectricalSettings; }
        }

        /// <summary>
        /// True only for the eight electricity types. Gas and water meters pass the constructor but
        /// give false here and are reported by the two properties below. A null Infos gives false.
        /// </summary>
        public virtual bool IsElectricalDevice
        {
            get 
            { return
                Infos != null
                    && (Infos.DeviceType == DeviceType.LinkyElectricityMeter
                        || Infos.DeviceType == DeviceType.UbiBoxElectricityMeter
                        || Infos.DeviceType == DeviceType.JetEnoceanElectricity
                        || Infos.DeviceType == DeviceType.AuroraElectricity
                        || Infos.DeviceType == DeviceType.AprilElectricity
                        || Infos.DeviceType == DeviceType.PMElectricity
                        || Infos.DeviceType == DeviceType.SimulationPm
                        || Infos.DeviceType == DeviceType.DotInternetInfo); 
                }
        }

        public virtual bool IsWaterMeterDevice
        {
            get
            {
                return
                    Infos != null
                    && Infos.DeviceType == DeviceType.WaterMeter;
            }
        }

        public virtual bool IsGasMeterDevice
        {
            get
            {
                return
                    Infos != null
                    && Infos.DeviceType == DeviceType.GasMeter;
            }
        }

        #endregion

        #region Commands

        private DelegateCommand m_SetDynamicBoostCommand;
        public DelegateCommand SetDynamicBoostCommand
        {
            // Created once on first access. Its CanExecute check makes the action unavailable for
            // Aurora and UbiBox meters.
            get { return m_SetDynamicBoostCommand ?? (m_SetDynamicBoostCommand = new DelegateCommand(SetDynamicBoost, CanSetDynamicBoost)); }
        }

        #endregion

        #region

        private DelegateCommand m_ShowTotalConsumptionCommand;
        public DelegateCommand ShowTotalConsumptionCommand
        {
            get { return m_ShowTotalConsumptionCommand ?? (m_ShowTotalConsumptionCommand = new DelegateCommand(ShowTotalInformation, CanShowTotalInformation)); }
        }

        /// <summary>
        /// Holds the id of the open total-information dialog. It is null when no dialog is shown
        /// and is reset by the dialog's close callback.
        /// </summary>
        private Guid? m_ShowInformationGuid = null;

        #endregion

        #region Methods

        private void OnSubscriptionChanged(SubscriptionItem subscriptionChanged)
        {
            // Any non-null subscription change closes the dialog, whichever device it concerns,
            // because the item's content is not compared with this device.
            if (subscriptionChanged != null && m_ShowInformationGuid != null)
            {
                DialogBoxService.CloseDialogById((Guid)m_ShowInformationGuid, false);
            }
        }

        protected override void OnMeasureInitializedEvent(Measure measure)
        {
            // Ignores measures that belong to another device or another measure type. Unlike the
            // changed event, this only sets the readiness flags and does not reload the history.
            if(measure.DeviceUrn != Urn || measure.Type !=MeasureType)
            { return; }

            HasActiveMeasure = measure.IsEnabled;
            IsMeasureReady = HasActiveMeasure;
        }

        protected override void OnMeasureChangedEvent(Measure measure)
        {
            if (measure.DeviceUrn != Urn || measure.Type != MeasureType)
            { return; }

            HasActiveMeasure = measure.IsEnabled;
            IsMeasureReady = HasActiveMeasure;

            // Runs after the flags are set, because OnInitializeMeasure returns early when
            // HasActiveMeasure is false. A disabled measure therefore causes no reload.
            OnInitializeMeasure(measure);
        }

        /// <summary>
        /// Cleans up the children first, then removes the subscription, then calls the base.
        /// </summary>
        public override void Cleanup()
        {
            if (m_ElectricalSettings != null)
            {
                m_ElectricalSettings.Cleanup();
            }

            if (m_ThresholdStatusIndicator != null)
            {
                m_ThresholdStatusIndicator.Cleanup();
            }

			EventAggregator.GetEvent<SubscriptionChangedEvent>().Unsubscribe(OnSubscriptionChanged);

            base.Cleanup();
        }

        public override void Initialize()
        {
            // A second call does nothing, so the children are never created twice.
            if (IsInitialized)
            { return; }

            DeviceType myDevice = Infos.DeviceType;

            // The threshold indicator is not created for Aurora, PM, UbiBox and gas meter devices.
            if (myDevice != DeviceType.AuroraElectricity
                && myDevice != DeviceType.PMElectricity
                && myDevice != DeviceType.UbiBoxElectricityMeter
                && myDevice != DeviceType.GasMeter)
            {
                m_ThresholdStatusIndicator = new ThresholdStatusIndicatorViewModel(Urn);
            }

            // Use by LP EC3P device
            m_ElectricalSettings = new ElectricalSettingsViewModel(Urn, HistoryWrapper, DeviceService, ServerWrapper, Indicators);

            // ShowTotalInformation and OnInitializeMeasure cast HistoryIndicator back to this type
            // and skip their consumption work if the cast fails.
            HistoryIndicator = new EnergyConsumptionIndicatorViewModel(Urn, myDevice, MeasureType, HistoryWrapper, ServerWrapper, ClockService);

            // All children exist before base.Initialize is called.
            SetViewMode(ViewMode);
            base.Initialize();
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Runs the base first, then the children. The null checks cover calls made before
            // Initialize and devices that have no threshold indicator.
            base.ApplyProperties(properties);

            if (ThresholdStatusIndicator != null)
            {
                ThresholdStatusIndicator.ApplyProperties(properties);
            }

            if (ElectricalSettings != null)
            {
                ElectricalSettings.ApplyProperties(properties);
            }
        }

        private bool CanSetDynamicBoost()
        {
            return Infos.DeviceType != DeviceType.AuroraElectricity 
                   && Infos.DeviceType != DeviceType.UbiBoxElectricityMeter;
        }

        /// <summary>
        /// The returned task is neither awaited nor checked, so a failure does not reach the UI.
        /// </summary>
        private void SetDynamicBoost()
        {
            // UI command, no response expected
            DeviceService.SendDeviceActionAsync(Urn, "DynamicBoost", null, null);
        }

        /// <summary>
        /// Does nothing unless HistoryIndicator is an EnergyConsumptionIndicatorViewModel. The text
        /// is built and the dialog opened inside a UI-thread delegate.
        /// </summary>
        protected virtual void ShowTotalInformation()
        {
            EnergyConsumptionIndicatorViewModel historyManager = HistoryIndicator as EnergyConsumptionIndicatorViewModel;
            if (historyManager != null)
            {
                ThreadingHelper.ExecuteOnUiThread(delegate
                {
                    if (m_DisplayWattsHoursConverter == null)
                    {
                        m_DisplayWattsHoursConverter = new DisplayWattsHoursConverter();
                    }

                    // The first line holds the total. The tariff breakdown, built in a separate
                    // builder, is added only when hasTariffs ends up true.
                    StringBuilder strBuilder = new StringBuilder();

                    // initialize converter maxValue from history on the fly
                    m_DisplayWattsHoursConverter.MaximumValue = historyManager.Energy;

                    // used to display a suited message if device is a generator
                    bool isProduction = false;
                    bool hasTariffEnergy = false;
                    SubscriptionItem subscriptionItem = null;
                    if (HistoryWrapper != null)
                    {
                        // extract historyManager value in KWh to be coherent with PAC chart page (where measures are in KWh)
                        subscriptionItem = HistoryWrapper.GetSubscription(Infos.Urn, Business.History.Enums.MeasureType.Energy);
                        if (subscriptionItem != null)
                        {
                            isProduction = subscriptionItem.IsProduction;
                            // Tariff detail is shown only when the subscription's tariff URN is
                            // non-empty and equals this device's URN. If no subscription is found,
                            // both flags stay false.
                            hasTariffEnergy = !string.IsNullOrEmpty(subscriptionItem.DeviceTariffUrn) && subscriptionItem.DeviceTariffUrn == Urn;
                        }
                    }

                    // For a NaN total, the converter gets a null parameter and only one value
                    // string is written, with no separate legend part.
                    if (!double.IsNaN(historyManager.Energy))
                    {
                        strBuilder.AppendLine(string.Format("{0} {1} {2}", isProduction ? MeasuringResources.TotalProduction : MeasuringResources.TotalConsumption, m_DisplayWattsHoursConverter.Convert(historyManager.Energy, null, "graph", CultureInfo.CurrentUICulture), m_DisplayWattsHoursConverter.Convert(historyManager.Energy, null, "legend", CultureInfo.CurrentUICulture)));
                    }
                    else
                    {
                        strBuilder.AppendLine(string.Format("{0} {1}", isProduction ? MeasuringResources.TotalProduction : MeasuringResources.TotalConsumption, m_DisplayWattsHoursConverter.Convert(historyManager.Energy, null, null, CultureInfo.CurrentUICulture)));
                    }

                    if (hasTariffEnergy)
                    {
                        bool hasTariffs = false;

                        StringBuilder strBuilderTariff = new StringBuilder();
                        strBuilderTariff.AppendLine();
                        strBuilderTariff.AppendLine(isProduction ? DevicesResources.DetailProduction : DevicesResources.DetailConsumption);
                        strBuilderTariff.AppendLine();

                        if (subscriptionItem.Tariffs != null)
                        {
                            foreach (TariffItem tariffSelected in subscriptionItem.Tariffs)
                            {
                                // This is reassigned on every pass to whether the subscription has
                                // more than one tariff. With two tariffs it becomes true; with
                                // exactly one it stays false unless unused tariffs are found
                                // below.
                                hasTariffs = subscriptionItem.Tariffs.Count > 1;

                                ElectricalDeviceTariff energyTariff = null;
                                if (historyManager.EnergyProperties != null && historyManager.EnergyProperties.TariffEnergyList != null &&
                                    historyManager.EnergyProperties.TariffEnergyList.Count > 0)
                                {
                                    // A history entry matches on DomoveaTariffId when
                                    // IsDomoveaTariff is set, otherwise on TariffId, compared with
                                    // the subscription tariff's Id. Find returns the first match,
                                    // or null.
                                    energyTariff = historyManager.EnergyProperties.TariffEnergyList.Find(x => (x.IsDomoveaTariff ? x.DomoveaTariffId : x.TariffId) == tariffSelected.Id);
                                }

                                // The EmptyTariff entry is labelled with the OhterCosumption
                                // resource instead of its own name.
                                var tariffName = tariffSelected == TariffItem.EmptyTariff ? DevicesResources.OhterCosumption : tariffSelected.Name;
                                if (energyTariff != null)
                                {
                                    // The legend part is taken from the total energy, not this
                                    // tariff's energy, so every row carries the total's legend.
                                    strBuilderTariff.AppendLine("\t" + tariffName + " : " + m_DisplayWattsHoursConverter.Convert(energyTariff.Energy, null, "graph", CultureInfo.CurrentUICulture) + " " + m_DisplayWattsHoursConverter.Convert(historyManager.Energy, null, "legend", CultureInfo.CurrentUICulture));
                                }
                                else
                                {
                                    // A subscribed tariff with no recorded energy is still listed,
                                    // with the converter's output for NaN.
                                    strBuilderTariff.AppendLine("\t" + tariffName + " : " + m_DisplayWattsHoursConverter.Convert(double.NaN, null, null, CultureInfo.CurrentUICulture));
                                }
                            }
                        }

                        if (historyManager.EnergyProperties != null && historyManager.EnergyProperties.TariffEnergyList != null && historyManager.EnergyProperties.TariffEnergyList.Count > 0)
                        {
                            List<int> currentTariffs = subscriptionItem.Tariffs != null ? subscriptionItem.Tariffs.Select(x => x.Id).ToList() : new List<int>();
                            // Energy recorded under tariffs that are no longer in the subscription
                            // is summed into one "other" row. Example: subscription ids {1,2} and
                            // history ids 1, 2, 5 (3.0) and 7 (NaN) give unused 5 and 7, and a sum
                            // of 3.0 because NaN is skipped.
                            List<ElectricalDeviceTariff> unusedTariffs = historyManager.EnergyProperties.TariffEnergyList.FindAll(x => !currentTariffs.Contains(x.IsDomoveaTariff ? x.DomoveaTariffId : x.TariffId));
                            if (unusedTariffs.Count > 0)
                            {
                                if (!hasTariffs)
                                {
                                    // When unused tariffs exist, a single subscribed tariff is
                                    // enough to show the breakdown. Zero tariffs, or a null list,
                                    // still hide it.
                                    hasTariffs = subscriptionItem.Tariffs != null && subscriptionItem.Tariffs.Count >= 1;
                                }

                                double otherTariffEnergies = unusedTariffs.FindAll(x => x != null && !Double.IsNaN(x.Energy)).Sum(x => x.Energy);

                                strBuilderTariff.AppendLine("\t" + DevicesResources.OhterCosumption + " : " + m_DisplayWattsHoursConverter.Convert(otherTariffEnergies, null, "graph", CultureInfo.CurrentUICulture) + " " + m_DisplayWattsHoursConverter.Convert(historyManager.Energy, null, "legend", CultureInfo.CurrentUICulture));
                            }
                        }

                        // If hasTariffs is false, the breakdown that was built is dropped.
                        if (hasTariffs)
                        {
                            strBuilder.Append(strBuilderTariff);
                        }

                    }

                    // store dialog box id to close it when the subscription changes
                    m_ShowInformationGuid = DialogBoxService.ShowInformation(isProduction ? DevicesResources.Production : MeasuringResources.ElectricalConsumption
                        , strBuilder.ToString(), (CustomDialogResult dialogResult) =>
                        {
                            // Clearing the id stops a later subscription change from trying to
                            // close a dialog that is already gone.
                            m_ShowInformationGuid = null;
                            return;
                        });

                }, true);
            }
        }

        /// <summary>
        /// Always enabled. Whether anything is shown is decided when the command runs, by the type
        /// of HistoryIndicator.
        /// </summary>
        private bool CanShowTotalInformation()
        {
            return true;
        }

        protected override void OnInitializeMeasure(Measure measure)
        {
            // Skips the reload before Initialize has created the indicator, and whenever the
            // measure is disabled.
            if (HistoryIndicator == null || !HasActiveMeasure)
            {
                return;
            }

            EnergyConsumptionIndicatorViewModel consumptionIndicator =
                HistoryIndicator as EnergyConsumptionIndicatorViewModel;
            if (consumptionIndicator != null)
            {
                // Sets the tendency from the measure before loading the history data.
                consumptionIndicator.InitializeTendencyDisplayed(measure);
                consumptionIndicator.InitializeHistoryData();
            }

            // The settings receive the measure even when HistoryIndicator is not an energy
            // indicator. This line expects Initialize to have created them.
            m_ElectricalSettings.InitializeMeasure(measure);
        }

        /// <summary>
        /// Only the settings are configured here; the base implementation is not called.
        /// </summary>
        public override void InitMeasureConfiguration()
        {
            if (m_ElectricalSettings != null)
            {
                m_ElectricalSettings.InitMeasureConfiguration();
            }
        }

        /// <summary>
        /// Passes the active state to the children before the base handles it. A missing threshold
        /// indicator is skipped.
        /// </summary>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            if (m_ThresholdStatusIndicator != null)
            {
                m_ThresholdStatusIndicator.IsActive = isActiveState;
            }
            if (HistoryIndicator != null)
            {
                HistoryIndicator.IsActive = isActiveState;
            }

            base.OnIsActiveChanged(isActiveState);
        }

        #endregion
    }
}
