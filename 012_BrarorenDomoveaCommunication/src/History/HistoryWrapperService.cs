/*
 * Compares a measure's energy value and cost over a current period against a reference period of
 * the same length, optionally limited to chosen tariffs. When the current period has not ended
 * yet, the reference history item is trimmed so it covers only the same time span that has elapsed
 * in the current one. Trimming descends the history tree from year to month to day to hour to
 * single readings, and keeps only data up to a cut-off end date. Where a day or month item has no
 * children, the children are fetched again before trimming. Further helpers walk the same tree to
 * find the timestamp of the latest reading.
 */
namespace Braroren.Domovea.Communication.History
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Braroren.Domovea.Business.History.Enums;
    using Braroren.Domovea.Business.History.Model.History;
    using Braroren.Domovea.Business.History.Model.WithTariff;
    using Braroren.Domovea.Business.History.Utils;
    using Braroren.Domovea.Communication.Common;
    using Braroren.Domovea.Infrastructure.Interfaces;

    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        /// <summary>
        /// Finds the timestamp of the newest reading in a period by following its last day item. It
        /// returns the period's begin date when the period has no days or the last day is null.
        /// </summary>
        private DateTime GetLatestValueDateTimeFromHistoryPeriodData(HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff> periodValue)
        {
            DateTime currentDate = periodValue.BeginDate;
            if (periodValue.Values.Count > 0)
            {
                // Last() takes the final entry in list order, so this relies on the day items
                // being stored in time order.
                HistoryDayItemWithTariff dayItem = periodValue.Values.Last();
                if (dayItem != null)
                {
                    currentDate = this.GetLatestValueDateTimeFromHistoryDayData(dayItem);
                }
            }

            return currentDate;
        }

        /// <summary>
        /// Finds the newest reading of a day by going to its last hour item, and returns the day's
        /// begin date if no hour can be found.
        /// </summary>
        private DateTime GetLatestValueDateTimeFromHistoryDayData(HistoryDayItemWithTariff dayValue)
        {
            DateTime currentDate = dayValue.BeginDate;

            List<HistoryHourItemWithTariff> valuesToParse = new List<HistoryHourItemWithTariff>();
            // A day item with no hour values is reloaded through GetEnergyHistoryDayItem, using
            // the device, begin date and measure type of the same measure.
            if (dayValue.Values.Count < 1)
            {
                HistoryDayItemWithTariff originalHistoryDayItem = this.GetEnergyHistoryDayItem(dayValue.Measure.DeviceUrn, dayValue.BeginDate, dayValue.Measure.Type);
                valuesToParse = originalHistoryDayItem.Values.ToList();
            }
            else
            {
                valuesToParse = dayValue.Values.ToList();
            }

            // The reloaded day may also be empty; in that case the day's begin date is kept.
            if (valuesToParse.Count > 0)
            {
                HistoryHourItemWithTariff hourItem = valuesToParse.Last();
                if (hourItem != null)
                {
                    currentDate = this.GetLatestValueDateTimeFromHistoryHourData(hourItem);
                }
            }

            return currentDate;
        }

        /// <summary>
        /// Returns the timestamp of the hour's last reading, or the hour's own begin date if it has
        /// no readings.
        /// </summary>
        private DateTime GetLatestValueDateTimeFromHistoryHourData(HistoryHourItemWithTariff hourValue)
        {
            DateTime currentDate = hourValue.BeginDate;
            // LastOrDefault() gives null when the hour holds no values, so the begin date is kept.
            HistoryValueWithTariffData value = hourValue.Values.LastOrDefault();
            if (value != null)
            {
                currentDate = value.DateTime;
            }

            return currentDate;
        }

        /// <summary>
        /// Builds a new year item with the same measure and begin date. It copies each month in
        /// order until it reaches the first month ending after endDate. That month is trimmed, and
        /// every month after it is dropped.
        /// </summary>
        private HistoryYearItemWithTariff GetRefinedHistoryYearData(DateTime beginDate, DateTime endDate, HistoryYearItemWithTariff yearValue)
        {
            int i = 0;
            HistoryMonthItemWithTariff monthItem;
            HistoryYearItemWithTariff finalHistoryYearItem = new HistoryYearItemWithTariff(yearValue.Measure, yearValue.BeginDate);
            // An empty year yields an empty copy, because the loop never runs.
            bool stop = yearValue.Values.Count < 1;

            while (!stop && (i < yearValue.Values.Count))
            {
                monthItem = yearValue.Values[i];
                // Only endDate is compared; months ending on or before it are kept whole, not
                // copied or trimmed.
                if (monthItem.EndDate > endDate)
                {
                    stop = true;
                    monthItem = this.GetRefinedHistoryMonthData(beginDate, endDate, monthItem);
                }

                finalHistoryYearItem.Values.Add(monthItem);
                i++;
            }

            return finalHistoryYearItem;
        }

        /// <summary>
        /// Does the same cut on one month's day items and returns a new month item. For example,
        /// with endDate on the 10th at 14:30, days ending on or before that moment are kept, the
        /// 10th is trimmed, and later days are dropped.
        /// </summary>
        private HistoryMonthItemWithTariff GetRefinedHistoryMonthData(DateTime beginDate, DateTime endDate, HistoryMonthItemWithTariff monthValue)
        {
            int i = 0;
            bool stop = false;
            HistoryMonthItemWithTariff finalHistoryMonthItem = new HistoryMonthItemWithTariff(monthValue.Measure, monthValue.BeginDate);
            List<HistoryDayItemWithTariff> valuesToParse = new List<HistoryDayItemWithTariff>();
            // A month without day values is reloaded as a month period item and cast to the
            // day-based period type before trimming.
            if (monthValue.Values.Count < 1)
            {
                HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff> historyPeriodItem = this.GetHistoryPeriodItem<double, HistoryDayItemWithTariff>(monthValue.Measure, monthValue.BeginDate, HistoryPeriod.Month) as HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;
                valuesToParse = historyPeriodItem.Values.ToList();
            }
            else
            {
                valuesToParse = monthValue.Values.ToList();
            }

            // The counter advances after the trimmed day is added, so the loop ends with the
            // partial day as the last entry.
            for (; (!stop && (i < valuesToParse.Count)); i++)
            {
                HistoryDayItemWithTariff hourItem = valuesToParse[i];
                if (hourItem.EndDate > endDate)
                {
                    stop = true;
                    hourItem = this.GetRefinedHistoryDayData(beginDate, endDate, hourItem);
                }

                finalHistoryMonthItem.Values.Add(hourItem);
            }

            return finalHistoryMonthItem;
        }

        /// <summary>
        /// Trims a week, month, quarter or semester item to endDate. Unlike the other refine
        /// methods, it changes and returns the item it was given instead of building a new one.
        /// </summary>
        private HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff> GetRefinedHistoryPeriodData(DateTime beginDate, DateTime endDate, HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff> periodValue)
        {
            bool stop = false;
            int i = 0;
            HistoryDayItemWithTariff dayItem;
            // Days are sorted by end date first, so the cut works even if the stored order is not
            // chronological.
            IList<HistoryDayItemWithTariff> valuesToParse = periodValue.Values.OrderBy(x => x.EndDate).ToList();
            HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff> finalHistoryPeriodItem = periodValue;
            List<HistoryDayItemWithTariff> dayItemsToParse = new List<HistoryDayItemWithTariff>();
            while (!stop && (i < valuesToParse.Count))
            {
                dayItem = valuesToParse[i];
                if (dayItem.EndDate > endDate)
                {
                    stop = true;
                    dayItem = this.GetRefinedHistoryDayData(beginDate, endDate, dayItem);
                }

                dayItemsToParse.Add(dayItem);
                i++;
            }

            // The item's own value list is cleared and replaced with the kept days, so the
            // caller's reference object holds the trimmed data afterwards.
            finalHistoryPeriodItem.Values.Clear();
            finalHistoryPeriodItem.SetValues(dayItemsToParse);

            return finalHistoryPeriodItem;
        }

        /// <summary>
        /// Trims one day's hour items to endDate and returns a new day item. An empty day is
        /// reloaded first, in the same way as in GetLatestValueDateTimeFromHistoryDayData.
        /// </summary>
        private HistoryDayItemWithTariff GetRefinedHistoryDayData(DateTime beginDate, DateTime endDate, HistoryDayItemWithTariff dayValue)
        {
            bool stop = false;
            int i = 0;
            HistoryHourItemWithTariff hourItem;
            HistoryDayItemWithTariff finalHistoryDayItem = new HistoryDayItemWithTariff(dayValue.Measure, dayValue.BeginDate);
            List<HistoryHourItemWithTariff> valuesToParse = new List<HistoryHourItemWithTariff>();
            if (dayValue.Values.Count < 1)
            {
                HistoryDayItemWithTariff originalHistoryDayItem = this.GetEnergyHistoryDayItem(dayValue.Measure.DeviceUrn, dayValue.BeginDate, dayValue.Measure.Type);
                valuesToParse = originalHistoryDayItem.Values.ToList();
            }
            else
            {
                valuesToParse = dayValue.Values.ToList();
            }

            // Hours ending on or before endDate are copied whole. The first hour ending after it
            // is cut to single readings, and the loop stops there.
            for (; (!stop && (i < valuesToParse.Count)); i++)
            {
                hourItem = valuesToParse[i];
                if (hourItem.EndDate > endDate)
                {
                    stop = true;
                    hourItem = this.GetRefinedHistoryHourData(beginDate, endDate, hourItem);
                }

                finalHistoryDayItem.Values.Add(hourItem);
            }

            return finalHistoryDayItem;
        }

        /// <summary>
        /// Keeps the readings of one hour in list order up to and including endDate. It stops at
        /// the first reading later than endDate, so later readings are not checked.
        /// </summary>
        private HistoryHourItemWithTariff GetRefinedHistoryHourData(DateTime beginDate, DateTime endDate, HistoryHourItemWithTariff hourValue)
        {
            bool stop = false;
            int i = 0;
            HistoryValueWithTariffData valueItem;
            HistoryHourItemWithTariff finalHistoryHourItem = new HistoryHourItemWithTariff(hourValue.Measure, hourValue.BeginDate);
            for (; (!stop && (i < hourValue.Values.Count)); i++)
            {
                valueItem = hourValue.Values[i];
                // A reading timestamped exactly at endDate is still kept, because only strictly
                // later readings stop the loop.
                if (valueItem.DateTime > endDate)
                {
                    stop = true;
                }
                else
                {
                    finalHistoryHourItem.Values.Add(valueItem);
                }
            }

            return finalHistoryHourItem;
        }

        /// <summary>
        /// Fetches the current and the reference history item for the given period and returns
        /// their values and costs as a HistoryTendencyData. If either item cannot be fetched or
        /// cast to the expected type, all four figures stay at zero.
        /// </summary>
        public HistoryTendencyData GetHourlyHistoryTendencyData(Measure measure, DateTime currentBeginDateTime, DateTime referenceBeginDateTime, DateTime now, HistoryPeriod period, List<int> idsTariff = null)
        {
            double historyCost = 0d;
            double referenceCost = 0d;
            double historyValue = 0d;
            double referenceValue = 0d;

            // A null or empty tariff list means the totals of each item are used instead of
            // per-tariff sums.
            bool specificTariff = (idsTariff != null) && (idsTariff.Count > 0);

            // Establishing the begin and end dates for each period
            DateTime currentBeginDate = currentBeginDateTime;
            // Both end dates come from the same helper, so each period gets the same length. The
            // reference end date is replaced later if the current period is still running.
            DateTime currentEndDate = HistoryPeriodHelper.GetEndDateFromBeginDate(currentBeginDateTime, period);
            DateTime referenceBeginDate = referenceBeginDateTime;
            DateTime referenceEndDate = HistoryPeriodHelper.GetEndDateFromBeginDate(referenceBeginDateTime, period);

            switch (period)
            {
                case HistoryPeriod.Day:
                    // For a day, the item is requested with hour children and cast to a day item.
                    // A failed cast gives null, so the figures stay at zero.
                    HistoryDayItemWithTariff currentHistoryDayItem = this.GetHistoryPeriodItem<double, HistoryHourItemWithTariff>(measure, currentBeginDate, period) as HistoryDayItemWithTariff;
                    HistoryDayItemWithTariff referenceHistoryDayItem = this.GetHistoryPeriodItem<double, HistoryHourItemWithTariff>(measure, referenceBeginDate, period) as HistoryDayItemWithTariff;

                    // Only the reference item is trimmed below; the current item is used as
                    // fetched.
                    if ((currentHistoryDayItem != null) && (referenceHistoryDayItem != null))
                    {
                        // The period is not finished today, so we need to adapt the data
                        if (currentEndDate > now)
                        {
                            // The elapsed part of the current period is moved onto the reference
                            // period. For example, with a current begin at 00:00 today and now at
                            // 14:30, the reference end becomes 14:30 on the reference day.
                            referenceEndDate = referenceBeginDate.Add(now - currentBeginDate);
                            referenceHistoryDayItem = this.GetRefinedHistoryDayData(referenceBeginDate, referenceEndDate, referenceHistoryDayItem);
                        }

                        // Per-tariff figures are added up, so a tariff id that appears twice in
                        // the list is counted twice.
                        if (specificTariff)
                        {
                            foreach (int idTariff in idsTariff)
                            {
                                historyValue += currentHistoryDayItem.GetValueByTariff(idTariff);
                                referenceValue += referenceHistoryDayItem.GetValueByTariff(idTariff);

                                historyCost += currentHistoryDayItem.GetCostByTariff(idTariff);
                                referenceCost += referenceHistoryDayItem.GetCostByTariff(idTariff);
                            }
                        }
                        else
                        {
                            historyValue = currentHistoryDayItem.Value;
                            referenceValue = referenceHistoryDayItem.Value;
                            historyCost = currentHistoryDayItem.Cost;
                            referenceCost = referenceHistoryDayItem.Cost;
                        }
                    }

                    break;
                case HistoryPeriod.Quarter:
                case HistoryPeriod.Semester:
                    // So as to make sure current period is only compared to the correct/refined part of the reference period in case the current period is not over yet
                    currentEndDate = currentBeginDateTime;
                    currentBeginDate = HistoryPeriodHelper.GetBeginDateFromEndDate(currentEndDate, period);
                    referenceEndDate = referenceBeginDateTime;
                    referenceBeginDate = HistoryPeriodHelper.GetBeginDateFromEndDate(referenceEndDate, period);

                    var currentHistoryPeriodItem = this.GetHistoryPeriodItem<double, HistoryDayItemWithTariff>(measure, currentBeginDate, period) as HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;
                    var referenceHistoryPeriodItem = this.GetHistoryPeriodItem<double, HistoryDayItemWithTariff>(measure, referenceBeginDate, period) as HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;

                    if ((currentHistoryPeriodItem != null) && (referenceHistoryPeriodItem != null))
                    {
                        // The period is not finished today, so we need to adapt the data
                        if (currentEndDate.Date >= now.Date)
                        {
                            // The offset is measured from the begin date derived above, so the
                            // reference span matches the elapsed time counted from that derived
                            // date.
                            referenceEndDate = referenceBeginDate.Add(now - currentBeginDate);
                            referenceHistoryPeriodItem = this.GetRefinedHistoryPeriodData(referenceBeginDate, referenceEndDate, referenceHistoryPeriodItem);
                        }

                        if (specificTariff)
                        {
                            foreach (int idTariff in idsTariff)
                            {
                                historyValue += currentHistoryPeriodItem.GetValueByTariff(idTariff);
                                referenceValue += referenceHistoryPeriodItem.GetValueByTariff(idTariff);

                                historyCost += currentHistoryPeriodItem.GetCostByTariff(idTariff);
                                referenceCost += referenceHistoryPeriodItem.GetCostByTariff(idTariff);
                            }
                        }
                        else
                        {
                            historyValue = currentHistoryPeriodItem.Value;
                            referenceValue = referenceHistoryPeriodItem.Value;
                            historyCost = currentHistoryPeriodItem.Cost;
                            referenceCost = referenceHistoryPeriodItem.Cost;
                        }
                    }

                    break;
                case HistoryPeriod.Week:
                case HistoryPeriod.Month:
                    // Weeks and months use the given begin dates directly. The same period-level
                    // trim is applied to the reference item as for quarters and semesters.
                    var currentNoTariffHistoryPeriodItem = this.GetHistoryPeriodItem<double, HistoryDayItemWithTariff>(measure, currentBeginDate, period) as HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;
                    var referenceNoTariffHistoryPeriodItem = this.GetHistoryPeriodItem<double, HistoryDayItemWithTariff>(measure, referenceBeginDate, period) as HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;

                    if ((currentNoTariffHistoryPeriodItem != null) && (referenceNoTariffHistoryPeriodItem != null))
                    {
                        // The period is not finished today, so we need to adapt the data
                        if (currentEndDate > now)
                        {
                            // The span is elapsed wall time, not calendar days. For example, 9.5
                            // days into a month cuts the reference month at its begin plus 9.5
                            // days, whatever the month lengths are.
                            referenceEndDate = referenceBeginDate.Add(now - currentBeginDate);
                            referenceNoTariffHistoryPeriodItem = this.GetRefinedHistoryPeriodData(referenceBeginDate, referenceEndDate, referenceNoTariffHistoryPeriodItem);
                        }

                        if (specificTariff)
                        {
                            foreach (int idTariff in idsTariff)
                            {
                                historyValue += currentNoTariffHistoryPeriodItem.GetValueByTariff(idTariff);
                                referenceValue += referenceNoTariffHistoryPeriodItem.GetValueByTariff(idTariff);

                                historyCost += currentNoTariffHistoryPeriodItem.GetCostByTariff(idTariff);
                                referenceCost += referenceNoTariffHistoryPeriodItem.GetCostByTariff(idTariff);
                            }
                        }
                        else
                        {
                            historyValue = currentNoTariffHistoryPeriodItem.Value;
                            referenceValue = referenceNoTariffHistoryPeriodItem.Value;
                            historyCost = currentNoTariffHistoryPeriodItem.Cost;
                            referenceCost = referenceNoTariffHistoryPeriodItem.Cost;
                        }
                    }

                    break;
                case HistoryPeriod.Year:
                    // For a year, the item is requested with month children, so trimming starts at
                    // the month level and goes down to single readings.
                    HistoryYearItemWithTariff currentHistoryYearItem = this.GetHistoryPeriodItem<double, HistoryMonthItemWithTariff>(measure, currentBeginDate, period) as HistoryYearItemWithTariff;
                    HistoryYearItemWithTariff referenceHistoryYearItem = this.GetHistoryPeriodItem<double, HistoryMonthItemWithTariff>(measure, referenceBeginDate, period) as HistoryYearItemWithTariff;

                    if ((currentHistoryYearItem != null) && (referenceHistoryYearItem != null))
                    {
                        // The period is not finished today, so we need to adapt the data
                        if (currentEndDate > now)
                        {
                            // A reference year cut partway is rebuilt through
                            // GetRefinedHistoryYearData, which also trims the month that straddles
                            // the cut-off.
                            referenceEndDate = referenceBeginDate.Add(now - currentBeginDate);
                            referenceHistoryYearItem = this.GetRefinedHistoryYearData(referenceBeginDate, referenceEndDate, referenceHistoryYearItem);
                        }

                        if (specificTariff)
                        {
                            foreach (int idTariff in idsTariff)
                            {
                                historyValue += currentHistoryYearItem.GetValueByTariff(idTariff);
                                referenceValue += referenceHistoryYearItem.GetValueByTariff(idTariff);

                                historyCost += currentHistoryYearItem.GetCostByTariff(idTariff);
                                referenceCost += referenceHistoryYearItem.GetCostByTariff(idTariff);
                            }
                        }
                        else
                        {
                            historyValue = currentHistoryYearItem.Value;
                            referenceValue = referenceHistoryYearItem.Value;
                            historyCost = currentHistoryYearItem.Cost;
                            referenceCost = referenceHistoryYearItem.Cost;
                        }
                    }

                    break;
            }

            // The values and costs stay at zero for any period value not handled by the switch, as
            // well as when an item is missing.
            var historyTendencyData = new HistoryTendencyData(historyValue, referenceValue, historyCost, referenceCost);

            return historyTendencyData;
        }
    }
}
