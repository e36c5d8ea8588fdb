/*
 * Shows a gas counter device. The constructor accepts only GasCounter items and subscribes to
 * subscription changes. Initialize builds a gas meter indicator from the VolumeMeterDisplay
 * metadata. ShowTotalInformation reads the history indicator and the device's subscription and
 * opens a dialog with the total volume in cubic metres, plus a per-tariff breakdown when the
 * device carries its own tariffs. The dialog's id is kept while the dialog is open, so the
 * subscription-change handler can close it. That handler is subscribed in the constructor and
 * removed in Cleanup.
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
using Braroren.Evtarix.Localization;
using Braroren.Evtarix.Modules.Equipments.Converters;
using MeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical
{
	/// <summary>
	/// The base receives MeasureType.Gaz_Consomme as its measure type. The subscription lookup in
	/// ShowTotalInformation uses the same type.
	/// </summary>
	public class GasMeterDeviceViewModel : ElectricalDeviceViewModel
	{
		#region Private variables

		/// <summary>
		/// Null until Initialize runs, which is why OnIsActiveChanged checks it before use.
		/// </summary>
		private GasMeterIndicatorViewModel m_GasMeterIndicator;
        /// <summary>
        /// Holds the id of the open information dialog. ShowInformation's return value sets it, the
        /// dialog's close callback resets it to null, and OnSubscriptionChanged reads it to close
        /// that dialog.
        /// </summary>
        private Guid? m_ShowInformationGuid = null;

		#endregion

		#region Constructor

		public GasMeterDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
			: base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos, MeasureType.Gaz_Consomme)
		{
            // Any DeviceItem that is not a GasCounter is rejected with InvalidOperationException,
            // so the rest of the class handles gas counters only.
            if (Infos.DeviceType != DeviceType.GasCounter) { throw new InvalidOperationException("Bad DeviceType for this device type"); }
            // ThreadOption.UIThread delivers the handler on the UI thread, where it closes
            // dialogs. The subscription lasts until Cleanup removes it.
            EventAggregator.GetEvent<SubscriptionChangedEvent>().Subscribe(this.OnSubscriptionChanged, ThreadOption.UIThread);
        }

		#endregion

		#region Public properties

        public GasMeterIndicatorViewModel GasMeterIndicator
        {
            get
            {
                return m_GasMeterIndicator;
            }
        }

		#endregion
		
		#region Public methods

		public override void Initialize()
		{
			// Once the view model reports IsInitialized, later calls do nothing. This keeps a
			// second gas indicator from being added to Indicators.
			if (IsInitialized)
				return;

			// Digital stays the display mode when Infos or its metadata is null. Otherwise the
			// VolumeMeterDisplay metadata text is parsed into the enum, by name or by number.
			VolumeMeterDisplay energyDisplay = VolumeMeterDisplay.Digital;
            if (this.Infos != null && this.Infos.Metadatas != null)
            {
                Enum.TryParse(this.Infos.Metadatas["VolumeMeterDisplay"], out energyDisplay);
            }

			// The indicator is bound to the device URN and is exposed through GasMeterIndicator.
			// It is in Indicators by the time base.Initialize() runs.
			m_GasMeterIndicator = new GasMeterIndicatorViewModel(Urn, energyDisplay);
            this.Indicators.Add(m_GasMeterIndicator);

			base.Initialize();
		}

        /// <summary>
        /// Does nothing unless HistoryIndicator is an EnergyConsumptionIndicatorViewModel. The
        /// message is built and the dialog opened inside the delegate passed to
        /// ThreadingHelper.ExecuteOnUiThread.
        /// </summary>
        protected override void ShowTotalInformation()
        {
            EnergyConsumptionIndicatorViewModel historyManager = this.HistoryIndicator as EnergyConsumptionIndicatorViewModel;
            if (historyManager != null)
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    var sb = new StringBuilder();
                    bool isTariffDevice = false;
                    SubscriptionItem subscription = null;

                    // With no history wrapper or no subscription, subscription stays null and
                    // isTariffDevice stays false. The tariff block below dereferences
                    // subscription, and this keeps it from running on null.
                    if (this.HistoryWrapper != null)
                    {
                        subscription = this.HistoryWrapper.GetSubscription(Infos.Urn, MeasureType.Gaz_Consomme);
                        if (subscription != null)
                        {
                            // The device counts as a tariff device only when the subscription's
                            // DeviceTariffUrn is non-empty and names this device itself.
                            isTariffDevice = !string.IsNullOrEmpty(subscription.DeviceTariffUrn) && subscription.DeviceTariffUrn == Urn;
                        }
                    }

                    // The first line is always written. It holds the total gas volume from the
                    // history indicator, formatted by DisplayCubicMetersConverter in the current
                    // UI culture.
                    sb.AppendLine(string.Format(
                        "{0} {1} ",
                        MeasuringResources.TotalConsumption,
                        DisplayCubicMetersConverter.Instance.Convert(historyManager.Energy, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture)));

                    if (isTariffDevice)
                    {
                        bool displayTariffDetail = false;
                        // Detail lines go into a separate builder. They reach the message only if
                        // displayTariffDetail ends up true.
                        StringBuilder sbTariff = new StringBuilder();
                        sbTariff.AppendLine();
                        sbTariff.AppendLine(DevicesResources.DetailConsumption);
                        sbTariff.AppendLine();

                        if (subscription.Tariffs != null)
                        {
                            foreach (TariffItem tariffSelected in subscription.Tariffs)
                            {
                                //Afficher le détail des tariifs si plus de 1 tariffs
                                displayTariffDetail = subscription.Tariffs.Count > 1;

                                // Energy entries are matched by their effective id:
                                // DomoveaTariffId when IsDomoveaTariff is set, otherwise TariffId.
                                // The match is compared with the subscribed tariff's Id.
                                ElectricalDeviceTariff T = null;
                                if (historyManager.EnergyProperties != null && historyManager.EnergyProperties.TariffEnergyList != null && historyManager.EnergyProperties.TariffEnergyList.Count > 0)
                                {
                                    T = historyManager.EnergyProperties.TariffEnergyList.Find(x => (x.IsDomoveaTariff ? x.DomoveaTariffId : x.TariffId) == tariffSelected.Id);
                                }
                                // TariffItem.EmptyTariff is listed under the other-consumption
                                // label instead of its own name.
                                string tariffName = tariffSelected == TariffItem.EmptyTariff ? DevicesResources.OhterCosumption : tariffSelected.Name;

                                // A matched tariff shows its own volume converted with "graph",
                                // followed by the total converted with "legend". An unmatched
                                // tariff shows the conversion of NaN.
                                if (T != null)
                                {
                                    sbTariff.AppendLine(
                                        "\t" +
                                        tariffName +
                                        " : " +
                                        DisplayCubicMetersConverter.Instance.Convert(T.Energy, null, "graph", System.Globalization.CultureInfo.CurrentUICulture) +
                                        " " +
                                        DisplayCubicMetersConverter.Instance.Convert(historyManager.Energy, null, "legend", System.Globalization.CultureInfo.CurrentUICulture));
                                }
                                else
                                {
                                    sbTariff.AppendLine(
                                        "\t" +
                                        tariffName +
                                        " : " +
                                        DisplayCubicMetersConverter.Instance.Convert(double.NaN, null, null, System.Globalization.CultureInfo.CurrentUICulture));
                                }
                            }
                        }

                        if (historyManager.EnergyProperties != null && historyManager.EnergyProperties.TariffEnergyList != null && historyManager.EnergyProperties.TariffEnergyList.Count > 0)
                        {
                            // Recherche les energies pour les tariffs qui ne sont plus relevant des subscriptions utilisateurs
                            List<int> currentTariffs = subscription.Tariffs != null ? subscription.Tariffs.Select(x => x.Id).ToList() : new List<int>();
                            // Example: subscribed ids are {1, 2}, and energy entries have
                            // effective ids 1, 3 (4.0) and 5 (NaN). The output has a line for 1, a
                            // NaN line for 2, and one other-consumption line of 4.0.
                            List<ElectricalDeviceTariff> otherTariff = historyManager.EnergyProperties.TariffEnergyList.FindAll(x => !currentTariffs.Contains(x.IsDomoveaTariff ? x.DomoveaTariffId : x.TariffId));
                            if (otherTariff.Count > 0)
                            {
                                if (!displayTariffDetail)
                                {
                                    // Leftover energy switches the detail on even with a single
                                    // subscribed tariff, but not when Tariffs is null. So one
                                    // subscribed tariff with no leftovers shows only the total
                                    // line.
                                    displayTariffDetail = subscription.Tariffs == null ? false : subscription.Tariffs.Count >= 1;
                                }

                                // NaN entries are left out, so one unknown value cannot turn the
                                // whole leftover sum into NaN.
                                double otherEnergy = otherTariff.FindAll(x => x != null && !double.IsNaN(x.Energy)).Sum(x => x.Energy);
                                sbTariff.AppendLine(
                                    "\t" +
                                    DevicesResources.OhterCosumption +
                                    " : " +
                                    DisplayCubicMetersConverter.Instance.Convert(otherEnergy, null, "graph", System.Globalization.CultureInfo.CurrentUICulture) +
                                    " " +
                                    DisplayCubicMetersConverter.Instance.Convert(historyManager.Energy, null, "legend", System.Globalization.CultureInfo.CurrentUICulture));
                            }
                        }

                        if (displayTariffDetail)
                        {
                            sb.Append(sbTariff);
                        }
                    }

                    // The returned id is kept so OnSubscriptionChanged can close this dialog. The
                    // callback clears the id whenever the dialog closes, whatever its result.
                    m_ShowInformationGuid = DialogBoxService.ShowInformation(
                        MeasuringResources.GasConsumption,
                        sb.ToString(),
                        (dialogResult) =>
                        {
                            m_ShowInformationGuid = null;
                        });
                }, true);
            }
        }

		/// <summary>
		/// Removes the constructor's SubscriptionChangedEvent subscription before base cleanup, so
		/// the aggregator no longer calls back into this instance.
		/// </summary>
		public override void Cleanup()
		{
			EventAggregator.GetEvent<SubscriptionChangedEvent>().Unsubscribe(this.OnSubscriptionChanged);
			base.Cleanup();
		}

        /// <summary>
        /// Any non-null subscription change closes the open information dialog, whichever device
        /// the change concerns. A null change, or no open dialog, does nothing.
        /// </summary>
        private void OnSubscriptionChanged(SubscriptionItem subscriptionChanged)
        {
            if (subscriptionChanged != null)
            {
                // Mais assurer la fermeture de la fenetre d'information si valeur changée.
                if (m_ShowInformationGuid != null)
                {
                    base.DialogBoxService.CloseDialogById(m_ShowInformationGuid.Value, false);
                }
            }
        }

		/// <summary>
		/// The gas indicator is null before Initialize, hence the check. On becoming active in
		/// Dynamic view mode, the current mode is applied again with the second argument true.
		/// </summary>
		protected override void OnIsActiveChanged(bool isActiveState)
		{
			if(m_GasMeterIndicator != null)
			{
				m_GasMeterIndicator.IsActive = isActiveState;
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
