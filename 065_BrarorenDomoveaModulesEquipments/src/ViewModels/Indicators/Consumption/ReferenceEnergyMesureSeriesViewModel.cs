/*
 * Extends an energy measure series so it can be compared against another period as of the current
 * clock time. ComputeEnergyHistoryData pushes the full history series, and also pushes a partial
 * total: the total of only the values up to the same point in the period when the comparison date
 * is today. RefreshData stores the comparison date before delegating to the base refresh, then
 * fills ReferencedConsumption and ReferencedCost. Those come from summing the loaded data items
 * that fall before "now" when the compared period is current, or otherwise from the partial
 * totals.
 */
using System;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Domovea.Helpers.Switch;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Evtarix.Modules.Equipments.Converters;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    public class ReferenceEnergyMesureSeriesViewModel : EnergyMesureSeriesViewModel
    {
        #region Private fields

        /// <summary>
        /// Total cost pushed by PushNewPartialConsumption; it is truncated to the elapsed part of
        /// the period only when the comparison date is today.
        /// </summary>
        private double m_PartialPeriodCost;
        private double m_PartialPeriodConsumption;
        /// <summary>
        /// Shared between RefreshData, which stores it, and ComputeEnergyHistoryData, which reads
        /// it to decide whether to truncate the history to the elapsed part of the period.
        /// </summary>
        private DateTime? m_OriginalComparisionDate;
        /// <summary>
        /// Written only by RefreshData, which raises the change notification itself at its end.
        /// </summary>
        private double m_ReferencedConsumption;
        private double m_ReferencedCost;

        private readonly IClockService m_ClockService;

        #endregion
        public ReferenceEnergyMesureSeriesViewModel(string deviceUrn, MeasureType measureType, IHistoryWrapperService historyService, 
            IServerWrapperService serverWrapperService, IClockService clockService)
            : base(deviceUrn, measureType, historyService,serverWrapperService, clockService)
        {
            // The same clock is handed to the base constructor, but it is checked again here
            // because this class keeps its own reference and every matching predicate reads the
            // current time from it.
            if (clockService == null) throw new ArgumentNullException("clockService");

            m_ClockService = clockService;
        }

        public double ReferencedCost
        {
            get { return m_ReferencedCost; }
        }

        public double ReferencedConsumption
        {
            get { return m_ReferencedConsumption; }
        }

        public double PartialPeriodCost
        {
            get { return m_PartialPeriodCost; }
            set
            {
                // Exact double comparison; a NaN value never equals itself, so assigning NaN
                // always raises both notifications.
                if (m_PartialPeriodCost == value) return;
                m_PartialPeriodCost = value;
                RaisePropertyChanged(() => PartialPeriodCost);
                // The string form is computed from the field, so it must be re-announced whenever
                // the number changes.
                RaisePropertyChanged(() => PartialPeriodCostString);
            }
        }

        public String PartialPeriodCostString
        {
            get
            {
                // Formatted with the current UI culture through the shared converter instance.
                return (string)CurrencyConverter.Instance.Convert(m_PartialPeriodCost, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        public double PartialPeriodConsumption
        {
            get { return m_PartialPeriodConsumption; }
            set
            {
                if (m_PartialPeriodConsumption == value) return;
                m_PartialPeriodConsumption = value;
                RaisePropertyChanged(() => PartialPeriodConsumption);
                RaisePropertyChanged(() => PartialPeriodConsumptionString);
            }
        }

        public string PartialPeriodConsumptionString
        {
            get
            {
                // A new converter is created on each read, and the value is formatted with the
                // current UI culture.
                return (string)new DisplayWattsHoursConverter().Convert(m_PartialPeriodConsumption, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Call with the comparison date before the base refresh runs, because the date is stored
        /// first and then read by ComputeEnergyHistoryData. ReferencedConsumption and
        /// ReferencedCost are announced on every call, even when they keep their values.
        /// </summary>
        public void RefreshData(PeriodViewMode viewMode, DateTime referenceDate, DateTime? originalComparisionDate, Int32 maxItemCount = 100)
        {
            m_OriginalComparisionDate = originalComparisionDate;
            base.RefreshData(viewMode, referenceDate, maxItemCount);

            // The if has no braces and governs the whole switch; the else further down belongs to
            // this if.
            if(IsComparedToNow(m_OriginalComparisionDate, viewMode))
            switch (viewMode)
            {
                case PeriodViewMode.Day:
                    var todayItems = DataItems.Where(IsHourOfDayMatching);

                    // NaN readings are skipped so that one missing value does not turn the whole
                    // consumption sum into NaN; the cost sum has no such filter.
                    m_ReferencedConsumption = todayItems.Where(i => !Double.IsNaN(i.YValue)).Sum(i => i.YValue);
                    m_ReferencedCost = todayItems.Sum(i => i.Cost);
                    break;

                case PeriodViewMode.Week:
                    var weekItems = DataItems.Where(IsDayOfWeekMatching);

                    m_ReferencedConsumption = weekItems.Where(i => !Double.IsNaN(i.YValue)).Sum(i => i.YValue);
                    m_ReferencedCost = weekItems.Sum(i => i.Cost);
                    break;

                case PeriodViewMode.Last7Days:
                    var last7DaysItems = DataItems.Where(IsDayOfLast7DaysMatching);

                    m_ReferencedConsumption = last7DaysItems.Where(i => !Double.IsNaN(i.YValue)).Sum(i => i.YValue);
                    m_ReferencedCost = last7DaysItems.Sum(i => i.Cost);
                    break;

                case PeriodViewMode.Last30Days:
                    var last30DaysItems = DataItems.Where(IsDayOfLast30DaysMatching);

                    m_ReferencedConsumption = last30DaysItems.Where(i => !Double.IsNaN(i.YValue)).Sum(i => i.YValue);
                    m_ReferencedCost = last30DaysItems.Sum(i => i.Cost);
                    break;

                case PeriodViewMode.Month:
                    var monthItems = DataItems.Where(IsDayOfMonthMatching);

                    m_ReferencedConsumption = monthItems.Where(i => !Double.IsNaN(i.YValue)).Sum(i => i.YValue);
                    m_ReferencedCost = monthItems.Sum(i => i.Cost);
                    break;

                case PeriodViewMode.Year:
                    var yearItems = DataItems.Where(IsDayOfYearMatching);

                    m_ReferencedConsumption = yearItems.Where(i => !Double.IsNaN(i.YValue)).Sum(i => i.YValue);
                    m_ReferencedCost = yearItems.Sum(i => i.Cost);
                    break;

                // Any other view mode falls back to the partial totals, as when the period is not
                // the current one.
                default:
                    m_ReferencedConsumption = PartialPeriodConsumption;
                    m_ReferencedCost = PartialPeriodCost;
                    break;
            }
            else
            {
                // For a past period, the reference is whatever partial totals the last history
                // processing stored.
                m_ReferencedConsumption = PartialPeriodConsumption;
                m_ReferencedCost = PartialPeriodCost;
            }

            RaisePropertyChanged(() => ReferencedConsumption);
            RaisePropertyChanged(() => ReferencedCost);
        }

        /// <summary>
        /// Strictly before the current time of day: at 14:30, an item at 14:00 is counted and one
        /// at 15:00 is not.
        /// </summary>
        private Boolean IsHourOfDayMatching(EnergyDataItemViewModel item)
        {
            return item.XValue.TimeOfDay < m_ClockService.CurrentTime.TimeOfDay;
        }

        private Boolean IsDayOfWeekMatching(EnergyDataItemViewModel item)
        {
            // DayOfWeek puts Sunday at 0; remapping it to 7 gives a Monday=1 … Sunday=7 order, so
            // Sunday sorts last in the week.
            var currentDayOfWeek = (int)m_ClockService.CurrentTime.DayOfWeek;
            if (currentDayOfWeek == 0) currentDayOfWeek = 7;

            var itemDayOfWeek = (int)item.XValue.DayOfWeek;
            if (itemDayOfWeek == 0) itemDayOfWeek = 7;

            // For example, on Wednesday (3) at 10:00 an item on Tuesday (2) at 00:00 passes, while
            // any Thursday item (4) fails. The time-of-day test applies to every day, not only
            // today.
            return itemDayOfWeek <= currentDayOfWeek && item.XValue.TimeOfDay <= m_ClockService.CurrentTime.TimeOfDay;
        }

        private Boolean IsDayOfLast30DaysMatching(EnergyDataItemViewModel item)
        {
            var ct = m_ClockService.CurrentTime;
            // Both indexes are computed with the current time as reference, so the item's position
            // and today's position in the 30-day window can be compared directly.
            var itemIndex = (int)CalendarHelper.GetXDaysPeriodIndex(ct, item.XValue, 30);
            var ctIndex = (int)CalendarHelper.GetXDaysPeriodIndex(ct, ct, 30);

            return itemIndex <= ctIndex && item.XValue.TimeOfDay <= ct.TimeOfDay;
        }

        private Boolean IsDayOfLast7DaysMatching(EnergyDataItemViewModel item)
        {
            var ct = m_ClockService.CurrentTime;
            // Same index comparison as the 30-day case, with a 7-day window.
            var itemIndex = (int)CalendarHelper.GetXDaysPeriodIndex(ct, item.XValue, 7);
            var ctIndex = (int)CalendarHelper.GetXDaysPeriodIndex(ct, ct, 7);

            return itemIndex <= ctIndex && item.XValue.TimeOfDay <= ct.TimeOfDay;
        }

        private Boolean IsDayOfMonthMatching(EnergyDataItemViewModel item)
        {
            // Compares the day of the month only; on the 15th at 10:00, an item on the 12th at
            // 00:00 passes and one on the 16th fails.
            return item.XValue.Day <= m_ClockService.CurrentTime.Day && item.XValue.TimeOfDay <= m_ClockService.CurrentTime.TimeOfDay;
        }

        private Boolean IsDayOfYearMatching(EnergyDataItemViewModel item)
        {
            // DayOfYear ordering, with the same time-of-day test as the other day-based
            // predicates.
            return item.XValue.DayOfYear <= m_ClockService.CurrentTime.DayOfYear && item.XValue.TimeOfDay <= m_ClockService.CurrentTime.TimeOfDay;
        }

        private Boolean IsComparedToNow(DateTime? periodStart, PeriodViewMode periodType)
        {
            // Without a comparison date, the period is never treated as the current one.
            if (!periodStart.HasValue) return false;

            switch (periodType)
            {
                case PeriodViewMode.Day:
                    return periodStart.Value.Date == m_ClockService.CurrentTime.Date;

                case PeriodViewMode.Last7Days:
                    // The window excludes its far edge: on the 10th, a start on the 4th is within
                    // it (later than the 3rd), but a start on the 3rd is not.
                    return periodStart.Value.Date > m_ClockService.CurrentTime.Date.AddDays(-7);

                case PeriodViewMode.Last30Days:
                    return periodStart.Value.Date > m_ClockService.CurrentTime.Date.AddDays(-30);

                case PeriodViewMode.Week:
                    // Walks back at most six days to the Monday of the current week; on a Monday
                    // the loop does not run.
                    var monday = m_ClockService.CurrentTime.Date;

                    while (monday.DayOfWeek != DayOfWeek.Monday) monday = monday.AddDays(-1);

                    // Compares the full value against Monday at midnight, so any time on or after
                    // that Monday counts.
                    return periodStart.Value >= monday;

                case PeriodViewMode.Month:
                    return periodStart.Value.Year == m_ClockService.CurrentTime.Year
                              &&
                           periodStart.Value.Month == m_ClockService.CurrentTime.Month;

                case PeriodViewMode.Year:
                    return periodStart.Value.Year == m_ClockService.CurrentTime.Year;

                default:
                    return false;
            }
        }

        protected override void ComputeEnergyHistoryData<TItem>(HistoryPeriodItemWithTariffBase<TItem> result, Func<TItem, EnergyDataItemViewModel> converter)
        {
            // Stores the received history, which the type switch below dispatches on.
            LastReceivedHistoryItem = result;

            // Values are sorted by BeginDate before conversion, so the series is in time order
            // whatever order the history delivered.
            var serie = result.CompleteValues.OrderBy(v => v.BeginDate).Select(converter).ToList();

            
            // Read once, so the date test and the cutoff in each branch use the same instant.
            var clockTime = m_ClockService.CurrentTime;

            TypeSwitch.Do(LastReceivedHistoryItem,
                          TypeSwitch.Case<HistoryDayItemWithTariff>(item =>
                              {
                                  // The full series and the full filtered totals are always pushed
                                  // first; only the partial totals depend on the comparison date.
                                  PushNewData(serie, result.Measure, result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));

                                  if (m_OriginalComparisionDate.HasValue)
                                  {
                                      if (clockTime.Date == m_OriginalComparisionDate.Value.Date)
                                      {
                                          // Puts the current time of day on the period's first
                                          // date: with BeginDate on the 2nd and the clock at
                                          // 14:30, values starting up to 14:30 on the 2nd are
                                          // kept. Unlike the other branches, this cutoff is
                                          // inclusive (<=).
                                          var maxDate = result.BeginDate.Date + clockTime.TimeOfDay;

                                          // A history item of the same type is built from the kept
                                          // values, so its filtered value and cost apply the same
                                          // tariff filters as the full result.
                                          var partialData = new HistoryDayItemWithTariff(result.Measure, result.BeginDate, result.Subscription, item.CompleteValues.Where(v => v.BeginDate <= maxDate).ToList());
                                          PushNewPartialConsumption(partialData.GetFilteredValue(TariffFilters), partialData.GetFilteredCost(TariffFilters));
                                          // Returning here skips the full-period partial push
                                          // below.
                                          return;
                                      }
                                  }

                                  // When the comparison date is not today, the partial totals
                                  // equal the full totals.
                                  PushNewPartialConsumption(result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));
                              }),
                          TypeSwitch.Case<HistoryWeekItemWithTariff>(item =>
                              {
                                  PushNewData(serie, result.Measure, result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));

                                  if (m_OriginalComparisionDate.HasValue)
                                  {
                                      if (clockTime.Date == m_OriginalComparisionDate.Value.Date)
                                      {
                                          // Days elapsed since Monday: Monday (1) gives 0 and
                                          // Sunday (0) gives 6. On a Wednesday, (3 + 6) % 7 = 2,
                                          // so only values starting before BeginDate's date plus
                                          // two days are kept.
                                          var maxDate = result.BeginDate.Date.AddDays(((int)clockTime.DayOfWeek + 6) % 7);

                                          var partialData = new HistoryWeekItemWithTariff(result.Measure, result.BeginDate, result.Subscription, item.CompleteValues.Where(v => v.BeginDate < maxDate).ToList());
                                          PushNewPartialConsumption(partialData.GetFilteredValue(TariffFilters), partialData.GetFilteredCost(TariffFilters));
                                          return;
                                      }
                                  }


                                  PushNewPartialConsumption(result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));
                              }),
                          TypeSwitch.Case<HistoryMonthItemWithTariff>(item =>
                              {
                                  PushNewData(serie, result.Measure, result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));

                                  if (m_OriginalComparisionDate.HasValue)
                                  {
                                      if (clockTime.Date == m_OriginalComparisionDate.Value.Date)
                                      {
                                          // On the 15th the offset is 14 days, so values starting
                                          // before BeginDate's date plus 14 days are kept.
                                          var maxDate = result.BeginDate.Date.AddDays(clockTime.Day - 1);

                                          var partialData = new HistoryMonthItemWithTariff(result.Measure, result.BeginDate, result.Subscription, item.CompleteValues.Where(v => v.BeginDate < maxDate).ToList());
                                          PushNewPartialConsumption(partialData.GetFilteredValue(TariffFilters), partialData.GetFilteredCost(TariffFilters));
                                          return;
                                      }
                                  }

                                  PushNewPartialConsumption(result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));
                              }),
                          TypeSwitch.Case<HistoryYearItemWithTariff>(item =>
                              {
                                  PushNewData(serie, result.Measure, result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));

                                  // As in the day, week and month cases, .Date is compared on
                                  // both sides.
                                  if (m_OriginalComparisionDate.HasValue && clockTime.Date == m_OriginalComparisionDate.Value.Date)
                                  {
                                      // In April the offset is three months, so only values
                                      // starting before BeginDate's date plus three months are
                                      // kept.
                                      var maxDate = result.BeginDate.Date.AddMonths(clockTime.Month - 1);

                                      var partialData = new HistoryYearItemWithTariff(result.Measure, result.BeginDate, result.Subscription, item.CompleteValues.Where(v => v.BeginDate < maxDate).ToList());
                                      PushNewPartialConsumption(partialData.GetFilteredValue(TariffFilters), partialData.GetFilteredCost(TariffFilters));
                                      return;
                                  }

                                  PushNewPartialConsumption(result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));
                              }),
                          TypeSwitch.Case<HistoryLastXDaysItemWithTariff>(item =>
                              {
                                  PushNewData(serie, result.Measure, result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));

                                  if (m_OriginalComparisionDate.HasValue && clockTime.Date == m_OriginalComparisionDate.Value.Date)
                                  {
                                      // The window length follows HistoryPeriod: 30 days when it
                                      // is Last30Days, otherwise 7 days.
                                      var maxDate = result.HistoryPeriod == HistoryPeriod.Last30Days
                                                        ? result.BeginDate.Date.AddDays(29)
                                                        : result.BeginDate.Date.AddDays(6);

                                      // The HistoryPeriod is passed on so the truncated item keeps
                                      // the same window length as the result.
                                      var partialData = new HistoryLastXDaysItemWithTariff(result.Measure, result.BeginDate, result.HistoryPeriod, result.Subscription, item.CompleteValues.Where(v => v.BeginDate < maxDate).ToList());

                                      // With BeginDate on the 1st of a 30-day window, the cutoff
                                      // is the 30th, so values starting on the 1st through the
                                      // 29th are summed.
                                      PushNewPartialConsumption(partialData.GetFilteredValue(TariffFilters), partialData.GetFilteredCost(TariffFilters));
                                      return;
                                  }

                                  PushNewPartialConsumption(result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));
                              }));
        }

        /// <summary>
        /// Goes through the property setters so change notifications, including those for the
        /// string forms, fire only when a value actually changes; consumption is set before cost.
        /// </summary>
        private void PushNewPartialConsumption(double partialValue, double partialCost)
        {
            PartialPeriodConsumption = partialValue;
            PartialPeriodCost = partialCost;
        }
    }
}
