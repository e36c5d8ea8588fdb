/*
 * Builds tendency data, which compares the value and cost of a current period with those of a
 * reference period, and energy history items by day, week, last-N-days, month and year, then keeps
 * tariff cost changes in step with the history cache. The string-urn entry points validate the
 * urn, resolve a Measure through GetMeasure and call GetHistoryPeriodItem. The item type they
 * request is chosen by period, and the result is cast with `as`, so a mismatched item comes back
 * as null. Each callback variant returns without invoking its callback when HistoryServant is
 * null. Otherwise it runs the synchronous method through ExecuteGenericAsyncServiceRequestAction
 * at Medium priority, optionally on the UI thread. UpdateTariffFromData parses new tariff data,
 * invalidates cached history for the affected measures, publishes MeasuresInvalidatedEvent,
 * records the new cost changes on the tariff and, in Read cache mode, saves the tariff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Communication.History.Helpers;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.History;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Microsoft.Practices.Prism.Events;
using Braroren.Domovea.Business.Caching.Enums;

namespace Braroren.Domovea.Communication.History
{
    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        #region Public methods

        /// <summary>
        /// Resolves the measure from the urn after two checks, then hands everything, including the
        /// optional tariff ids, to the Measure-based hourly overload.
        /// </summary>
        public HistoryTendencyData GetHourlyHistoryTendencyData(string deviceUrn, MeasureType measureType, DateTime currentEndDateTime, DateTime referenceEndDateTime, DateTime now, HistoryPeriod period, List<int> idsTariff = null)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            // Only Electricity, ItemizedConsumption and Humidity pass. Any other type goes to
            // ThrowNotSupportedException before GetMeasure is called, so no lookup happens for an
            // unsupported type.
            switch (measureType)
            {
                case MeasureType.Electricity:
                case MeasureType.ItemizedConsumption:
                case MeasureType.Humidity:
                    break;
                default:
                    ThrowHelper.ThrowNotSupportedException("The tendency is not supported for the measure type " + measureType);
                    break;
            }

            var measure = GetMeasure(deviceUrn, measureType);
            return GetHourlyHistoryTendencyData(measure, currentEndDateTime, referenceEndDateTime, now, period, idsTariff);
        }

        /// <summary>
        /// When HistoryServant is null, the method returns immediately and the callback is never
        /// called, so callers must not wait on it in that case.
        /// </summary>
        public void GetHourlyHistoryTendencyDataAsync(Measure measure, DateTime currentEndDateTime, DateTime referenceEndDateTime, DateTime now, HistoryPeriod period,
                                                      Action<GenericAsyncServiceResult<HistoryTendencyData>> callback, List<int> idsTariff = null, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction<HistoryTendencyData>(
                () => GetHourlyHistoryTendencyData(measure, currentEndDateTime, referenceEndDateTime, now, period, idsTariff), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        public void GetHourlyHistoryTendencyDataAsync(string deviceUrn, MeasureType measureType, DateTime currentEndDateTime, DateTime referenceEndDateTime, DateTime now, HistoryPeriod period,
                                                      Action<GenericAsyncServiceResult<HistoryTendencyData>> callback, List<int> idsTariff = null, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction<HistoryTendencyData>(
                () => GetHourlyHistoryTendencyData(deviceUrn, measureType, currentEndDateTime, referenceEndDateTime, now, period, idsTariff), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }


        /// <summary>
        /// Uses the same allowed measure types as the hourly variant, then delegates to the Measure
        /// overload, which repeats the check.
        /// </summary>
        public HistoryTendencyData GetHistoryTendencyData(string deviceUrn, MeasureType measureType, DateTime beginDate, HistoryPeriod period)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            switch (measureType)
            {
                case MeasureType.Electricity:
                case MeasureType.ItemizedConsumption:
                case MeasureType.Humidity:
                    break;
                default:
                    ThrowHelper.ThrowNotSupportedException("The tendency is not supported for the measure type " + measureType);
                    break;
            }

            var measure = GetMeasure(deviceUrn, measureType);
            return GetHistoryTendencyData(measure, beginDate, period);
        }

        public void GetHistoryTendencyDataAsync(string deviceUrn, MeasureType measureType, DateTime beginDate, HistoryPeriod period,
                                                Action<GenericAsyncServiceResult<HistoryTendencyData>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetHistoryTendencyData(deviceUrn, measureType, beginDate, period), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        /// <summary>
        /// The period picks the granularity of the child items. Hour asks for hourly items
        /// assembled into a day item, Week, Month, WeekLast7d and Day ask for day items, and Year
        /// asks for month items. The same request is made twice, once at beginDate and once at the
        /// reference date.
        /// </summary>
        public HistoryTendencyData GetHistoryTendencyData(Measure measure, DateTime beginDate, HistoryPeriod period)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            // This repeats the type check because callers can reach this overload directly with a
            // Measure and skip the urn-based overload.
            if (measure.Type != MeasureType.Electricity && measure.Type != MeasureType.ItemizedConsumption && measure.Type != MeasureType.Humidity)
            {
                ThrowHelper.ThrowNotSupportedException("The tendency is not supported for the measure type " + measure.Type);
            }

            // The reference date comes from the measure for this period. Both fetches below use
            // the same period, so the two items cover the same kind of span.
            var referenceDate = measure.GetReferenceDate(beginDate, period);

            HistoryTendencyData tendency = null;
            switch (period)
            {
                case HistoryPeriod.Hour:
                    // For Hour, the item is expected to be a HistoryDayItemWithTariff. If either
                    // fetch returns another type or null, the `as` cast yields null and no
                    // tendency is built.
                    var currentDay = GetHistoryPeriodItem<Double, HistoryHourItemWithTariff>(measure, beginDate, period) as HistoryDayItemWithTariff;
                    var referenceDay = GetHistoryPeriodItem<Double, HistoryHourItemWithTariff>(measure, referenceDate, period) as HistoryDayItemWithTariff;

                    if (currentDay != null && referenceDay != null)
                        tendency = new HistoryTendencyData(currentDay.Value, referenceDay.Value, currentDay.Cost, referenceDay.Cost);

                    break;
                case HistoryPeriod.Week:
                case HistoryPeriod.Month:
                case HistoryPeriod.WeekLast7d:
                case HistoryPeriod.Day:
                    // These four periods are cast to the shared base
                    // HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>, so any item built
                    // from day children fits, whatever its concrete type.
                    var currentPeriod = GetHistoryPeriodItem<Double, HistoryDayItemWithTariff>(measure, beginDate, period) as HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;
                    var referencePeriod = GetHistoryPeriodItem<Double, HistoryDayItemWithTariff>(measure, referenceDate, period) as HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;

                    if (currentPeriod != null && referencePeriod != null)
                        tendency = new HistoryTendencyData(currentPeriod.Value, referencePeriod.Value, currentPeriod.Cost, referencePeriod.Cost);

                    break;
                case HistoryPeriod.Year:
                    // For Year, month children are aggregated into a HistoryYearItemWithTariff,
                    // and the item is compared with the year at the reference date.
                    var currentYear = GetHistoryPeriodItem<Double, HistoryMonthItemWithTariff>(measure, beginDate, period) as HistoryYearItemWithTariff;
                    var referenceYear = GetHistoryPeriodItem<Double, HistoryMonthItemWithTariff>(measure, referenceDate, period) as HistoryYearItemWithTariff;

                    if (currentYear != null && referenceYear != null)
                        tendency = new HistoryTendencyData(currentYear.Value, referenceYear.Value, currentYear.Cost, referenceYear.Cost);
                    break;
            }
            // The result is null when either item is missing or has the wrong type, or when the
            // period is not handled by the switch above.
            return tendency;
        }

        public void GetHistoryTendencyDataAsync(Measure measure, DateTime beginDate, HistoryPeriod period,
                                                Action<GenericAsyncServiceResult<HistoryTendencyData>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetHistoryTendencyData(measure, beginDate, period), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        /// <summary>
        /// Unlike the tendency methods, this one does not restrict the measure type. Any type that
        /// GetMeasure resolves is accepted.
        /// </summary>
        public HistoryDayItemWithTariff GetEnergyHistoryDayItem(string deviceUrn, DateTime beginDate, MeasureType measureType)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            var measure = GetMeasure(deviceUrn, measureType);

            // A day item is built from hourly items; its period is Day.
            // The result is null when the item is not a HistoryDayItemWithTariff.
            return GetHistoryPeriodItem<Double, HistoryHourItemWithTariff>(measure, beginDate, HistoryPeriod.Day) as HistoryDayItemWithTariff;
        }

        public void GetEnergyHistoryDayItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType, 
                                                 Action<GenericAsyncServiceResult<HistoryDayItemWithTariff>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetEnergyHistoryDayItem(deviceUrn, beginDate, measureType), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        /// <summary>
        /// Requests day children with period Week. The result is null unless the returned item is a
        /// HistoryWeekItemWithTariff.
        /// </summary>
        public HistoryWeekItemWithTariff GetEnergyHistoryWeekItem(string deviceUrn, DateTime beginDate, MeasureType measureType)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            var measure = GetMeasure(deviceUrn, measureType);

            return GetHistoryPeriodItem<Double, HistoryDayItemWithTariff>(measure, beginDate, HistoryPeriod.Week) as HistoryWeekItemWithTariff;
        }

        /// <summary>
        /// Same path as the week item but with WeekLast7d, and the result is still cast to
        /// HistoryWeekItemWithTariff. No callback variant is provided for this method.
        /// </summary>
        public HistoryWeekItemWithTariff GetEnergyHistoryLast7DaysItem(string deviceUrn, DateTime beginDate, MeasureType measureType)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            var measure = GetMeasure(deviceUrn, measureType);

            return GetHistoryPeriodItem<Double, HistoryDayItemWithTariff>(measure, beginDate, HistoryPeriod.WeekLast7d) as HistoryWeekItemWithTariff;
        }

        public void GetEnergyHistoryWeekItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType,
                                                  Action<GenericAsyncServiceResult<HistoryWeekItemWithTariff>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetEnergyHistoryWeekItem(deviceUrn, beginDate, measureType), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        /// <summary>
        /// The start is moved back numberOfDays - 1 days, so the window ends on beginDate itself.
        /// For example, beginDate on the 10th with numberOfDays 7 starts on the 4th and covers the
        /// 4th through the 10th. With numberOfDays 1, the start is beginDate itself.
        /// </summary>
        public HistoryLastXDaysItemWithTariff GetEnergyHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, MeasureType measureType, int numberOfDays, HistoryPeriod period)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            var measure = GetMeasure(deviceUrn, measureType);

            return GetHistoryPeriodItem<Double, HistoryDayItemWithTariff>(measure, beginDate.AddDays(-(numberOfDays-1)), period) as HistoryLastXDaysItemWithTariff;
        }

        /// <summary>
        /// The callback variant keeps the same name as the synchronous method. The overloads differ
        /// only by the callback and synchronizeToUiThread parameters.
        /// </summary>
        public void GetEnergyHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, MeasureType measureType, int numberOfDays, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryLastXDaysItemWithTariff>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetEnergyHistoryLastXDaysItem(deviceUrn, beginDate, measureType, numberOfDays, period), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }


        /// <summary>
        /// The month item starts on the first day of the month. For example, month 2 and year 2024
        /// request from 1 February 2024. An invalid month or year makes the DateTime constructor
        /// throw ArgumentOutOfRangeException before any history request.
        /// </summary>
        public HistoryMonthItemWithTariff GetEnergyHistoryMonthItem(string deviceUrn, int month, int year, MeasureType measureType)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            var measure = GetMeasure(deviceUrn, measureType);

            return GetHistoryPeriodItem<Double, HistoryDayItemWithTariff>(measure, new DateTime(year, month, 1), HistoryPeriod.Month) as HistoryMonthItemWithTariff;
        }

        public void GetEnergyHistoryMonthItemAsync(string deviceUrn, int month, int year, MeasureType measureType, 
                                                   Action<GenericAsyncServiceResult<HistoryMonthItemWithTariff>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetEnergyHistoryMonthItem(deviceUrn, month, year, measureType), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        /// <summary>
        /// The year item starts on 1 January of the given year and is built from month children,
        /// matching the Year case of the tendency method.
        /// </summary>
        public HistoryYearItemWithTariff GetEnergyHistoryYearItem(string deviceUrn, int year, MeasureType measureType)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            var measure = GetMeasure(deviceUrn, measureType);

            return GetHistoryPeriodItem<Double, HistoryMonthItemWithTariff>(measure, new DateTime(year, 1, 1), HistoryPeriod.Year) as HistoryYearItemWithTariff;
        }

        public void GetEnergyHistoryYearItemAsync(string deviceUrn, int year, MeasureType measureType, 
                                                  Action<GenericAsyncServiceResult<HistoryYearItemWithTariff>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetEnergyHistoryYearItem(deviceUrn, year, measureType), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        /// <summary>
        /// In this overload numberOfDays comes before measureType. Unlike the other last-X-days
        /// method, beginDate is passed through without shifting, so the caller supplies the window
        /// start.
        /// </summary>
        public HistoryLastXDaysItemWithTariff GetEnergyHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, int numberOfDays, MeasureType measureType, HistoryPeriod period)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

            var measure = GetMeasure(deviceUrn, measureType);

            return GetHistoryPeriodItem<Double, HistoryDayItemWithTariff>(measure, beginDate, period) as HistoryLastXDaysItemWithTariff;
        }

        /// <summary>
        /// The callback counterpart of the overload above, following the same HistoryServant null
        /// rule.
        /// </summary>
        public void GetEnergyHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, int numberOfDays, MeasureType measureType, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryLastXDaysItemWithTariff>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant == null)
                return;

            ExecuteGenericAsyncServiceRequestAction(
                () => GetEnergyHistoryLastXDaysItem(deviceUrn, beginDate, numberOfDays, measureType, period), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
        }

        /// <summary>
        /// Merges parsed tariff data into the tariff and invalidates the cached history that
        /// depends on it. Both arguments must be non-null.
        /// </summary>
        private void UpdateTariffFromData(TariffItem tariff, string data)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(tariff, "tariff");
            ThrowHelper.TryIfNullThrowArgumentNullException(data, "data");

            // Collects the measures whose current subscription lists this tariff. ToList takes a
            // snapshot, so invalidation and the published event use the same set.
            var impactedMeasures = Measures
                .Where(measure => measure.CurrentSubscription != null && measure.CurrentSubscription.Tariffs.Contains(tariff)).ToList();

            var costs = TariffParseHelper.Parse(data);

            // When the data cannot be parsed into costs, the whole cached history of the affected
            // measures, from DateTime.MinValue, is invalidated and announced. The method then
            // carries on: no cost changes are added, but the tariff is still saved in Read mode.
            if (costs == null)
            {
                m_HistoryCacheService.InvalidateMeasures(impactedMeasures, DateTime.MinValue);
                m_EventAggregator.GetEvent<MeasuresInvalidatedEvent>().Publish(new MeasuresInvalidatedPayload { Measures = impactedMeasures, Date = DateTime.MinValue });
            }

            SortedDictionary<DateTime, Double> costsChanges = null;
            // Except compares whole date-and-cost pairs, so both new dates and new costs on
            // existing dates count as changes. For example, existing {Jan 1: 0.15} and parsed {Jan
            // 1: 0.15, Mar 1: 0.17} give {Mar 1: 0.17}. The SortedDictionary makes First() the
            // earliest changed date, so cached history is invalidated only from there. If
            // tariff.CostChanges is null, nothing is invalidated or added.
            if (tariff.CostChanges != null && costs != null)
            {
                costsChanges = new SortedDictionary<DateTime, Double>(costs.Except(tariff.CostChanges).ToDictionary(pair => pair.Key, pair => pair.Value));
                if (costsChanges.Count > 0)
                {
                    m_HistoryCacheService.InvalidateMeasures(impactedMeasures, costsChanges.First().Key);
                    m_EventAggregator.GetEvent<MeasuresInvalidatedEvent>().Publish(new MeasuresInvalidatedPayload { Measures = impactedMeasures, Date = costsChanges.First().Key });
                }
            }

            // Each change is added to the tariff through AddCostChange in ascending date order.
            if (costsChanges != null)
                costsChanges.ToList().ForEach(t => tariff.AddCostChange(t.Key, t.Value));

            // The tariff is persisted to the history cache only when the cache is in Read mode. In
            // any other mode, only the in-memory tariff is updated.
            if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Read)
            {
                var historyTariffItem = new HistoryTariffItem(tariff);
                m_HistoryCacheService.SaveHistoryTariffItem(historyTariffItem);
            }
        }

        #endregion

    }
}
