/*
 * Declares a history cache in a CurrentMode. It holds period items per measure, begin date and
 * HistoryPeriod, and tariff and subscription items. It saves, invalidates and deletes them, and
 * prunes old tariff and measure entries synchronously or with a GenericAsyncServiceResponse
 * callback.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Infrastructure.Common.Services;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IHistoryCacheService
    {
        HistoryCacheMode CurrentMode { get; }
        /// <summary>
        /// Returns a nullable bool, so a caller sees three outcomes: true, false or null.
        /// </summary>
        bool? CheckMeasureHistoryDataSaved(MeasureHistory measureHistory);
        /// <summary>
        /// T must be a value type and TItem must derive from HistoryItemBase. The same constraints
        /// repeat on every period-item method.
        /// </summary>
        HistoryPeriodItemBase<T, TItem> GetHistoryPeriodItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period) where T : struct where TItem : HistoryItemBase;
        HistoryTariffItem GetHistoryTariffItem(TariffItem tariff);
        HistorySubscriptionItem GetHistorySubscriptionItem(SubscriptionItem subscription);
        /// <summary>
        /// Replacement is on by default. The overload below instead decides replacement per item
        /// through a predicate.
        /// </summary>
        void SaveHistoryPeriodItem<T, TItem>(HistoryPeriodItemBase<T, TItem> item, bool forceReplace = true) where T : struct where TItem : HistoryItemBase;
        void SaveHistoryPeriodItem<T, TItem>(HistoryPeriodItemBase<T, TItem> item, Func<HistoryPeriodItemBase<T, TItem>, bool> forceReplaceCallback) where T : struct where TItem : HistoryItemBase;
        /// <summary>
        /// Batch forms mirror the single-item saves: a flag defaulting to true, or a per-item
        /// predicate.
        /// </summary>
        void SaveHistoryPeriodItems<T, TItem>(IEnumerable<HistoryPeriodItemBase<T, TItem>> items, bool forceReplace = true) where T : struct where TItem : HistoryItemBase;
        void SaveHistoryPeriodItems<T, TItem>(IEnumerable<HistoryPeriodItemBase<T, TItem>> items, Func<HistoryPeriodItemBase<T, TItem>, bool> forceReplaceCallback) where T : struct where TItem : HistoryItemBase;
        void SaveHistoryTariffItem(HistoryTariffItem item);
        void SaveHistorySubscriptionItem(HistorySubscriptionItem item);
        /// <summary>
        /// Takes a begin date for invalidation, for one measure or, below, for a list.
        /// </summary>
        void InvalidateMeasure(Measure measure, DateTime beginInvalidateDate);
        void InvalidateMeasures(List<Measure> measures, DateTime beginInvalidateDate);      
        void DeleteHistoryPeriodItems(Measure measure);
        void DeleteHistoryTariffItem(int tariffId);
        void DeleteHistorySubscriptionItem(int subscriptionId);        
        /// <summary>
        /// The prune operations on old tariff and measure items each come as a blocking call and an
        /// async call whose callback is required.
        /// </summary>
        void DeleteOldHistoryTariffItem(List<TariffItem> tariffs);
        void DeleteOldHistoryTariffItemAsync(List<TariffItem> tariffs, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);
        void DeleteOldHistoryMeasureItem(List<Measure> measures);
        void DeleteOldHistoryMeasureItemAsync(List<Measure> measures, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);
    }
}
