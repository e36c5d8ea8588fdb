/*
 * Shows a mixed electric counter device. The constructor accepts only MixedElectricCounter items.
 * Initialize builds a mixed meter indicator whose display comes from the ElectricMeterDisplay
 * metadata, and drops the threshold status indicator when that display is None. Electricity
 * measures for this device copy the current subscription's production flag onto the indicator's
 * power indicator before the base class handles the measure. No measure type is passed to the base
 * constructor.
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
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using MeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical
{
    public class MixedElectricMeterDeviceViewModel : ElectricalDeviceViewModel
	{
		#region Private variables

		/// <summary>
		/// Null until Initialize, so OnMeasureChangedEvent checks it before use.
		/// </summary>
		private MixedElectricMeterIndicatorViewModel m_MixedElectricMeterIndicator;

		#endregion

		#region Constructor

		public MixedElectricMeterDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
			: base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos)
		{
			// Any other device type raises InvalidOperationException.
			if (Infos.DeviceType != DeviceType.MixedElectricCounter) { throw new InvalidOperationException("Bad DeviceType for this device type"); }
		}


		#endregion

		#region Public properties

        public MixedElectricMeterIndicatorViewModel MixedElectricMeterIndicator
        {
            get
            {
                return m_MixedElectricMeterIndicator;
            }
        }

		#endregion
		

		#region Public methods

		public override void Initialize()
		{
			if (IsInitialized)
				return;

			// Digital is kept when Infos or its metadata is null. Otherwise the
			// ElectricMeterDisplay text is parsed into the enum.
			ElectricMeterDisplay electricDisplay = ElectricMeterDisplay.Digital;
            if (this.Infos != null && this.Infos.Metadatas != null)
            {
                Enum.TryParse(this.Infos.Metadatas["ElectricMeterDisplay"], out electricDisplay);
            }

			m_MixedElectricMeterIndicator = new MixedElectricMeterIndicatorViewModel(Urn, electricDisplay, false);
            this.Indicators.Add(m_MixedElectricMeterIndicator);

			base.Initialize();

            // This runs after base.Initialize(), so a ThresholdStatusIndicator present at that
            // point is cleaned up and set to null when the display is None. Every other display
            // value keeps it.
            switch (electricDisplay)
            {
                case ElectricMeterDisplay.None:
                    {
                        if (ThresholdStatusIndicator != null)
                        {
                            ThresholdStatusIndicator.Cleanup();
                            ThresholdStatusIndicator = null;
                        }
                        break;
                    }
            }
		}

		protected override void OnMeasureChangedEvent(Measure measure)
		{
			// Only electricity measures from this device trigger the subscription lookup. Every
			// measure, matching or not, still reaches the base handler afterwards.
			if (measure.DeviceUrn == Urn && measure.Type == MeasureType.Electricity && HistoryWrapper != null)
			{
				var sub = HistoryWrapper.GetSubscription(Urn, MeasureType.Electricity);
				// With no subscription, no mixed indicator, or no PowerIndicator, IsProduction is
				// left as it was.
				if (sub != null && m_MixedElectricMeterIndicator != null && m_MixedElectricMeterIndicator.PowerIndicator != null)
				{
					// The flag comes from the looked-up current subscription.
					m_MixedElectricMeterIndicator.PowerIndicator.IsProduction = sub.IsProduction;
				}
			}

			base.OnMeasureChangedEvent(measure);
		}
		#endregion
	}
}
