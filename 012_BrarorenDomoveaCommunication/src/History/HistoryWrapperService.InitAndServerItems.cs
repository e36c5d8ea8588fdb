using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;

namespace Braroren.Domovea.Communication.History
{
    /// <summary>
    /// Service that allow to get history data from server.
    /// </summary>
    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        #region History periods

        #region History period item

        /// <summary>
        /// Gets an history period item asynchronously.
        /// </summary>
        /// <typeparam name="T">The type of the history period item.</typeparam>
        /// <typeparam name="TItem">The type of the history period item items.</typeparam>
        /// <param name="measure">The measure which to get the history period item.</param>
        /// <param name="beginDate">The begin date of the the history period item to get.</param>
        /// <param name="period">The period type of the history period item to get.</param>
        /// <param name="callback">The action to call when the operation completed.</param>
        /// <param name="synchronizeToUiThread">
        /// true to synchronize the callback action to the ui; false to let the callback be invoked in a threadpool thread.
        /// </param>
        public void GetHistoryPeriodItemAsync<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryPeriodItemBase<T, TItem>>> callback, bool synchronizeToUiThread = false)
            where T : struct
            where TItem : HistoryItemBase
        {
            // Without a servant no request is made and the callback is never invoked. Callers must
            // not wait on it in that case.
            if (this.HistoryServant != null)
            {
                // The server work and any cache writes run in the background. The callback
                // receives the result, on the UI thread when requested.
                this.ExecuteGenericAsyncServiceRequestAction<HistoryPeriodItemBase<T, TItem>>(() => this.GetHistoryPeriodItem<T, TItem>(measure, beginDate, period), callback, synchronizeToUiThread);
            }
        }

        #endregion

        #endregion

        #region Init & update

        /// <summary>
        /// Initialize the history data: loads the subscriptions, tariffs, measures, measure histories,
        /// usages and energy gatherings from the server, completed with their history data.
        /// </summary>
        public void InitializeHistoryData()
        {
            ClearHistoryData();

            var subscriptions = this.HistoryServant.GetAllSubscriptions(false).Select(HistoryObjectConverter.Convert).ToList();
            var tariffs = this.HistoryServant.GetAllTariffs(false).Select(HistoryObjectConverter.Convert).ToList();
            var measures = this.HistoryServant.GetAllDeviceProperties(false).Select(HistoryObjectConverter.Convert).ToList();
            var measureHistories = this.HistoryServant.GetAllMeasureHistories().Select(HistoryObjectConverter.Convert).ToList();
            var usages = this.HistoryServant.GetAllUsages();
            var energyGatherings = this.HistoryServant.GetAllEnergyGatherings();

            lock (Locker)
            {
                m_Subscriptions = subscriptions;
                m_Tariffs = new TariffCollection();
                m_Measures = measures;
                m_MeasureHistories = measureHistories;
                m_Usages = usages;
                m_EnergyGathering = energyGatherings;
            }

            tariffs.ForEach(tariff =>
                {
                    SetTariffData(tariff);
                    OnTariffAdded(tariff);
                });
            // After the tariffs: a subscription's tariff changes are resolved against its tariffs.
            subscriptions.ForEach(SetSubscriptionData);
            subscriptions.ForEach(subscription => subscription.SetCurrentTariff(GetTariff(subscription.CurrentTariffId)));
            measures.ForEach(measure =>
                {
                    measure.SetCurrentSusbcription(subscriptions);
                    SetMeasureHistoriesInfos(measure);
                });

            // Cached data of tariffs and measures that no longer exist is dropped.
            if (this.m_HistoryCacheService.CurrentMode != HistoryCacheMode.Off)
            {
                this.m_HistoryCacheService.DeleteOldHistoryTariffItem(tariffs);
                this.m_HistoryCacheService.DeleteOldHistoryMeasureItem(measures);
            }
        }

        /// <summary>
        /// Initialize the history data asynchronously.
        /// </summary>
        /// <param name="callback">The action to call when the operation completed.</param>
        /// <param name="synchronizeToUiThread">
        /// true to synchronize the callback action to the ui; false to let the callback be invoked in a threadpool thread.
        /// </param>
        public void InitializeHistoryDataAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            // As above, the callback is skipped entirely when no servant is available.
            if (this.HistoryServant != null)
            {
                this.ExecuteGenericAsyncServiceAction(InitializeHistoryData, callback, synchronizeToUiThread);
            }
        }

        /// <summary>
        /// Clear all of the loaded history data.
        /// </summary>
        private void ClearHistoryData()
        {
            lock (Locker)
            {
            }
        }

        /// <summary>
        /// Set the loaded history subscription with data from the web server.
        /// </summary>
        /// <param name="subscription">The history subscription to complete.</param>
        private void SetSubscriptionData(SubscriptionItem subscription)
        {
            // Subscription must be non-null before the cache is queried.
            ThrowHelper.TryIfNullThrowArgumentNullException(subscription, "subscription");

            HistorySubscriptionItem historySubscriptionItem = null;
            // With caching off the cache is never queried, and the subscription keeps its current
            // tariff changes before the server data is applied.
            if (this.m_HistoryCacheService.CurrentMode != HistoryCacheMode.Off)
            {
                historySubscriptionItem = this.m_HistoryCacheService.GetHistorySubscriptionItem(subscription);
            }

            // Load the current tariff changes
            if (historySubscriptionItem != null)
            {
                // Tariff changes from the cache are applied first so that
                // UpdateSubscriptionFromData merges the server data onto them.
                subscription.RawTariffChanges = historySubscriptionItem.TariffChanges;
            }

            // Load the data from the web server
            var historyData = this.HistoryServant.GetSubscriptionTariffHistory(subscription.Id);

            // Update the subscription with loaded data
            UpdateSubscriptionFromData(subscription, historyData);
        }

        /// <summary>
        /// Set the loaded history tariff with data from the web server.
        /// </summary>
        /// <param name="tariff">The history tariff to complete.</param>
        private void SetTariffData(TariffItem tariff)
        {
            // Tariff must be non-null before the cache is queried.
            ThrowHelper.TryIfNullThrowArgumentNullException(tariff, "tariff");

            HistoryTariffItem historyTariffItem = null;
            if (this.m_HistoryCacheService.CurrentMode != HistoryCacheMode.Off)
            {
                historyTariffItem = this.m_HistoryCacheService.GetHistoryTariffItem(tariff);
            }

            // Load the current tariff changes
            if (historyTariffItem != null)
            {
                // A fresh SortedList is built, so later edits to the tariff's CostChanges do not
                // alter the cached item's collection. Duplicate dates cannot occur because the
                // source is keyed the same way.
                tariff.CostChanges = new SortedList<DateTime, Double>(historyTariffItem.CostChanges);
            }

            // Load the data from the web server
            var historyData = this.HistoryServant.GetTariffHistoryData(tariff.Id);

            // Update the tariff with loaded data
            UpdateTariffFromData(tariff, historyData);
        }

        /// <summary>
        /// Set data for all the measures.
        /// </summary>
        /// <param name="measure">The measure on which to create history.</param>
        private void SetMeasureHistoriesInfos(Measure measure)
        {
            // Measure must be non-null because each history is linked to it through SetMeasure.
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            // The query is deferred, so Count and each ElementAt below re-run the filter and sort
            // over MeasureHistories.
            var measureHistories = this.MeasureHistories.Where(measureHistory => measureHistory.MeasureId == measure.Id).OrderBy(measureHistory => measureHistory.StartDate);

            // End date is the start date of the next measure history
            var countOfMeasures = measureHistories.Count();
            // With no history for the measure the loop does nothing and no end date is set.
            for (Int32 i = 0; i < countOfMeasures; i++)
            {
                var measureHistory = measureHistories.ElementAt(i);
                measureHistory.SetMeasure(measure);

                var nextMeasureHistory = measureHistories.ElementAtOrDefault(i + 1);

                // If there is no following measure history
                if (nextMeasureHistory == null)
                {
                    // The newest measure history has no successor, so it stays open with no end
                    // date.
                    measureHistory.EndDate = DateTime.MaxValue;
                }
                else
                {
                    // Consecutive histories share a boundary: each one ends exactly where the next
                    // one starts. This relies on the StartDate ordering above.
                    measureHistory.EndDate = nextMeasureHistory.StartDate;

                    // Only closed histories get their saved flag from the cache. The open one
                    // keeps its current IsDataSaved value. A null answer leaves the flag
                    // untouched.
                    var wasSaveChecked = this.m_HistoryCacheService.CheckMeasureHistoryDataSaved(measureHistory);
                    if (wasSaveChecked != null)
                    {
                        measureHistory.IsDataSaved = wasSaveChecked.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the measure configuration.
        /// </summary>
        /// <param name="measureId">The measure id.</param>
        /// <param name="configuration">The configuration.</param>
        public void SetMeasureConfiguration(Int32 measureId, XmlMeasureConfiguration configuration)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(configuration, "configuration");

            // Measure ids start at 1, so zero and negative values are rejected before any
            // serialization.
            if (measureId < 1)
            {
                ThrowHelper.ThrowArgumentException("measureId", "Incorrect measure id");
            }

            // A null result from Serialize means serialization failed, and it leads to the
            // ArgumentException below.
            var serializedConfig = configuration.Serialize();
            // If serialization success
            if (serializedConfig != null)
            {
                // The serialized bytes are sent to the server as UTF-8 text.
                var data = System.Text.Encoding.UTF8.GetString(serializedConfig, 0, serializedConfig.Length);

                // The send runs on the calling thread, so server errors are reported to the caller
                // and to the callback of
                // SetMeasureConfigurationAsync.
                this.HistoryServant.SetDevicePropertyMeasureReferenceModes(measureId, data);
                return;
            }
            ThrowHelper.ThrowArgumentException("configuration", "Unable to serialize the configuration");
            
        }

        /// <summary>
        /// Sets the measure configuration.
        /// </summary>
        /// <param name="measureId">The measure id.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="callback">The action to call when the operation completed.</param>
        /// <param name="synchronizeToUiThread">
        /// true to synchronize the callback action to the ui; false to let the callback be invoked in a threadpool thread.
        /// </param>
        public void SetMeasureConfigurationAsync(Int32 measureId, XmlMeasureConfiguration configuration, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            // When HistoryServant is null nothing runs, so configuration validation and the
            // callback are both skipped.
            if (this.HistoryServant != null)
            {
                // The argument checks run on the worker inside ExecuteGenericAsyncServiceAction,
                // so they reach the caller through the callback rather than as exceptions here.
                this.ExecuteGenericAsyncServiceAction(() => this.SetMeasureConfiguration(measureId, configuration), callback, synchronizeToUiThread);
            }
        }

        #endregion

        #region Private Tools

        #region History period item

        /// <summary>
        /// Create an history period item using data from the web server.
        /// </summary>
        /// <typeparam name="T">Type of the data value.</typeparam>
        /// <typeparam name="TItem">Type of the history items.</typeparam>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="period">The period.</param>
        /// <returns>The history period item.</returns>
        private HistoryPeriodItemBase<T, TItem> GetHistoryPeriodItemFromServer<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period)
            where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            // The requested date is aligned to the bounds of the period, for example the enclosing
            // day, week or month, depending on HistoryPeriodHelper.
            var computedBeginDate = HistoryPeriodHelper.GetBeginDate(beginDate, period);
            var computedEndDate = HistoryPeriodHelper.GetEndDate(beginDate, period);

            //Update information to the history item we want to get.
            return this.HistoryPeriodItemFromServer<T, TItem>(measure, computedBeginDate, period, computedEndDate, computedBeginDate);
        }

	    /// <summary>
	    /// Create an history period item using data from the web server from beginDate to endDate..
	    /// </summary>
	    /// <typeparam name="T">Type of the data value</typeparam>
	    /// <typeparam name="TItem">Type of the history items</typeparam>
	    /// <param name="measure">The measure.</param>
	    /// <param name="beginDate">The begin date.</param>
	    /// <param name="endDate">The end date.</param>
	    ///<param name="period">The period.</param>
	    /// <returns>
	    /// The history period item.
	    /// </returns>
	    private HistoryPeriodItemBase<T, TItem> GetHistoryPeriodItemFromServer<T, TItem>(Measure measure, DateTime beginDate, DateTime endDate, HistoryPeriod period)
	        where T : struct
	        where TItem : HistoryItemBase
	    {
	        ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

	        // The argument order differs from the other overload: period comes before the dates
	        // and there are no computed dates. This selects the overload that reads all measure
	        // histories.
	        return this.HistoryPeriodItemFromServer<T, TItem>(measure, period, beginDate, endDate);
	    }

	    /// <summary>
	    /// Create an history period item using data from the web server.
	    /// </summary>
	    /// <typeparam name="T">Type of the data value</typeparam>
	    /// <typeparam name="TItem">Type of the history items</typeparam>
	    /// <param name="measure">The measure.</param>
	    /// <param name="beginDate">The begin date.</param>
	    /// <param name="numberOfDays">The number of days to count.</param>
	    ///<param name="period">The period.</param>
	    /// <returns>The history period item.</returns>
	    private HistoryPeriodItemBase<T, TItem> GetHistoryPeriodLastXDaysItemFromServer<T, TItem>(Braroren.Domovea.Business.History.Model.History.Measure measure, DateTime beginDate, Int32 numberOfDays, HistoryPeriod period)
            where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            // The window ends on beginDate and spans numberOfDays days including that day. For a
            // begin date of the 10th at midnight and 7 days, it starts on the 4th at midnight.
            var computedBeginDate = beginDate.AddDays(-(numberOfDays - 1));
            // The end is the last second of the begin day, so the 10th at midnight gives the 10th
            // at 23:59:59. This keeps the end inside that day and off the next midnight.
            var computedEndDate = beginDate.AddDays(1).AddSeconds(-1);

            //Update information to the history item we want to get.
            beginDate = computedBeginDate;
            // beginDate now holds the widened start. The measure history lookup and the empty item
            // therefore use the start of the window, not the requested day.
            return this.HistoryPeriodItemFromServer<T, TItem>(measure, beginDate, period, computedEndDate, computedBeginDate);
        }

        /// <summary>
        /// Get the history item from the web application.
        /// </summary>
        /// <typeparam name="T">The type of the history period item.</typeparam>
        /// <typeparam name="TItem">The type of the history period item items.</typeparam>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="period">The period.</param>
        /// <param name="computedEndDate">The computed end date.</param>
        /// <param name="computedBeginDate">The computed start date.</param>
        /// <returns></returns>
        private HistoryPeriodItemBase<T, TItem> HistoryPeriodItemFromServer<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period, DateTime computedEndDate, DateTime computedBeginDate)
            where T : struct
            where TItem : HistoryItemBase
        {

            // Get the measure histories which are in the period
            var measureHistories = GetMeasureHistoryBetweenDates(measure, beginDate, computedEndDate).ToList();
            // If there is no measure history in the period
            HistoryPeriodItemBase<T, TItem> result = null;
            if (measureHistories.Count == 0)
            {
                result = HistoryPeriodItemFactory.CreateEmptyItem<T, TItem>(measure, beginDate, period);
            }

            // Every supported measure type assigns result here. An unsupported type ends in
            // ThrowArgumentException.
            switch (measure.Type)
            {
                case MeasureType.Energy:
                case MeasureType.Gas:
                case MeasureType.Water:
                {
                    // Get the values of the energy measure per hour in the current period

                    var hourValueDatas = this.GetEnergyMeasureData(measure, measureHistories);
                    // IsDataSaved is set before SaveHistoryPeriodItems runs, so the histories are
                    // already flagged if the save throws. CheckMustReplace decides how stored
                    // values that already exist are handled.
                    if (this.m_HistoryCacheService.CurrentMode == HistoryCacheMode.Active)
                    {
                        // We set to true the indicator saying we insert the data in the cache.
                        measureHistories.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        // Insert computed values in the db
                        this.m_HistoryCacheService.SaveHistoryPeriodItems(hourValueDatas, this.CheckMustReplace);
                    }

                    // Generate the history item of type day from the history item of type hour
                    result = HistoryPeriodItemFactory.CreateItemFromValues<Double, TItem, HistoryDayItemWithTariff>(measure, computedBeginDate, period, hourValueDatas) as HistoryPeriodItemBase<T, TItem>;
                    break;
                }
                case MeasureType.Temperature:
                {
                    // Get the date grouped of temperature measure per hour in the current period
                    var day = GetTemperatureMeasureData(measure, measureHistories);
                    if (this.m_HistoryCacheService.CurrentMode == HistoryCacheMode.Active)
                    {
                        // We set to true the indicator saying we insert the data in the cache.
                        measureHistories.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        // Insert computed values in the db
                        this.m_HistoryCacheService.SaveHistoryPeriodItems(day, this.CheckMustReplace);
                    }

                    // Generate the history item of type day from the history item of type hour
                    result = HistoryPeriodItemFactory.CreateItemFromValues<Double, TItem, TemperatureHistoryDayItem>(measure, computedBeginDate, period, day) as HistoryPeriodItemBase<T, TItem>;
                    break;
                }
                case MeasureType.PoolExtremeMinimalTemperature:
                case MeasureType.PoolExtremeMaximalTemperature:
                case MeasureType.MinimalTemperature:
                case MeasureType.MaximalTemperature:
                {
                    // Get the values of the extrema measure per hour in the current period

                    var hourValueDatas = this.GetExtremaMeasureData(measure, measureHistories);
                    // Extrema values for a Custom period are never written to the cache, and their
                    // histories are not marked as saved. The energy and temperature branches have
                    // no such restriction.
                    if (this.m_HistoryCacheService.CurrentMode == HistoryCacheMode.Active && period != HistoryPeriod.Custom)
                    {
                        // We set to true the indicator saying we insert the data in the cache.
                        measureHistories.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        // Insert computed values in the db
                        this.m_HistoryCacheService.SaveHistoryPeriodItems(hourValueDatas, this.CheckMustReplace);
                    }

                    // Generate the history item of type day from the history item of type hour
                    result = HistoryPeriodItemFactory.CreateItemFromValues<Double, TItem, ExtremaHistoryDayItem>(measure, computedBeginDate, period, hourValueDatas) as HistoryPeriodItemBase<T, TItem>;
                    break;
                }
                default:
                {
                    ThrowHelper.ThrowArgumentException("measure", "Unable to create an history period item for the type of the measure");
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Get the history item from the web application using all the measure histories of the measure.
        /// </summary>
        /// <typeparam name="T">The type of the history period item.</typeparam>
        /// <typeparam name="TItem">The type of the history period item items.</typeparam>
        /// <param name="measure">The measure.</param>
        /// <param name="period">The period.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>The history period item.</returns>
        private HistoryPeriodItemBase<T, TItem> HistoryPeriodItemFromServer<T, TItem>(Measure measure, HistoryPeriod period, DateTime beginDate, DateTime endDate)
            where T : struct
            where TItem : HistoryItemBase
        {
            // Get all the measure histories of the measure
            var measureHistories = GetMeasureHistoryOfMeasure(measure.Id).ToList();
            // If there is no measure history
            HistoryPeriodItemBase<T, TItem> result = null;
            if (measureHistories.Count == 0)
            {
                result = HistoryPeriodItemFactory.CreateEmptyItem<T, TItem>(measure, beginDate, period);
            }

            // The cache mode is read once, so all branches of this call agree on it even if the
            // mode changes during the server requests.
            var isCacheActive = this.m_HistoryCacheService.CurrentMode == HistoryCacheMode.Active;

            switch (measure.Type)
            {
                case MeasureType.Energy:
                case MeasureType.Gas:
                case MeasureType.Water:
                {
                    var energyValues = this.GetEnergyMeasureData(measure, measureHistories);
                    if (isCacheActive)
                    {
                        // Mark the measure histories as saved and store the values in the cache
                        measureHistories.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        this.m_HistoryCacheService.SaveHistoryPeriodItems(energyValues, this.CheckMustReplace);
                    }

                    result = HistoryPeriodItemFactory.CreateItemFromValues<Double, TItem, HistoryDayItemWithTariff>(measure, beginDate, period, energyValues) as HistoryPeriodItemBase<T, TItem>;
                    break;
                }
                case MeasureType.Temperature:
                {
                    var temperatureValues = GetTemperatureMeasureData(measure, measureHistories);
                    if (isCacheActive)
                    {
                        // Mark the measure histories as saved and store the values in the cache
                        measureHistories.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        this.m_HistoryCacheService.SaveHistoryPeriodItems(temperatureValues, this.CheckMustReplace);
                    }

                    result = HistoryPeriodItemFactory.CreateItemFromValues<Double, TItem, TemperatureHistoryDayItem>(measure, beginDate, period, temperatureValues) as HistoryPeriodItemBase<T, TItem>;
                    break;
                }
                case MeasureType.PoolExtremeMinimalTemperature:
                case MeasureType.PoolExtremeMaximalTemperature:
                case MeasureType.MinimalTemperature:
                case MeasureType.MaximalTemperature:
                {
                    var extremaValues = this.GetExtremaMeasureData(measure, measureHistories);
                    if (isCacheActive)
                    {
                        // Mark the measure histories as saved and store the values in the cache
                        measureHistories.ForEach(measureHistory => measureHistory.IsDataSaved = true);
                        this.m_HistoryCacheService.SaveHistoryPeriodItems(extremaValues, this.CheckMustReplace);
                    }

                    result = HistoryPeriodItemFactory.CreateItemFromValues<Double, TItem, ExtremaHistoryDayItem>(measure, beginDate, period, extremaValues) as HistoryPeriodItemBase<T, TItem>;
                    break;
                }
                default:
                {
                    ThrowHelper.ThrowArgumentException("measure", "Unable to create an history period item for the type of the measure");
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Complete an history period item using the cache.
        /// </summary>
        /// <typeparam name="T">The type of the history period item.</typeparam>
        /// <typeparam name="TItem">The type of the history period item items.</typeparam>
        /// <param name="item">The item to complete.</param>
        private void CompleteHistoryPeriodItem<T, TItem>(HistoryPeriodItemBase<T, TItem> item)
            where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            // If caching mode is off, nothing to complete
            if (this.m_HistoryCacheService.CurrentMode == HistoryCacheMode.Off)
            {
                return;
            }

            // The item is cast to the form the measure type expects. A mismatched item reaches the
            // helper as null.
            switch (item.Measure.Type)
            {
                case MeasureType.Energy:
                case MeasureType.Gas:
                case MeasureType.Water:
                {
                    // Complete history period items with data sub item.
                    this.CompleteWithSubEnergyHistoryPeriodItems(item as HistoryPeriodItemWithTariffBase<TItem>);
                    break;
                }
                case MeasureType.Temperature:
                {
                    // Complete history period items with data sub item.
                    this.CompleteWithSubTemperatureHistoryPeriodItems(item as HistoryPeriodItemBase<Double, TItem>);
                    break;
                }
                case MeasureType.PoolExtremeMinimalTemperature:
                case MeasureType.PoolExtremeMaximalTemperature:
                case MeasureType.MinimalTemperature:
                case MeasureType.MaximalTemperature:
                {
                    // Complete history period items with data sub item.
                    this.CompleteWithSubExtremaHistoryPeriodItems(item as HistoryPeriodItemBase<Double, TItem>);
                    break;
                }
                default:
                {
                    // Unsupported measure types are rejected rather than left uncompleted.
                    ThrowHelper.ThrowArgumentException("item", "Unable to complete the history period item for the type of the measure");
                    break;
                }
            }
        }

        #endregion

        #endregion

    }
}
