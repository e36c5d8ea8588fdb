/*
 * Totals the history consumption and cost of a group of devices, or of the overall total row, for
 * one chosen period, and shows them as formatted strings. RefreshData asks the history service for
 * each device's measure over the period, adds up the current-period and reference-period totals,
 * and subtracts devices whose subscription is production. The current-period sums go to
 * EnergyConsumption and EnergyCost. Both pairs of sums go to the tendency manager, which compares
 * the periods. Setting Devices refreshes at once with the last period used, while setting
 * PeriodeMode only stores the period.
 */
#region using directives

using System.Collections.Generic;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Tendency;
using Braroren.Evtarix.Modules.Equipments.Converters;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy
{
    /// <summary>
    /// The UsageConsumptionViewModel provides a grouping view for devices: Used for Lighting, heating...
    /// </summary>
    public class UsageConsumptionViewModel : BrarorenViewModelBase
    {
        protected string m_UsageName;
        protected List<DeviceItem> m_DeviceItem;
        protected MeasureType m_MeasureType;
        private PeriodViewMode m_Period;

        /// <summary>
        /// Stays NaN until RefreshData runs with a non-null device list. After that it holds a
        /// number, 0 when the list is empty.
        /// </summary>
        private double m_EnergyConsumption = double.NaN;

        private double m_EnergyCost = double.NaN;
        
        private bool m_IsTotal;
        protected readonly IServerWrapperService m_ServerService;
        protected readonly IHistoryWrapperService m_HistoryService;
        protected readonly IDeviceWrapperService m_DeviceService;
        protected readonly IClockService m_ClockService;
        private readonly TendencyManagerViewModel m_CurrentPeriodTendencyManager;

        /// <summary>
        /// deviceItems and keyName are not checked: a null device list is allowed and makes
        /// HasDevices false and RefreshData a no-op.
        /// </summary>
        public UsageConsumptionViewModel(bool isTotal, string keyName, List<DeviceItem> deviceItems, MeasureType measureType,
                                         IServerWrapperService serverWrapperService, IHistoryWrapperService historyService, IClockService clockService, IDeviceWrapperService deviceService)
        {
            // Check arguments.
            if (serverWrapperService == null)
            {
                throw new System.ArgumentNullException("serverWrapperService");
            }
            if (historyService == null)
            {
                throw new System.ArgumentNullException("historyService");
            }
            if (deviceService == null)
            {
                throw new System.ArgumentNullException("deviceService");
            }
            if (clockService == null)
            {
                throw new System.ArgumentNullException("clockService");
            }

            m_HistoryService = historyService;
            m_ServerService = serverWrapperService;
            m_DeviceService = deviceService;
            m_ClockService = clockService;
            
            this.m_DeviceItem = deviceItems;
            this.m_MeasureType = measureType;
            this.m_IsTotal = isTotal;
            this.m_UsageName = keyName;
            // The tendency manager is created once here and kept for the object's lifetime.
            // RefreshData feeds it on each run.
            this.m_CurrentPeriodTendencyManager = new TendencyManagerViewModel(m_ServerService);
        }

        public bool IsUsageTotal
        {
            get { return m_IsTotal; }
        }

        /// <summary>
        /// Gets/Sets the current consumption of the period
        /// </summary>
        public double EnergyConsumption
        {
            get { return m_EnergyConsumption; }
            set
            {
                // NaN never equals itself, so assigning NaN again still passes this check and
                // raises a notification.
                if (m_EnergyConsumption == value)
                {
                    return;
                }
                m_EnergyConsumption = value;
                // Notifies only EnergyConsumptionString, on the UI thread. Bindings to the raw
                // EnergyConsumption value get no change notice.
                ThreadingHelper.ExecuteOnUiThread(() => this.RaisePropertyChanged(() => this.EnergyConsumptionString), true);
            }
        }

        public string EnergyConsumptionString
        {
            get
            {
                // Picks the unit formatter from the measure type: watt-hours for energy, cubic
                // metres for gas, litres for water.
                switch (MeasureType)
                {
                        case MeasureType.Energy:
                        return (string)DisplayWattsHoursConverter.Instance.Convert(m_EnergyConsumption, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);

                        case MeasureType.Gas:
                        return (string)DisplayCubicMetersConverter.Instance.Convert(m_EnergyConsumption, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);

                        case MeasureType.Water:
                        return (string)DisplayLitersConverter.Instance.Convert(m_EnergyConsumption, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);

                    // Any other measure type shows an empty string.
                    default:
                        return string.Empty;
                }
             
            }
        }

        /// <summary>
        /// Gets/Sets the current cost of the period
        /// </summary>
        public double EnergyCost
        {
            get { return m_EnergyCost; }
            set
            {
                if (m_EnergyCost == value)
                {
                    return;
                }
                m_EnergyCost = value;
                // Like EnergyConsumption, only the string form is notified, through the UI thread.
                ThreadingHelper.ExecuteOnUiThread(() => this.RaisePropertyChanged(() => this.EnergyCostString), true);
            }
        }

        public string EnergyCostString
        {
            get
            {
                return (string)CurrencyConverter.Instance.Convert(m_EnergyCost, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        public TendencyManagerViewModel CurrentPeriodTendencyManager
        {
            get { return m_CurrentPeriodTendencyManager; }
        }

        public MeasureType MeasureType
        {
            get { return m_MeasureType; }
        }
        /// <summary>
        /// Gets the Name of the Usage
        /// </summary>
        public string UsageName
        {
            // The total row shows a localized label in place of the key name it was built with.
            get { return m_IsTotal? MeasuringResources.TotalCalculated : m_UsageName; }
        }

        /// <summary>
        /// Store the devices that are concern by the usage
        /// </summary>
        public List<DeviceItem> Devices
        {
            get { return m_DeviceItem; }
            set
            {
                // Reference comparison: assigning the same list instance again, even after
                // changing its contents, does not refresh.
                if (m_DeviceItem != value)
                {
                    m_DeviceItem = value;
                    // Refreshes with the last stored period before notifying, so listeners see the
                    // new totals along with the new list. Assigning null makes RefreshData return
                    // early and keeps the previous totals.
                    RefreshData(m_Period);
                    this.RaisePropertyChanged(() => this.Devices);
                    this.RaisePropertyChanged(() => this.HasDevices);
                }
            }
        }

        public bool HasDevices
        {
            // False if the device list is null or empty.
            get { return m_DeviceItem != null && m_DeviceItem.Count > 0; }
        }

        /// <summary>
        /// Gets/Sets the current period mode
        /// </summary>
        public PeriodViewMode PeriodeMode
        {
            get { return m_Period; }
            set
            {
                // Only stores the period: it neither refreshes nor raises a notification, and the
                // next RefreshData call overwrites it with its own argument.
                if (m_Period != value)
                {
                    m_Period = value;                   
                }
            }
        }

        /// <summary>
        /// This methods will refreh the value compare to the period reference
        /// </summary>
        public void RefreshData(PeriodViewMode periodReference)
        {
            // With no device list the period is not stored and the totals keep their previous
            // values.
            if (m_DeviceItem == null)
            {
                return;
            }
        
            m_Period = periodReference;
            // The two "Reference" accumulators collect each device's current-period totals, and
            // the other two collect its reference-period totals. The current sums are the ones
            // displayed.
            double eneryConsumptionValue = 0;

            double eneryConsumptionReferenceValue = 0;

            double energyCostValue = 0;

            double energyCostReferenceValue = 0;

            // Each device is queried on its own, and the totals are then summed across devices.
            foreach (var item in m_DeviceItem)
            {
                HistoryTendencyData result = null;
                var measure = m_HistoryService.GetMeasure(item.Urn, m_MeasureType);

                switch (periodReference)
                {
                    // Each case passes the start of the current period and the start of the
                    // reference period, both truncated to midnight, and uses the clock's current
                    // time as the end.
                    case PeriodViewMode.Day:

                        result = m_HistoryService.GetHourlyHistoryTendencyData(measure,
                            HistoryPeriodHelper.GetBeginDate(m_ClockService.CurrentTime, HistoryPeriod.Daily).Date,
                            HistoryPeriodHelper.GetBeginReferenceDate(m_ClockService.CurrentTime, HistoryPeriod.Daily).Date,
                            m_ClockService.CurrentTime, HistoryPeriod.Daily);
                        break;

                    case PeriodViewMode.Month:

                        result = m_HistoryService.GetHourlyHistoryTendencyData(measure,
                                                                               HistoryPeriodHelper.GetBeginDate(m_ClockService.CurrentTime, HistoryPeriod.Monthly).Date,
                                                                               HistoryPeriodHelper.GetBeginReferenceDate(m_ClockService.CurrentTime, HistoryPeriod.Monthly).Date,
                                                                               m_ClockService.CurrentTime, HistoryPeriod.Monthly);
                        break;

                    case PeriodViewMode.Year:

                            result = m_HistoryService.GetHourlyHistoryTendencyData(measure,
                                                                                   HistoryPeriodHelper.GetBeginDate(m_ClockService.CurrentTime, HistoryPeriod.Yearly).Date,
                                                                                   HistoryPeriodHelper.GetBeginReferenceDate(m_ClockService.CurrentTime, HistoryPeriod.Yearly).Date,
                                                                                   m_ClockService.CurrentTime, HistoryPeriod.Yearly);
                            break;
                    // Week maps to the last seven days and LastMonth to the last thirty days,
                    // rather than calendar periods.
                    case PeriodViewMode.Week:
                            result = m_HistoryService.GetHourlyHistoryTendencyData(measure,
                                                                                   HistoryPeriodHelper.GetBeginDate(m_ClockService.CurrentTime, HistoryPeriod.Previous7Days).Date,
                                                                                   HistoryPeriodHelper.GetBeginReferenceDate(m_ClockService.CurrentTime, HistoryPeriod.Previous7Days).Date,
                                                                                   m_ClockService.CurrentTime, HistoryPeriod.Previous7Days);
                            break;
                    case PeriodViewMode.LastMonth:
                            result = m_HistoryService.GetHourlyHistoryTendencyData(measure,
                                                                                   HistoryPeriodHelper.GetBeginDate(m_ClockService.CurrentTime, HistoryPeriod.Previous30Days).Date,
                                                                                   HistoryPeriodHelper.GetBeginReferenceDate(m_ClockService.CurrentTime, HistoryPeriod.Previous30Days).Date,
                                                                                   m_ClockService.CurrentTime, HistoryPeriod.Previous30Days);
                            break;
                    // Uses the thirty-day start for the current period but a different period kind
                    // for the reference start and for the query, so the comparison window is not
                    // the plain previous thirty days.
                    case PeriodViewMode.MonthBefore:
                            result = m_HistoryService.GetHourlyHistoryTendencyData(measure,
                                                                                   HistoryPeriodHelper.GetBeginDate(m_ClockService.CurrentTime, HistoryPeriod.Previous30Days).Date,
                                                                                   HistoryPeriodHelper.GetBeginReferenceDate(m_ClockService.CurrentTime, HistoryPeriod.Previous30DaysReference31DaysRef).Date,
                                                                                   m_ClockService.CurrentTime, HistoryPeriod.Previous30DaysReference31DaysRef);
                            break;
                    // An unlisted period gives no data, so that device adds nothing to the totals.
                    default:
                        result = null;
                        break;
                }

                if (result != null)
                {

                    // Production devices are subtracted so the totals are net. Example: a consumer
                    // with current total 10 and a producer with current total 4 give
                    // EnergyConsumption 6.
                    if (measure.CurrentSubscription.IsProduction)
                    {
                        // A NaN total counts as 0, so a device with missing history neither turns
                        // the sum into NaN nor is skipped outright.
                        eneryConsumptionValue -= !double.IsNaN(result.ReferenceTotalValue) ? result.ReferenceTotalValue : 0;
                        energyCostValue -= !double.IsNaN(result.ReferenceTotalCost) ? result.ReferenceTotalCost : 0;

                        eneryConsumptionReferenceValue -= !double.IsNaN(result.CurrentTotalValue) ? result.CurrentTotalValue : 0;
                        energyCostReferenceValue -= !double.IsNaN(result.CurrentTotalCost) ? result.CurrentTotalCost : 0;
                    }
                    else
                    {
                        eneryConsumptionValue += !double.IsNaN(result.ReferenceTotalValue) ? result.ReferenceTotalValue : 0;
                        energyCostValue += !double.IsNaN(result.ReferenceTotalCost) ? result.ReferenceTotalCost : 0;

                        eneryConsumptionReferenceValue += !double.IsNaN(result.CurrentTotalValue) ? result.CurrentTotalValue : 0;
                        energyCostReferenceValue += !double.IsNaN(result.CurrentTotalCost) ? result.CurrentTotalCost : 0;
                    }

                }
            }

            // These must be set before UpdateTendency, which reads the fields rather than the
            // local sums. The setters only skip an assignment when the value is already equal, so
            // the fields always end up holding the new current sums.
            this.EnergyConsumption = eneryConsumptionReferenceValue;
            this.EnergyCost = energyCostReferenceValue;

            // Update Tendency Manager
            m_CurrentPeriodTendencyManager.UpdateTendency(m_EnergyConsumption, eneryConsumptionValue, m_EnergyCost,
                                                          energyCostValue);
          
        }
    }
}
