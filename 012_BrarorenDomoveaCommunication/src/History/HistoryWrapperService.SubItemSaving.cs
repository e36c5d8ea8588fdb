/*
 * Fills and saves the sub-items of history period items for a measure, such as the months of a
 * year or the days of a month or week. CompleteHistoryPeriodItemFromServer finds the measure
 * history records in an item's date range that still need data. It fetches that data by measure
 * type, stores it in the cache when the cache is in Temporary mode, and merges it into the item.
 * SaveHistorySubItems routes an item by measure type to a per-type saver, and each saver acts only
 * on year items in Temporary mode. CompleteWithSubExtremaHistoryPeriodItems builds an extrema item
 * from cached items one level down. All of them share m_HistoryCacheService and depend on its
 * CurrentMode.
 */
using System;
using System.Linq;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Helpers;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Communication.Common;

namespace Braroren.Domovea.Communication.History
{
    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        /// <summary>
        /// A year is filled from its cached month items, while a month, week, last-30-days or
        /// last-60-days item is filled from cached day items. Each date from GetAllBeginDates is
        /// looked up in the cache, and empty results are dropped. A period not listed here, such as
        /// Day, leaves the item unchanged.
        /// </summary>
        private void CompleteWithSubExtremaHistoryPeriodItems<TItem>(HistoryPeriodItemBase<double, TItem> itemSource)
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(itemSource, "itemSource");

            switch (itemSource.HistoryPeriod)
            {
                case HistoryPeriod.Year:

                    var yearItem = itemSource as ExtremaHistoryYearItem;
                    // A period that does not match the concrete extrema type makes the method
                    // return without doing anything.
                    if (yearItem == null) return;

                    // on complete les items pour lesquels l'export data may be empty veut dire qu'on tentera pas d'aller chercher 
                    // les data au RM2.
                    // L'important s'est de savoir si les items temporaires sont rempli, si oui on les utilise avant de faire l'appel au RM2.
                    var months = yearItem.GetAllBeginDates().Select(date => m_HistoryCacheService.GetHistoryPeriodItem<double, ExtremaHistoryDayItem>(itemSource.Measure, date, HistoryPeriod.Month) as ExtremaHistoryMonthItem)
                                                .Where(item => !item.IsEmpty);
                    // The LINQ query is deferred, so the cache lookups and the IsEmpty filter run
                    // only when the sequence is enumerated, not at this line.
                    yearItem.SetValues(months);
                    break;

                case HistoryPeriod.Month:

                    var monthItem = itemSource as ExtremaHistoryMonthItem;
                    if (monthItem == null) return;

                    // Uses the same lookup as the year case, one level down: each day of the month
                    // is read from the cache as a Day period.
                    var days = monthItem.GetAllBeginDates().Select(date => m_HistoryCacheService.GetHistoryPeriodItem<double, ExtremaValueData>(itemSource.Measure, date, HistoryPeriod.Day) as ExtremaHistoryDayItem)
                                                    .Where(item => !item.IsEmpty);
                    monthItem.SetValues(days);
                    break;

                case HistoryPeriod.Week:

                    var weekItem = itemSource as ExtremaHistoryWeekItem;
                    if (weekItem == null) return;

                    var dayWeeks = weekItem.GetAllBeginDates().Select(date => m_HistoryCacheService.GetHistoryPeriodItem<double, ExtremaValueData>(itemSource.Measure, date, HistoryPeriod.Day) as ExtremaHistoryDayItem)
                                                      .Where(item => !item.IsEmpty);
                    weekItem.SetValues(dayWeeks);
                    break;

                // The last-30-days and last-60-days cases share the ExtremaHistoryLastXDaysItem
                // type, so the number of days comes only from what GetAllBeginDates returns.
                case HistoryPeriod.Last30days:

                    var last30dayItem = itemSource as ExtremaHistoryLastXDaysItem;
                    if (last30dayItem == null) return;

                    var day30days = last30dayItem.GetAllBeginDates().Select(date => m_HistoryCacheService.GetHistoryPeriodItem<double, ExtremaValueData>(itemSource.Measure, date, HistoryPeriod.Day) as ExtremaHistoryDayItem)
                                                     .Where(item => !item.IsEmpty);
                    last30dayItem.SetValues(day30days);
                    break;

                case HistoryPeriod.Last60days:

                    var last60dayItem = itemSource as ExtremaHistoryLastXDaysItem;
                    if (last60dayItem == null) return;

                    var day60days = last60dayItem.GetAllBeginDates().Select(date => m_HistoryCacheService.GetHistoryPeriodItem<double, ExtremaValueData>(itemSource.Measure, date, HistoryPeriod.Day) as ExtremaHistoryDayItem)
                                                    .Where(item => !item.IsEmpty);
                    last60dayItem.SetValues(day60days);
                    break;
            }
        }

        /// <summary>
        /// Energy, consumption and production items go to the tariff saver, and temperature and
        /// extrema items go to the double-valued savers. Any other measure type throws
        /// ArgumentException. If an item does not have the generic shape the target saver needs,
        /// the as cast passes null, which the temperature and extrema savers reject with
        /// ArgumentNullException.
        /// </summary>
        private void SaveHistorySubItems<T, TItem>(HistoryPeriodItemBase<T, TItem> item)
            where T : struct
            where TItem : HistoryItemBase
        {

            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            switch (item.Measure.Type)
            {
                case MeasureType.Energy:
                case MeasureType.Consumption:
                case MeasureType.Production:

                    SaveEnergyHistorySubItems(item as HistoryPeriodItemWithTariffBase<TItem>);

                    break;
                case MeasureType.Temperature:

                    SaveTemperatureHistorySubItems(item as HistoryPeriodItemBase<double, TItem>);

                    break;
                case MeasureType.Extrema1:
                case MeasureType.Extrema2:
                case MeasureType.Extrema3:
                case MeasureType.Extrema4:

                    SaveExtremaHistorySubItems(item as HistoryPeriodItemBase<double, TItem>);

                    break;
                default:

                    ThrowHelper.ThrowArgumentException("item", "Unable to save the sub items of history period item for the type of the measure");
                    break;
            }
        }

        /// <summary>
        /// Only a year item in Temporary cache mode causes a save. Its CompleteValues are handed to
        /// the cache, and CheckMustReplace decides whether existing cached entries are overwritten.
        /// Other periods and other modes do nothing.
        /// </summary>
        private void SaveEnergyHistorySubItems<TItem>(HistoryPeriodItemWithTariffBase<TItem> item)
           where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            switch (item.HistoryPeriod)
            {
                case HistoryPeriod.Year:

                    var yearItem = item as HistoryYearItemWithTariff;
                    if (yearItem == null) return;

                    // Outside Temporary mode, nothing is written to the cache from here.
                    if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Temporary)
                    {
                        // on sauvegarde les items de jours à partir des mois si ce n'est pas encore fait
                        m_HistoryCacheService.SaveHistoryPeriodItems(yearItem.CompleteValues, CheckMustReplace);
                    }

                    break;
            }
        }

        /// <summary>
        /// Follows the same rule as the energy saver, but for temperature year items: only in
        /// Temporary mode, and only through CompleteValues.
        /// </summary>
        private void SaveTemperatureHistorySubItems<TItem>(HistoryPeriodItemBase<double, TItem> item)
           where TItem : HistoryItemBase
        {
            if (item == null)
                throw new ArgumentNullException("item");

            switch (item.HistoryPeriod)
            {
                case HistoryPeriod.Year:

                    var yearItem = item as TemperatureHistoryYearItem;
                    if (yearItem == null) return;

                    if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Temporary)
                    {
                        // on sauvegarde les items de jours à partir des mois si ce n'est pas encore fait
                        m_HistoryCacheService.SaveHistoryPeriodItems(yearItem.CompleteValues, CheckMustReplace);
                    }

                    break;
            }
        }

        /// <summary>
        /// Follows the same rule for extrema year items: in Temporary mode the year's
        /// CompleteValues go to the cache with CheckMustReplace.
        /// </summary>
        private void SaveExtremaHistorySubItems<TItem>(HistoryPeriodItemBase<double, TItem> item)
           where TItem : HistoryItemBase
        {
            if (item == null)
                throw new ArgumentNullException("item");

            switch (item.HistoryPeriod)
            {
                case HistoryPeriod.Year:

                    var yearItem = item as ExtremaHistoryYearItem;
                    if (yearItem == null) return;

                    if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Temporary)
                    {
                        // on sauvegarde les items de jours à partir des mois si ce n'est pas encore fait
                        m_HistoryCacheService.SaveHistoryPeriodItems(yearItem.CompleteValues, CheckMustReplace);
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns true for periods that are made of smaller periods, which are week, month, year,
        /// last 30 days and last 60 days. Day and any other value return false.
        /// </summary>
        private static bool HasPeriodSubItems(HistoryPeriod period)
        {
            bool result = false;

            switch (period)
            {
                case HistoryPeriod.Week:
                case HistoryPeriod.Month:
                case HistoryPeriod.Year:
                case HistoryPeriod.Last30days:
                case HistoryPeriod.Last60days:
                    result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Follows these steps in order: find the history records that need data, optionally fill
        /// the item from the cache, fetch the missing data for the measure type, cache it in
        /// Temporary mode, build a temporary item of the same period, and merge it into the item.
        /// </summary>
        private void CompleteHistoryPeriodItemFromServer<T, TItem>(HistoryPeriodItemBase<T, TItem> item, bool itemFromCache) where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            // 1) on recuper les data à travers les data non persiste ou non sauveggardees
            var measureHistoryMissing = GetMeasureHistoryBetweenDates(item.Measure, item.BeginDate, item.EndDate).ToList();
            // A record is kept if it is the current one or its data is not saved yet. For example,
            // out of a saved past record, the current record and an unsaved record, the last two
            // are kept.
            var measureHistoryMissingList = measureHistoryMissing.FindAll(history => CheckIsCurrentMeasureHistory(history) || !history.IsDataSaved);

            // When nothing is missing the method returns before any cache completion, so
            // itemFromCache has no effect in that case.
            if (measureHistoryMissingList.Count == 0)
                return;

            if (itemFromCache)
            {
                // on complete de manière recursive l'item à partir des données du cache avant de faire la requete.
                CompleteHistoryPeriodItem(item);
            }

            HistoryPeriodItemBase<T, TItem> tempItem = null;

            switch (item.Measure.Type)
            {
                case MeasureType.Energy:
                case MeasureType.Consumption:
                case MeasureType.Production:

                    // Energy data is fetched only for the kept records, not for the whole date
                    // range.
                    var hourValues = GetEnergyMeasureData(item.Measure, measureHistoryMissingList);

                    // verifie que dans les data corrigees retournees il n'y a pas des items correspondant au Jour encore en memoire temporaire. 
                    // Si c'est le cas, on doit "matcher" ces items avec les valeurs de m_LastDayMeasureHistory.
                    CheckLastDayWithCachedData(item, hourValues);

                    // The records are marked as saved before their values are stored, so a later
                    // call filters them out at the FindAll step unless they are the current
                    // record.
                    if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Temporary)
                    {
                        // memoire des data requete 
                        measureHistoryMissingList.ForEach(FlagMeasureHistoryAsSaved);
                        m_HistoryCacheService.SaveHistoryPeriodItems(hourValues, CheckMustReplace);
                    }

                    // The factory builds an item for the same measure, begin date and period from
                    // the fetched hour values. If the result does not match
                    // HistoryPeriodItemBase<T, TItem>, the cast yields null and nothing is merged.
                    tempItem = HistoryPeriodItemFactory.CreateItemFromValues<double, TItem, HistoryDayItemWithTariff>(item.Measure, item.BeginDate, item.HistoryPeriod, hourValues) as HistoryPeriodItemBase<T, TItem>;

                    break;
                case MeasureType.Temperature:

                    // Temperature follows the same steps as energy, without the last-day matching
                    // step.
                    var dayValues = GetTemperatureMeasureData(item.Measure, measureHistoryMissingList);

                    if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Temporary)
                    {
                        // memoire des data requete 
                        measureHistoryMissingList.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        m_HistoryCacheService.SaveHistoryPeriodItems(dayValues, CheckMustReplace);
                    }

                    tempItem = HistoryPeriodItemFactory.CreateItemFromValues<double, TItem, TemperatureHistoryDayItem>(item.Measure, item.BeginDate, item.HistoryPeriod, dayValues) as HistoryPeriodItemBase<T, TItem>;

                    break;
                case MeasureType.Extrema1:
                case MeasureType.Extrema2:
                case MeasureType.Extrema3:
                case MeasureType.Extrema4:

                    // Extrema data is fetched, cached and flagged in the same way as temperature
                    // data.
                    var extremaValues = GetExtremaMeasureData(item.Measure, measureHistoryMissingList);

                    if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Temporary)
                    {
                        // memoire des data requete 
                        measureHistoryMissingList.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        m_HistoryCacheService.SaveHistoryPeriodItems(extremaValues, CheckMustReplace);
                    }
                    tempItem = HistoryPeriodItemFactory.CreateItemFromValues<double, TItem, ExtremaHistoryDayItem>(item.Measure, item.BeginDate, item.HistoryPeriod, extremaValues) as HistoryPeriodItemBase<T, TItem>;

                    break;
                default:

                    // An unsupported measure type throws here, after the missing records were
                    // already computed but before any fetch or cache write.
                    ThrowHelper.ThrowArgumentException("item", "Unable to complete the history period item for the type of the measure");
                    break;
            }

            // 2) on linque les data au bon data dans le cache si l'item complete vient du RM2
            if (tempItem == null) return;

            // The fetched values are merged into the original item, which may already have been
            // filled from the cache above.
            item.Merge(tempItem);
        }


    }
}
