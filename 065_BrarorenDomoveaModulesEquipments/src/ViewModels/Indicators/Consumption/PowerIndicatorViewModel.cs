/*
 * Shows a metered device's power reading, its instant cost and an optimal range for a gauge, for
 * either consumption or production. ApplyProperties copies Power and InstantCost from the property
 * bag and the two maxima from the metadata, then calls UpdateRedZone. UpdateRedZone asks the
 * history service for the tariff of this device's URN and derives the range from its current cost.
 * When no usable tariff comes back, a second request fetches the current subscription tariff, sale
 * for production and purchase otherwise, and applies the same formula. The history and server
 * services are resolved once, from the service locator, in the constructor.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using CommonServiceLocator;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Thresholds;
using Braroren.Evtarix.Business.History.Model.History;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    public class PowerIndicatorViewModel : ThresholdStatusIndicatorViewModel, IPowerIndicatorViewModel
    {
        /// <summary>
        /// Resolved at construction; supplies both the device tariff and the subscription fallback
        /// that UpdateRedZone uses.
        /// </summary>
        private readonly IHistoryWrapperService m_HistoryService;

        private readonly IServerWrapperService m_ServerService;
        
        private double m_InstantCost;

        /// <summary>
        /// Decides which end of the gauge the optimal range sits at and which subscription tariff
        /// the fallback requests.
        /// </summary>
        private bool m_IsProduction;

        private double m_MaximumDevicePerDayValue;

        private int m_MaximumPowerValue;

        private double m_OptimalRangeEndValue;

        private double m_OptimalRangeStartValue;

        private double m_Power;

        public PowerIndicatorViewModel(string urn, bool isProduction)
            : this(urn, IndicatorType.Power, isProduction)
        {
        }

        private PowerIndicatorViewModel(string urn, IndicatorType type, bool isProduction)
            : base(urn, type)
        {
            m_IsProduction = isProduction;

            m_ServerService = ServiceLocator.Current.GetInstance<IServerWrapperService>();

            m_HistoryService = ServiceLocator.Current.GetInstance<IHistoryWrapperService>();
        }

        /// <summary>
        /// Constant true; no path in this class turns it off.
        /// </summary>
        public bool PowerEnabled
        {
            get
            {
                return true;
            }
        }

        public double InstantCost
        {
            get { return m_InstantCost; }
            set
            {
                if (m_InstantCost == value)
                {
                    return;
                }

                m_InstantCost = value;
            }
        }

        public double MaximumDevisePerDayValue
        {
            get { return m_MaximumDevicePerDayValue; }
            set
            {
                if (m_MaximumDevicePerDayValue == value)
                {
                    return;
                }

                m_MaximumDevicePerDayValue = value;
                RaisePropertyChanged(() => MaximumDevisePerDayValue);
            }
        }

        public bool IsProduction
        {
            get { return m_IsProduction; }
            set
            {
                if (m_IsProduction == value)
                {
                    return;
                }

                m_IsProduction = value;
                RaisePropertyChanged(() => IsProduction);
                // Switching between consumption and production flips the orientation of the range
                // and the fallback tariff, so the range is recomputed here.
                UpdateRedZone();
            }
        }

        public int MaximumPowerValue
        {
            get { return m_MaximumPowerValue; }
            set
            {
                if (m_MaximumPowerValue == value)
                {
                    return;
                }

                m_MaximumPowerValue = value;
                RaisePropertyChanged(() => MaximumPowerValue);
            }
        }

        public double Power
        {
            get
            {
                return m_Power;
            }
            set
            {
                if (m_Power == value)
                {
                    return;
                }

                m_Power = value;
                RaisePropertyChanged(() => Power);
                // The display string is derived from Power on each read, so it must be
                // re-announced whenever Power changes.
                RaisePropertyChanged(() => PowerConsumptionString);
            }
        }

        public double OptimalRangeStartValue
        {
            get { return m_OptimalRangeStartValue; }
            set
            {
                if (m_OptimalRangeStartValue == value)
                {
                    return;
                }

                m_OptimalRangeStartValue = value;
                RaisePropertyChanged(() => OptimalRangeStartValue);
            }
        }

        public double OptimalRangeEndValue
        {
            get { return m_OptimalRangeEndValue; }
            set
            {
                if (m_OptimalRangeEndValue == value)
                {
                    return;
                }

                m_OptimalRangeEndValue = value;
                RaisePropertyChanged(() => OptimalRangeEndValue);
            }
        }

        public string PowerConsumptionString
        {
            // A new converter formats Power with the current UI culture each time the getter runs;
            // nothing is cached.
            get { return (string) new DisplayWattsConverter().Convert(Power, typeof (string), null, CultureInfo.CurrentUICulture); }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            // Each key is optional; a missing key leaves the previous value in place.
            if (properties.Properties.ContainsKey("Power"))
            {
                Power = Serializer.Deserialize<double>(properties.Properties["Power"]);
            }

            if (properties.Properties.ContainsKey("InstantCost"))
            {
                InstantCost = Serializer.Deserialize<double>(properties.Properties["InstantCost"]);
            }

            // The two maxima come from the metadata, not from the live properties.
            if (properties.Metadata.ContainsKey("MaximumPowerValue"))
            {
                MaximumPowerValue = Serializer.Deserialize<int>(properties.Metadata["MaximumPowerValue"]);
            }

            if (properties.Metadata.ContainsKey("MaximumDevisePerDayValue"))
            {
                MaximumDevisePerDayValue = Serializer.Deserialize<double>(properties.Metadata["MaximumDevisePerDayValue"]);
            }

            // Runs after all the values above are applied, so the range uses the maxima just
            // received; it runs on every call, even when no key matched.
            UpdateRedZone();
        }


        public void UpdateRedZone()
        {

            // The range is set inside the callback, so the Optimal properties change only when the
            // reply arrives, and the maxima are read at that moment rather than when the request
            // is made.
            m_HistoryService.GetTariffAsync(Urn, MeasureType.Power, (result) =>
            {
                TariffItem tariff = result.Result;

                // Both null and the shared EmptyTariff instance count as no tariff and send
                // control to the fallback.
                if (tariff != null && tariff != TariffItem.EmptyTariff)
                {
                    // The per-day value is spread over 24 hours, scaled by 1000 and divided by the
                    // current cost. Example: per-day 2.4 with cost 0.2 gives 2.4/24 = 0.1, times
                    // 1000 = 100, divided by 0.2 = 500.
                    var optimalValue = (MaximumDevisePerDayValue / 24d) * 1000d / tariff.CurrentCost;
                    // The optimal value never exceeds MaximumPowerValue; with a maximum of 400,
                    // the 500 above would become 400.
                    if (optimalValue > MaximumPowerValue)
                    {
                        optimalValue = MaximumPowerValue;
                    }

                    // Production puts the range at the top, from the optimal value to the maximum;
                    // consumption puts it at the bottom, from zero to the optimal value. With 500
                    // and a maximum of 6000, that gives 500 to 6000 or 0 to 500.
                    if (m_IsProduction)
                    {
                        OptimalRangeStartValue = optimalValue;
                        OptimalRangeEndValue = MaximumPowerValue;
                    }
                    else {
                        OptimalRangeStartValue = 0d;
                        OptimalRangeEndValue = optimalValue;
                    }
                }
                else {
                    
                    // The subscription type is chosen from m_IsProduction as it stands when the
                    // first reply arrives.
                    m_HistoryService.GetCurrentTariffAsync(m_IsProduction? SubscriptionType.Sale: SubscriptionType.Purchase,
                        (resultTariff) => {

                            TariffItem tariffItem = resultTariff.Result;

                            // Without a usable cost the current range is kept.
                            if (tariffItem == null || tariffItem.CurrentCost == 0)
                            {
                                return;
                            }

                            // Same formula, clamp and orientation as the device tariff branch
                            // above.
                            var fallbackValue = (MaximumDevisePerDayValue / 24d) * 1000d / tariffItem.CurrentCost;
                            if (fallbackValue > MaximumPowerValue)
                            {
                                fallbackValue = MaximumPowerValue;
                            }

                            if (m_IsProduction)
                            {
                                OptimalRangeStartValue = fallbackValue;
                                OptimalRangeEndValue = MaximumPowerValue;
                            }
                            else {
                                OptimalRangeStartValue = 0d;
                                OptimalRangeEndValue = fallbackValue;
                            }
                        }, false);
                }
                
            }, false);
        }
    }
}
