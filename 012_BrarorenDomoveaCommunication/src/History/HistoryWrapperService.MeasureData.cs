using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Communication.History.Helpers;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.History.Model;
using Braroren.Domovea.Helpers.Switch;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Events;
using MeasureHistory = Braroren.Domovea.Business.History.Model.History.MeasureHistory;

namespace Braroren.Domovea.Communication.History
{
    /// <summary>
    /// History service in communication mode.
    /// </summary>
    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        #region Private Methods

        /// <summary>
        /// Checks the last day with cached data.
        /// </summary>
        /// <typeparam name="T">The type of the value in the history period</typeparam>
        /// <typeparam name="TItem">The type of the item in the history period</typeparam>
        /// <param name="item">The item.</param>
        /// <param name="measureData">The measure data.</param>
        private void CheckLastDayWithCachedData<T, TItem>(HistoryPeriodItemBase<T, TItem> item, List<HistoryDayItemWithTariff> measureData)
            where T : struct where TItem : HistoryItemBase
        {
            // A null list is ignored; there is nothing to refresh.
            if (measureData != null)
            {
                for (int i = 0; i < measureData.Count; i++)
                {

                    // For the month and year periods a day is refreshed when it is incomplete, or
                    // when any value of the whole period item is NoData or Invalid. In that second
                    // case every day in measureData is refreshed, not just the faulty one.
                    if (item.HistoryPeriod == HistoryPeriod.LastMonth || item.HistoryPeriod == HistoryPeriod.LastYear
                   || item.HistoryPeriod == HistoryPeriod.LastTwoMonth || item.HistoryPeriod == HistoryPeriod.LastThreeMonth)
                    {
                        if (!measureData[i].IsDataComplete
                            || item.Values.Any(
                                value => value.State == HistoryValueState.NoData || value.State == HistoryValueState.Invalid))
                        {
                            CompleteHistoryPeriodItem(measureData[i]);
                            // The flag makes CheckMustReplace return true for this day, so the
                            // refreshed data overwrites the cache.
                            measureData[i].SaveCacheData = true;
                        }
                    }
                    else
                        // last day
                        if (item.HistoryPeriod == HistoryPeriod.LastDay)
                    {
                        // For LastDay every day is refreshed and saved again, whatever its state.
                        // Other periods leave measureData unchanged.
                        CompleteHistoryPeriodItem(measureData[i]);
                        measureData[i].SaveCacheData = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the item given in parameter refers to the current period.
        /// A period is said to be in process when it is stored in the server RAM or has no end date.
        /// </summary>
        /// <param name="history">The history item.</param>
        /// <returns>True if the given history refers to the current period.</returns>
        private static Boolean CheckIsCurrentMeasureHistory(MeasureHistory history)
        {
            // A history whose EndDate is DateTime.MaxValue has not been closed yet, so its data
            // can still change.
            return history.StoredInServerRam || history.EndDate == DateTime.MaxValue;
        }

        /// <summary>
        /// Flags the history item as data saved if the given item is a past data.
        /// </summary>
        /// <param name="history">The history item.</param>
        private static void FlagMeasureHistoryAsSaved(MeasureHistory history)
        {
            // Only closed histories are marked as saved; the current one must be read again later
            // because it keeps growing.
            if (!CheckIsCurrentMeasureHistory(history))
            {
                history.IsDataSaved = true;
            }
        }

        private IEnumerable<MeasureHistory> GetMeasureHistoryOfMeasure(Int32 measureId)
        {
            return MeasureHistories.Where(measureHistory => measureHistory.MeasureId == measureId);
        }

        /// <summary>
        /// Gets the measure histories between dates.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>The histories that falls between the dates</returns>
        private IEnumerable<MeasureHistory> GetMeasureHistoryBetweenDates(Measure measure, DateTime beginDate, DateTime endDate)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            // The query is deferred, so MeasureHistories is read again each time the result is
            // enumerated, not when this method is called.
            var measureHistoryes = MeasureHistories.Where(measureHistory => measureHistory.MeasureId == measure.Id).OrderBy(measureHistory => measureHistory.StartDate);

            // Histories are sorted by StartDate, so TakeWhile stops at the first one starting
            // after endDate. SkipWhile only drops leading histories that end on or before
            // beginDate; once one overlaps, every later one is kept.
            return measureHistoryes
                .TakeWhile(measureHistory => measureHistory.StartDate <= endDate)
                .SkipWhile(measureHistory => measureHistory.EndDate <= beginDate);
        }

        /// <summary>
        /// Gets the measure history.
        /// </summary>
        /// <param name="measureHistoryId">The measure history id.</param>
        /// <returns>The measure history</returns>
        private MeasureHistory GetMeasureHistory(Int32 measureHistoryId)
        {
            // SingleOrDefault throws if two histories share the same id. It returns null when none
            // matches.
            return MeasureHistories.SingleOrDefault(measureHistory => measureHistory.Id == measureHistoryId);
        }

        /// <summary>
        /// Checks must replace.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private bool CheckMustReplace<T, TItem>(HistoryPeriodItemBase<T, TItem> item)
            where T : struct where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            // Items flagged by CheckLastDayWithCachedData are always replaced, whatever their
            // completeness.
            if (item.SaveCacheData)
            {
                return true;
            }

            // SingleOrDefault throws InvalidOperationException if two histories of the same
            // measure both have EndDate == DateTime.MaxValue, so at most one open history per
            // measure may exist.
            var current = m_MeasureHistories.SingleOrDefault(history => history.Measure == item.Measure && history.EndDate == DateTime.MaxValue);
            // An item that ends before the open history starts belongs to an already closed
            // history and is not replaced, even when it is incomplete.
            if (current != null && item.EndDate < current.StartDate)
            {
                return false;
            }

            // Otherwise only complete items replace the cached ones, so partial data never
            // overwrites what is stored.
            return item.IsDataComplete;
        }

        /// <summary>
        /// Merges the duplicate.
        /// </summary>
        /// <typeparam name="T">the type of the value form the item</typeparam>
        /// <typeparam name="TItem">The type of the item in the history period</typeparam>
        /// <param name="duplicatedMeasureData">The duplicated measure data.</param>
        /// <returns>Merged item</returns>
        private static HistoryPeriodItemBase<T, TItem> MergeDuplicates<T, TItem>(IEnumerable<HistoryPeriodItemBase<T, TItem>> duplicatedMeasureData)
            where T : struct where TItem : HistoryItemBase
        {
            // The sequence is materialized once to avoid enumerating a lazy grouping several
            // times. The null check below runs after this, so a null argument fails on ToArray
            // first.
            var measureData = duplicatedMeasureData as HistoryPeriodItemBase<T, TItem>[] ?? duplicatedMeasureData.ToArray();
            ThrowHelper.TryIfNullThrowArgumentNullException(measureData, "duplicatedMeasureData");
            // A List argument is used as is; any other sequence is copied.
            var listDuplicated = duplicatedMeasureData as List<HistoryPeriodItemBase<T, TItem>> ?? measureData.ToList();
            if (listDuplicated.Count == 0)
            {
                ThrowHelper.ThrowArgumentException("duplicatedMeasureData", "The duplicated measure data must contains at least one item");
            }

            // The first item is the merge target and is changed in place. The other items are
            // folded into it in sequence order and the same instance is returned.
            var resultData = listDuplicated.First();
            // fusion des autres items dans le premier
            listDuplicated.ForEach(item =>
            {
                // Reference comparison keeps the target from being merged into itself.
                if (resultData != item)
                {
                    resultData.Merge(item);
                }
            });

            return resultData;
        }

        /// <summary>
        /// Gets the measure data.
        /// Gets the measure for measure history. The measure history aimed is given by id given in parameter
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="measureHistoryId">The measure history id.</param>
        /// <returns>The data saved in the measure history</returns>
        private IEnumerable<HistoryDayItemWithTariff> GetEnergyMeasureData(Measure measure, Int32 measureHistoryId)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            // An XmlException from parsing is logged and gives an empty result. Errors from the
            // servant call itself are not caught here.
            var xmlData = HistoryServant.GetMeasureHistoryData(measureHistoryId);

            IList<HistoryDayItemWithTariff> parsedValues = null;
            try
            {
                string constructorCode;
                parsedValues = EnergyMeasureParseHelper.Parse(measure, xmlData, out constructorCode);
            }
            catch (System.Xml.XmlException exp)
            {
                Logger.Error("GetEnergyMeasureData - Cannot parse the xml data representing the measure (file malformed)", exp, LoggerType.Info);
            }

            // A failed or null parse yields an empty list, never null.
            return parsedValues ?? new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Gets the measure data.
        /// Gets the measure for all measure histories given in parameter
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="measureHistories">The measure histories.</param>
        /// <returns>The data saved in the given measure histories</returns>
        private List<HistoryDayItemWithTariff> GetEnergyMeasureData(Measure measure, List<MeasureHistory> measureHistories)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            ThrowHelper.TryIfNullThrowArgumentNullException(measureHistories, "measureHistories");

            IEnumerable<HistoryDayItemWithTariff> allMeasureData = null;

            measureHistories.ForEach(measureHistory =>
            {
                var measureData = GetEnergyMeasureData(measure, measureHistory.Id);
                if (measureData == null)
                {
                    return;
                }

                // Sequences are chained lazily with Concat, so nothing is copied until the final
                // ToList.
                allMeasureData = allMeasureData == null ? measureData : allMeasureData.Concat(measureData);
            });

            // An empty history list gives an empty list.
            if (allMeasureData == null)
            {
                return new List<HistoryDayItemWithTariff>();
            }

            // Several histories can hold the same day, for example when a period overlaps two
            // histories. Days with the same BeginDate are merged into one item, giving one entry
            // per day in date order. Given three histories where two both contain day D, the
            // result has a single merged item for D.
            var cacheData = allMeasureData
                .OrderBy(data => data.BeginDate)
                .GroupBy(data => data.BeginDate)
                .Select(g => MergeDuplicates(g) as HistoryDayItemWithTariff);

            return cacheData.ToList();
        }

        /// <summary>
        /// Gets the measure data.
        /// Gets the measure for measure history. The measure history aimed is given by id given in parameter
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="measureHistoryId">The measure history id.</param>
        /// <returns>The data saved in the measure history</returns>
        private IEnumerable<TemperatureHistoryDayItem> GetTemperatureMeasureData(Measure measure, Int32 measureHistoryId)
        {
            if (measure == null)
            {
                throw new ArgumentNullException("measure");
            }

            var xmlData = HistoryServant.GetMeasureHistoryData(measureHistoryId);
            String constructorCode;
            // Unlike the energy variant, XmlException from parsing is not caught here and reaches
            // the caller.
            return TemperatureMeasureParseHelper.Parse(measure, xmlData, out constructorCode);
        }

        /// <summary>
        /// Gets the measure data.
        /// Gets the measure for all measure histories given in parameter
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="measureHistories">The measure histories.</param>
        /// <returns>The data saved in the given measure histories</returns>
        private List<TemperatureHistoryDayItem> GetTemperatureMeasureData(Measure measure, IEnumerable<MeasureHistory> measureHistories)
        {
            if (measure == null)
            {
                throw new ArgumentNullException("measure");
            }

            if (measureHistories == null)
            {
                throw new ArgumentNullException("measureHistories");
            }

            IEnumerable<TemperatureHistoryDayItem> allMeasureData = null;
            // The histories are copied to a list first so ForEach can be used on any sequence.
            measureHistories.ToList().ForEach(measureHistory =>
            {
                var measureData = GetTemperatureMeasureData(measure, measureHistory.Id);
                if (measureData == null)
                {
                    return;
                }

                allMeasureData = allMeasureData == null ? measureData : allMeasureData.Concat(measureData);
            });

            if (allMeasureData == null)
            {
                return new List<TemperatureHistoryDayItem>();
            }

            var cacheData = allMeasureData
                .OrderBy(data => data.BeginDate)
                .GroupBy(data => data.BeginDate)
                .Select(g => MergeDuplicates(g) as TemperatureHistoryDayItem);

            return cacheData.ToList();
        }

        /// <summary>
        /// Gets the measure data.
        /// Gets the measure for measure history. The measure history aimed is given by id given in parameter
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="measureHistoryId">The measure history id.</param>
        /// <returns>The data saved in the measure history</returns>
        private IEnumerable<ExtremaHistoryDayItem> GetSpeedMeasureData(Measure measure, Int32 measureHistoryId)
        {
            if (measure == null)
            {
                throw new ArgumentNullException("measure");
            }

            var xmlData = HistoryServant.GetMeasureHistoryData(measureHistoryId);
            String constructorCode;
            return ExtremaMeasureParseHelper.Parse(measure, xmlData, out constructorCode);
        }

        /// <summary>
        /// Gets the measure data.
        /// Gets the measure for all measure histories given in parameter
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="measureHistories">The measure histories.</param>
        /// <returns>The data saved in the given measure histories</returns>
        private List<ExtremaHistoryDayItem> GetExtremaMeasureData(Measure measure, IEnumerable<MeasureHistory> measureHistories)
        {
            if (measure == null)
            {
                throw new ArgumentNullException("measure");
            }

            if (measureHistories == null)
            {
                throw new ArgumentNullException("measureHistories");
            }

            IEnumerable<ExtremaHistoryDayItem> allMeasureData = null;
            measureHistories.ToList().ForEach(measureHistory =>
            {
                // Extrema histories are read through GetSpeedMeasureData, which parses with
                // ExtremaMeasureParseHelper.
                var measureData = GetSpeedMeasureData(measure, measureHistory.Id);
                if (measureData == null)
                {
                    return;
                }

                allMeasureData = allMeasureData == null ? measureData : allMeasureData.Concat(measureData);
            });

            if (allMeasureData == null)
            {
                return new List<ExtremaHistoryDayItem>();
            }

            var cacheData = allMeasureData
                .OrderBy(data => data.BeginDate)
                .GroupBy(data => data.BeginDate)
                .Select(g => MergeDuplicates(g) as ExtremaHistoryDayItem);

            return cacheData.ToList();
        }

        #endregion

        #region History Management

        /// <summary>
        /// Manages the history item operation.
        /// </summary>
        /// <param name="item">The item.</param>
        private void ManageHistoryItemOperation(HistoryItemOperation item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");
            // Operation codes other than Add, Remove and ChangeValue are ignored silently.
            switch ((Operation)item.Operation)
            {
                case Operation.Add:
                    OnHistoryItemAdded(item.Item);
                    break;
                case Operation.Remove:
                    OnHistoryItemRemoved(item.Item);
                    break;
                case Operation.ChangeValue:
                    OnHistoryItemUpdated(item.Item);
                    break;
            }
        }

        /// <summary>
        /// Fires the not supported history item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="System.NotSupportedException">Is thrown every time</exception>
        private void FireNotSupportedHistoryItem(HistoryItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // This method always throws; it never returns normally.
            throw new NotSupportedException(String.Concat("The history item type ", item.GetType(), " is not supported"));
        }

        /// <summary>
        /// On history item added.
        /// </summary>
        /// <param name="item">The item.</param>
        private void OnHistoryItemAdded(HistoryItem item)
        {
            // Both protocol versions of subscriptions and device properties are converted to the
            // same client model. Any other item type throws NotSupportedException through the
            // default case.
            TypeSwitch.Do(item
                , TypeSwitch.Case<Tariff>(newTariff => OnTariffAdded(HistoryObjectConverter.Convert(newTariff)))
                , TypeSwitch.Case<Subscription>(newSubscription => OnSubscriptionAdded(HistoryObjectConverter.Convert(newSubscription)))
                , TypeSwitch.Case<SubscriptionV2>(newSubscription => OnSubscriptionAdded(HistoryObjectConverter.Convert(newSubscription)))
                , TypeSwitch.Case<Braroren.Open.Common.CommunicationLayer.ContractsV2.MeasureHistory>(newMeasureHistory => OnMeasureHistoryAdded(HistoryObjectConverter.Convert(newMeasureHistory)))
                , TypeSwitch.Case<DeviceProperty>(newDeviceProperty => OnMeasureAdded(HistoryObjectConverter.Convert(newDeviceProperty)))
                , TypeSwitch.Case<DevicePropertyV2>(newDeviceProperty => OnMeasureAdded(HistoryObjectConverter.Convert(newDeviceProperty)))
                , TypeSwitch.Case<EnergyGathering>(newEnergyGathering => OnEnergyGatheringAdded(newEnergyGathering))
                , TypeSwitch.Default(() => FireNotSupportedHistoryItem(item)));
        }

        /// <summary>
        /// Called when a subscription is added.
        /// </summary>
        /// <param name="subcription">The new subscription.</param>
        private void OnSubscriptionAdded(SubscriptionItem subcription)
        {
            if (subcription == null)
            {
                throw new ArgumentNullException("subcription");
            }

            // The collection is shared with other threads, so it is changed only under Locker.
            lock (Locker)
            {
                m_Subscriptions.Add(subcription);
            }
        }

        /// <summary>
        /// Called when a tariff is added.
        /// </summary>
        /// <param name="tariff">The new tariff.</param>
        /// <exception cref="System.ArgumentException">Is thrown if the tariff
        /// correspond to a subscription that does not already exist.
        /// </exception>
        private void OnTariffAdded(TariffItem tariff)
        {
            if (tariff == null)
            {
                throw new ArgumentNullException("tariff");
            }

            //Get the subscription associated with the tariff
            var subscription = GetSubscription(tariff.SubscriptionId);
            if (subscription == null)
            {
                throw new ArgumentException("The subscription associated to the new tariff does not exist.", "tariff");
            }

            // The subscription's list and the global list are updated under one lock so that
            // readers see both or neither.
            lock (Locker)
            {
                subscription.Tariffs.Add(tariff);
                m_Tariffs.Add(tariff);
            }
        }

        #endregion
    }
}
