/*
 * Shows a water counter device. The constructor accepts only WaterCounter items and subscribes to
 * subscription changes. Initialize builds a water meter indicator from two metadata entries: the
 * volume display and the leakage alert threshold. The threshold status indicator is dropped or
 * created in Initialize and ApplyProperties according to that threshold, the meter's flow flag and
 * the display setting, and ApplyProperties forwards each update to it. ShowTotalInformation opens
 * a dialog with the total in litres and an optional per-tariff breakdown, worded as production or
 * consumption from the subscription. The dialog id is kept so a subscription change can close the
 * dialog.
 */
using System;
using System.Windows;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Events.Subscription;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using System.Globalization;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Thresholds;
using Braroren.Evtarix.Localization;
using Braroren.Evtarix.Modules.Equipments.Converters;
using MeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical
{
	public class WaterMeterDeviceViewModel : ElectricalDeviceViewModel
	{
		#region Private variables

		/// <summary>
		/// Null until Initialize. ApplyProperties and OnIsActiveChanged both check it before use.
		/// </summary>
		private WaterMeterIndicatorViewModel m_WaterMeterIndicator;
        /// <summary>
        /// Holds the id of the open information dialog. It is set from ShowInformation, cleared by
        /// the close callback, and read by OnSubscriptionChanged to close the dialog.
        /// </summary>
        private Guid? m_ShowInformationGuid = null;

		#endregion

		#region Constructor

		public WaterMeterDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
			: base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos, MeasureType.Eau_Consommee)
		{
			// The type check comes before the event subscription, so a rejected instance is never
			// subscribed.
			if (Infos.DeviceType != DeviceType.WaterCounter) { throw new InvalidOperationException("Bad DeviceType for this device type"); }

            // Handlers run on the UI thread. The subscription lasts until Cleanup removes it.
            EventAggregator.GetEvent<SubscriptionChangedEvent>().Subscribe(this.OnSubscriptionChanged, ThreadOption.UIThread);
		}

		#endregion

		#region Public properties

        public WaterMeterIndicatorViewModel WaterMeterIndicator
        {
            get
            {
                return m_WaterMeterIndicator;
            }
        }

		#endregion
		
		#region Public methods

		public override void Initialize()
		{
			// Once IsInitialized is set, later calls return here, so a second water indicator is
			// never added.
			if (IsInitialized) { return; }

			// Digital is kept when Infos or its metadata is null. Otherwise the VolumeMeterDisplay
			// text is parsed into the enum.
			VolumeMeterDisplay energyDisplay = VolumeMeterDisplay.Digital;
            if (this.Infos != null && this.Infos.Metadatas != null)
            {
                Enum.TryParse(this.Infos.Metadatas["VolumeMeterDisplay"], out energyDisplay);
            }

			// None is kept when Infos or its metadata is null. Otherwise the AlertThresholdLeakage
			// text is parsed into the enum.
			AlertThresholdLeakage thresholdLeakage = AlertThresholdLeakage.None;
			if (this.Infos != null && this.Infos.Metadatas != null)
			{
				Enum.TryParse(this.Infos.Metadatas["AlertThresholdLeakage"], out thresholdLeakage);
			}

			// Both parsed settings go to the indicator before base.Initialize() runs.
			m_WaterMeterIndicator = new WaterMeterIndicatorViewModel(Urn, energyDisplay, thresholdLeakage);
            this.Indicators.Add(m_WaterMeterIndicator);

			base.Initialize();

			// This runs after base.Initialize(). With no leakage threshold, the status indicator
			// is cleaned up and dropped. With a threshold set, it is dropped only when the volume
			// display is None. For example, a threshold with a Digital display keeps it.
			switch (thresholdLeakage)
			{
				case AlertThresholdLeakage.None :
					{
						if (ThresholdStatusIndicator != null)
						{
							ThresholdStatusIndicator.Cleanup();
							ThresholdStatusIndicator = null;
						}
						break;
					}
				default:
					{
						if (energyDisplay == VolumeMeterDisplay.None)
						{
							ThresholdStatusIndicator.Cleanup();
							ThresholdStatusIndicator = null;
						}
						break;
					}
			}
		}

		/// <summary>
		/// Base properties are applied first. The threshold indicator is reconsidered only when the
		/// update's metadata contains AlertThresholdLeakage; without that key it keeps its current
		/// state.
		/// </summary>
		public override void ApplyProperties(DeviceProperties properties)
		{
			base.ApplyProperties(properties);

			if (properties != null && properties.Metadata != null)
			{
				if (properties.Metadata.ContainsKey("AlertThresholdLeakage"))
				{
					AlertThresholdLeakage thresholdLeakage = AlertThresholdLeakage.None;
					Enum.TryParse(properties.Metadata["AlertThresholdLeakage"], out thresholdLeakage);

					switch (thresholdLeakage)
					{
						case AlertThresholdLeakage.None :
							{
								if (ThresholdStatusIndicator != null)
								{
									ThresholdStatusIndicator.Cleanup();
									ThresholdStatusIndicator = null;
								}
								break;
							}
						default:
							{
								// A threshold other than None creates the status indicator only if
								// the water indicator exists with FlowEnabled set and no status
								// indicator exists yet. The property-changed notification tells
								// bindings about the new instance.
								if (m_WaterMeterIndicator != null && m_WaterMeterIndicator.FlowEnabled)
								{
									if (ThresholdStatusIndicator == null)
									{	
										ThresholdStatusIndicator = new ThresholdStatusIndicatorViewModel(this.Urn);
										this.RaisePropertyChanged(() => ThresholdStatusIndicator);
									}
								}
								break;
							}
					}
				}

				// This runs after the create-or-drop step. A freshly created indicator therefore
				// receives these properties at once, and a dropped one receives nothing.
				if (this.ThresholdStatusIndicator != null)
				{
					this.ThresholdStatusIndicator.ApplyProperties(properties);
				}
			}
		}


        /// <summary>
        /// Does nothing unless HistoryIndicator is an EnergyConsumptionIndicatorViewModel. Volumes
        /// are formatted in litres by DisplayLitersConverter in the current UI culture.
        /// </summary>
        protected override void ShowTotalInformation()
        {
            EnergyConsumptionIndicatorViewModel historyManager = this.HistoryIndicator as EnergyConsumptionIndicatorViewModel;
            if (historyManager != null)
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    var sb = new StringBuilder();
                    bool isProduction = false;
                    bool isTariffDevice = false;
                    SubscriptionItem subscription = null;

                    // Without a history wrapper or subscription, isProduction and isTariffDevice
                    // stay false. The result is a consumption title and no tariff block, which
                    // keeps the later uses of subscription from running on null.
                    if (this.HistoryWrapper != null)
                    {
                        subscription = this.HistoryWrapper.GetSubscription(Infos.Urn, MeasureType.Eau_Consommee);
                        if (subscription != null)
                        {
                            isProduction = subscription.IsProduction;
                            // The device counts as a tariff device only when DeviceTariffUrn is
                            // non-empty and equals this device's URN.
                            isTariffDevice = !string.IsNullOrEmpty(subscription.DeviceTariffUrn) && subscription.DeviceTariffUrn == Urn;
                        }
                    }

                    // The first line is always written. Its label switches to total production
                    // when the subscription is marked IsProduction.
                    sb.AppendLine(string.Format(
                        "{0} {1} ",
                        isProduction ? MeasuringResources.TotalProduction : MeasuringResources.TotalConsumption,
                        DisplayLitersConverter.Instance.Convert(historyManager.Energy, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture)));

                    if (isTariffDevice)
                    {
                        bool displayTariffDetail = false;
                        // Detail lines go into a separate builder. They reach the message only if
                        // displayTariffDetail ends up true.
                        StringBuilder sbTariff = new StringBuilder();
                        sbTariff.AppendLine();
                        sbTariff.AppendLine(isProduction ? DevicesResources.DetailProduction : DevicesResources.DetailConsumption);
                        sbTariff.AppendLine();
                        
                        if (subscription.Tariffs != null)
                        {
                            foreach (var tariffSelected in subscription.Tariffs)
                            {
                                //Afficher le détail des tariifs si plus de 1 tariffs
                                displayTariffDetail = subscription.Tariffs.Count > 1;

                                ElectricalDeviceTariff T = null;
                                if (historyManager.EnergyProperties != null && historyManager.EnergyProperties.TariffEnergyList != null && historyManager.EnergyProperties.TariffEnergyList.Count > 0)
                                {
                                    // Entries are matched by effective id: DomoveaTariffId when
                                    // IsDomoveaTariff is set, otherwise TariffId.
                                    T = historyManager.EnergyProperties.TariffEnergyList.Find(x => (x.IsDomoveaTariff ? x.DomoveaTariffId : x.TariffId) == tariffSelected.Id);
                                }

                                // TariffItem.EmptyTariff is listed under the other-consumption
                                // label instead of its own name.
                                string tariffName = tariffSelected == TariffItem.EmptyTariff ? DevicesResources.OhterCosumption : tariffSelected.Name;

                                // A matched tariff shows its litres converted with "graph", then
                                // the total converted with "legend". An unmatched tariff shows the
                                // conversion of NaN.
                                if (T != null)
                                {
                                    sbTariff.AppendLine(
                                        "\t" +
                                        tariffName +
                                        " : " +
                                        DisplayLitersConverter.Instance.Convert(T.Energy,null, "graph", System.Globalization.CultureInfo.CurrentUICulture) +
                                        " " +
                                        DisplayLitersConverter.Instance.Convert(historyManager.Energy,null, "legend", System.Globalization.CultureInfo.CurrentUICulture));
                                }
                                else
                                {
                                    sbTariff.AppendLine(
                                        "\t" +
                                        tariffName +
                                        " : " +
                                        DisplayLitersConverter.Instance.Convert(double.NaN, null, null, System.Globalization.CultureInfo.CurrentUICulture));
                                }
                            }
                        }

                        if (historyManager.EnergyProperties != null && historyManager.EnergyProperties.TariffEnergyList != null && historyManager.EnergyProperties.TariffEnergyList.Count > 0)
                        {
                            // Recherche les energies pour les tariffs qui ne sont plus relevant des subscriptions utilisateurs
                            List<int> currentTariffs = subscription.Tariffs != null ? subscription.Tariffs.Select(x => x.Id).ToList() : new List<int>();
                            // Example: the only subscribed id is 7, and entries have effective ids
                            // 7 (12.0) and 9 (3.0). The loop leaves the detail off because Count
                            // is 1, but leftover entry 9 switches it on, giving a line for 7 and
                            // an other line of 3.0.
                            List<ElectricalDeviceTariff> otherTariff = historyManager.EnergyProperties.TariffEnergyList.FindAll(x => !currentTariffs.Contains(x.IsDomoveaTariff ? x.DomoveaTariffId : x.TariffId));
                            if (otherTariff.Count > 0)
                            {
                                if (!displayTariffDetail)
                                {
                                    displayTariffDetail = subscription.Tariffs == null ? false : subscription.Tariffs.Count >= 1;
                                }

                                // NaN energies are skipped, so a single unknown value does not
                                // make the whole leftover sum NaN.
                                double otherEnergy = otherTariff.FindAll(x => x != null && !double.IsNaN(x.Energy)).Sum(x => x.Energy);
                                sbTariff.AppendLine(
                                    "\t" +
                                    DevicesResources.OhterCosumption +
                                    " : " +
                                    DisplayLitersConverter.Instance.Convert(otherEnergy, null, "graph", System.Globalization.CultureInfo.CurrentUICulture) +
                                    " " +
                                    DisplayLitersConverter.Instance.Convert(historyManager.Energy, null, "legend", System.Globalization.CultureInfo.CurrentUICulture));
                            }
                        }

                        if (displayTariffDetail)
                        {
                            sb.Append(sbTariff);
                        }
                    }
                    // The title follows isProduction. The returned id is kept until the close
                    // callback clears it, whatever the dialog result.
                    m_ShowInformationGuid = DialogBoxService.ShowInformation(isProduction ? MeasuringResources.WaterProduction : MeasuringResources.WaterConsumption, sb.ToString(),
                            (dialogResult) =>
                            {
                                m_ShowInformationGuid = null;
                            });
                }, true);
            }
        }

		/// <summary>
		/// Removes the constructor's subscription before base cleanup, so the aggregator stops
		/// calling OnSubscriptionChanged on this instance.
		/// </summary>
		public override void Cleanup()
		{
			EventAggregator.GetEvent<SubscriptionChangedEvent>().Unsubscribe(this.OnSubscriptionChanged);
			base.Cleanup();
		}

        /// <summary>
        /// Any non-null subscription change closes the open information dialog, whichever device it
        /// concerns. A null change, or no open dialog, does nothing.
        /// </summary>
        private void OnSubscriptionChanged(SubscriptionItem subscriptionChanged)
        {
            if (subscriptionChanged != null)
            {
                if (m_ShowInformationGuid != null)
                {
                    base.DialogBoxService.CloseDialogById(m_ShowInformationGuid.Value, false);
                }
            }
        }

		/// <summary>
		/// The water indicator is null before Initialize, hence the check. On becoming active in
		/// Dynamic view mode, the current mode is applied again with the second argument true.
		/// </summary>
		protected override void OnIsActiveChanged(bool isActiveState)
		{
			if(m_WaterMeterIndicator != null)
			{
				m_WaterMeterIndicator.IsActive = isActiveState;
			}

			base.OnIsActiveChanged(isActiveState);
			if (isActiveState && ViewMode == Models.Measuring.MeasureDeviceViewMode.Dynamic)
			{
				SetViewMode(ViewMode, true);
			}
		}

		#endregion
	}
}
