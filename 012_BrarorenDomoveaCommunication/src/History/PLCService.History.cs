using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Communication.History.Helpers;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Domovea.Helpers.Collections;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;

namespace Braroren.Domovea.Communication.History
{
    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        private List<SubscriptionItem> m_Subscriptions;
        private TariffCollection m_Tariffs;
        private List<Usage> m_Usages;
        private List<EnergyGathering> m_EnergyGathering;
        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly IHistoryCacheService m_HistoryCacheService;
        private readonly IEventAggregator m_EventAggregator;
        private readonly IDeviceWrapperService m_DeviceWrapperService;

        /// <summary>
        /// Gets if the EnergyGathering has been initialized.
        /// </summary>
        /// <returns>True if the EnergyGathering has been initialized, otherwise false.</returns>
        public bool GetEnergyGatheringInitialized()
        {
            // Null means energy gathering has not been loaded yet, which differs from loaded but
            // empty.
            return m_EnergyGathering != null;
        }

        /// <summary>
        /// Gets if the usages have been initialized.
        /// </summary>
        /// <returns>True if the usages have been initialized, otherwise false.</returns>
        public bool GetUsagesInitialized()
        {
            return m_Usages != null;
        }

        private List<Measure> m_Measures;
        private List<Business.History.Model.History.MeasureHistory> m_MeasureHistories;
        /// <summary>
        /// Each accessor takes the lock only to read the field reference. Enumerating the returned
        /// collection happens outside the lock.
        /// </summary>
        TariffCollection Tariffs
        {
            get { lock (Locker) { return m_Tariffs; } }
        }
        IEnumerable<SubscriptionItem> Subscriptions
        {
            get { lock (Locker) return m_Subscriptions; }
        }
        IEnumerable<Usage> Usages
        {
            get { lock (Locker) return m_Usages; }
        }
        IEnumerable<EnergyGathering> EnergyGathering
        {
            get { lock (Locker) return m_EnergyGathering; }
        }

        #region Tariffs
        /// <summary>
        /// Gets all the tariffs in memory.
        /// </summary>
        /// <returns>The tariffs.</returns>
        public IEnumerable<TariffItem> GetAllTariffs()
        {
            return Tariffs;
        }

        /// <summary>
        /// Gets tariffs by subscription.
        /// </summary>
        /// <param name="subscriptionId">The subscription identifier.</param>
        /// <returns>The tariffs</returns>
        public IEnumerable<TariffItem> GetTariffs(int subscriptionId)
        {
            return Tariffs.Where(tariff => tariff.SubscriptionId == subscriptionId);
        }
        /// <summary>
        /// Gets the tariff for a specific measure.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <param name="measureType">The measure type.</param>
        /// <returns>The tariff of the measure.</returns>
        public TariffItem GetTariff(string deviceUrn, MeasureType measureType)
        {
            if (string.IsNullOrEmpty(deviceUrn))
            {
                throw new ArgumentNullException("deviceUrn");
            }

            var subscription = GetSubscription(deviceUrn, measureType);

            if(subscription != null)
            {
                return subscription.CurrentTariff;
            }
            else
            {
                // An unresolved subscription gives the shared empty tariff rather than null,
                // unlike GetCurrentTariff.
                return TariffItem.EmptyTariff;
            }
        }
        /// <summary>
        /// Gets the tariff for a specific measure async.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <param name="measureType">The measure type.</param>
        /// <param name="callback">The callback to call back when async is done.</param>
        /// <param name="synchronizeToUiThread">True to use the thread UI, otherwise false.</param>
        public void GetTariffAsync(string deviceUrn, MeasureType measureType, Action<GenericAsyncServiceResult<TariffItem>> callback, bool synchronizeToUiThread = false)
        {
            // When the servant is not connected, the request is silently dropped and the callback
            // is never invoked. The same holds for every async variant here.
            if (HistoryServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(() => GetTariff(deviceUrn, measureType), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
            }
        }
        /// <summary>
        /// Gets the current tariff of a subscription type.
        /// </summary>
        /// <param name="subscriptionType">The subscription type.</param>
        /// <returns>The curent tariff.</returns>
        public TariffItem GetCurrentTariff(SubscriptionType subscriptionType)
        {
            // SingleOrDefault throws if more than one subscription has this type; this method
            // returns null, not the empty tariff, when none matches.
            var subscriptionWanted = Subscriptions.SingleOrDefault(subscription => subscription.SubscriptionType == subscriptionType);
            TariffItem item = null;

            if (subscriptionWanted != null)
            {
                item = subscriptionWanted.CurrentTariff;
            }
            return item;
        }

        /// <summary>
        /// Gets the current tariff of a subscription type async.
        /// </summary>
        /// <param name="subscriptionType">The subscription type.</param>
        /// <param name="callback">The callback to call back when async is done.</param>
        /// <param name="synchronizeToUiThread">True to use the thread UI, otherwise false.</param>
        public void GetCurrentTariffAsync(SubscriptionType subscriptionType, Action<GenericAsyncServiceResult<TariffItem>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(() => GetCurrentTariff(subscriptionType), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
            }
        }

        /// <summary>
        /// Gets the tariff by id.
        /// </summary>
        /// <param name="tariffId">The tariff id.</param>
        /// <returns>The tariff</returns>
        public TariffItem GetTariff(int tariffId)
        {
            // Unknown ids give the shared empty tariff instead of throwing from the indexer.
            return Tariffs.Contains(tariffId) ? Tariffs[tariffId] : TariffItem.EmptyTariff;
        }

        /// <summary>
        /// Sets the cost of a tariff.
        /// </summary>
        /// <param name="tariff">The tariff.</param>
        /// <param name="date">The date.</param>
        /// <param name="cost">The cost.</param>
        public void SetTariffCost(TariffItem tariff, DateTime date, double cost)
        {
            if (tariff == null)
            {
                throw new ArgumentNullException("tariff");
            }

            // The new cost is sent to the controller first, then recorded locally in the tariff's
            // change list keyed by the date's midnight. The time of day in the date is dropped.
            HistoryServant.SetTariffCost(tariff.Id, cost);
            tariff.AddCostChange(date.Date, cost);
            // The full change list, including the new entry, is regenerated and zipped, then
            // stored as history item data under the tariff id. This lets the cost history survive
            // beyond the in-memory tariff. If the first call throws, neither the local list nor
            // the stored data is updated.
            var item = TariffParseHelper.Generate(tariff.Id, tariff.CostChanges);
            var data = ZipData(item);
            HistoryServant.SetHistoryItemData(new HistoryItemData(0,string.Empty, tariff.Id, data));
        }

        /// <summary>
        /// Sets the cost of a tariff async.
        /// </summary>
        /// <param name="tariff">The tariff.</param>
        /// <param name="date">The date.</param>
        /// <param name="cost">The cost.</param>
        /// <param name="callback">The callback to call back when async is done.</param>
        /// <param name="synchronizeToUiThread">True to use the thread UI, otherwise false.</param>
        public void SetTariffCostAsync(TariffItem tariff, DateTime date, double cost, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant != null)
            {
                ExecuteGenericAsyncServiceAction(() =>
                                                 SetTariffCost(tariff, date, cost), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
            }
        }

        /// <summary>
        /// Gets the cost history.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <param name="measureType">The measure type.</param>
        /// <param name="day">The day.</param>
        /// <returns>The cost history.</returns>
        public List<HistoryCostPeriod> GetCostHistory(string deviceUrn, MeasureType measureType, DateTime day)
        {
            var subscription = GetSubscription(deviceUrn, measureType);
            if (subscription == null)
            {
                // A measure with no resolvable subscription yields an empty list, not null, so
                // callers can iterate without checks.
                return new List<HistoryCostPeriod>();
            }
            // The changes are read in order as date/tariff pairs; each key is the moment that
            // tariff starts applying on the given day.
            var dayCostChanges = subscription.GetDayTariffChanges(day);

            if (dayCostChanges.Count > 0)
            {
                // A single change covers the whole rest of its day, so it becomes one closing
                // period with no pairing.
                if (dayCostChanges.Count == 1)
                {
                    return new List<HistoryCostPeriod>{CreatLastPeriod(dayCostChanges.First())};
                }
                else
                {
                    var lastzone = dayCostChanges.Last();
                    // Only one check on the last change: if it starts before the end of its day, a
                    // closing period running to end of day is appended after the paired periods.
                    // If it already sits at the end of the day, the pairs alone are returned.
                    if (lastzone.Key<CalendarHelper.EndOfDay(dayCostChanges.Last().Key))
                    {
                        var historyperiods =
                            dayCostChanges.SelectWithPrevious(CreatePeriod, CreatLastPeriod).ToList();
                        historyperiods.Add(CreatLastPeriod(dayCostChanges.Last()));
                        return historyperiods;
                    }
                    else
                    {
                        return dayCostChanges.SelectWithPrevious(CreatePeriod, CreatLastPeriod).ToList();
                    }
                    
                }
            }
            else
            {
                // With no change on that day the pairing has nothing to work on; the result is
                // expected to be empty.
                return dayCostChanges.SelectWithPrevious(CreatePeriod, CreatLastPeriod).ToList();
            }

        }

        private static HistoryCostPeriod CreatePeriod(KeyValuePair<DateTime, TariffItem> first, KeyValuePair<DateTime, TariffItem> second)
        {
            // A period runs from one change up to one second before the next, so consecutive
            // periods never overlap. For example, changes at 06:00 and 22:00 give 06:00:00 to
            // 21:59:59. The cost is the one in force at the period's start.
            return new HistoryCostPeriod { Begin = first.Key, End = second.Key.AddSeconds(-1), Cost = first.Value.GetCost(first.Key) };
        }

        private static HistoryCostPeriod CreatLastPeriod(KeyValuePair<DateTime, TariffItem> item)
        {
            // The final period of the day is open-ended and is closed at the calendar end of the
            // day of its start.
            return new HistoryCostPeriod { Begin = item.Key, End = CalendarHelper.EndOfDay(item.Key), Cost = item.Value.GetCost(item.Key) };
        }

        /// <summary>
        /// Gets the cost history asynchronously.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <param name="measureType">The measure type.</param>
        /// <param name="day">The day.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> [synchronize to UI thread].</param>
        public void GetCostHistoryAsync(string deviceUrn, MeasureType measureType, DateTime day, Action<GenericAsyncServiceResult<List<HistoryCostPeriod>>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(() => GetCostHistory(deviceUrn, measureType, day), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
            }
        }

        #endregion

        #region Subscription

        public IEnumerable<SubscriptionItem> GetAllSubscriptions()
        {
            return Subscriptions;
        }

        /// <summary>
        /// Gets the subscriptions of the device by URN.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <returns>The subscriptions of the device.</returns>
        public IEnumerable<SubscriptionItem> GetSubscriptions(string deviceUrn)
        {
            if (string.IsNullOrEmpty(deviceUrn))
            {
                throw new ArgumentNullException("deviceUrn");
            }

            var measures = GetMeasures(deviceUrn);

            // Measures with no current subscription are skipped, so the result can be shorter than
            // the measure list.
            return measures.Where(measure => measure.CurrentSubscription != null).Select(measure => measure.CurrentSubscription);
        }
        /// <summary>
        /// Gets the subscription of a specific measure or the subscription by default.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <param name="measureType">The measure type.</param>
        /// <returns>The specific subscription or the default one.</returns>
        public SubscriptionItem GetSubscription(string deviceUrn, MeasureType measureType)
        {
            if (string.IsNullOrEmpty(deviceUrn))
            {
                throw new ArgumentNullException("deviceUrn");
            }

            // A deleted measure is treated like a missing one and falls back to the device's
            // default subscription instead of its own.
            var measure = GetMeasure(deviceUrn, measureType);

            if (measure != null && !measure.IsMeasureDeleted)
            {
                return GetSubscription(measure.CurrentSubscriptionId);
            }
            else
            {
                //Provide the defaut tariff type for the device if not found
                return GetDefaultSubscription(deviceUrn);
            }
        }
        /// <summary>
        /// Gets the default subscription for the device.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <returns>The default subscription for the device.</returns>
        private SubscriptionItem GetDefaultSubscription(string deviceUrn)
        {
            if (string.IsNullOrEmpty(deviceUrn))
            {
                throw new ArgumentNullException("deviceUrn");
            }

            var device = m_DeviceWrapperService.GetDeviceByUrn(deviceUrn);
            if (device != null)
            {
                SubscriptionType subscriptionType = GetSubscriptionTypeCorresponding(device.DeviceType);

                // Subscriptions are null until loaded, and then no default is found.
                if (Subscriptions != null)
                        return Subscriptions.FirstOrDefault(x => x.IsDefault && ((x.SubscriptionType == subscriptionType && x.IsProduction == (device.DeviceType == DeviceType.RenewableEnergy)) ||
                                                                                                     (device.DeviceType == DeviceType.RenewableEnergy && x.SubscriptionType == SubscriptionType.Base && x.IsProduction)));
            }
            return null;
        }

        /// <summary>
        /// Maps a device type to the subscription type used for its default. Several device kinds
        /// share Base, and any unlisted type gives None, which can only match a subscription of
        /// type None.
        /// </summary>
        private SubscriptionType GetSubscriptionTypeCorresponding(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.ElectricMeter:
                    return SubscriptionType.ElectricMeter;
                case DeviceType.Waterheater:
                    return SubscriptionType.Waterheater;
                case DeviceType.RenewableEnergy:
                    return SubscriptionType.RenewableEnergy;
                case DeviceType.SwellNaoConsting:
                case DeviceType.SwellNao:
                case DeviceType.SwellValenconsulting:
                case DeviceType.Homepilot:
                case DeviceType.Pontellier:
                case DeviceType.RfidRemote:
                case DeviceType.Carolus:
                    return SubscriptionType.Base;
                default:
                    return SubscriptionType.None;

            }
        }
        /// <summary>
        /// Gets the subscription of the measure by URN asynchronously.
        /// </summary>
        /// <param name="deviceUrn">The device URN.</param>
        /// <param name="measureType">The measure type.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> [synchronize to UI thread].</param>
        public void GetSubscriptionAsync(string deviceUrn, MeasureType measureType, Action<GenericAsyncServiceResult<SubscriptionItem>> callback, bool synchronizeToUiThread = false)
        {
            if (HistoryServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(() => GetSubscription(deviceUrn, measureType), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
            }
        }

        /// <summary>
        /// Gets the subscription by identifier.
        /// </summary>
        /// <param name="subscriptionId">The subscription identifier.</param>
        /// <returns>The subscription</returns>
        public SubscriptionItem GetSubscription(int subscriptionId)
        {
            // SingleOrDefault throws if two subscriptions share an id; the result is null when the
            // id is unknown.
            return Subscriptions.SingleOrDefault(subscription => subscription.Id == subscriptionId);
        }
        #endregion

        #region Private methods
        private DateTime GetLatestValueDateTimeFromHistoryYearData(HistoryYearItemWithTariff yearValue)
        {
            // Defaults to the year's begin date when it has no months; otherwise the search
            // descends into the last month.
            DateTime latestHistoryValueDate = yearValue.BeginDate;

            if (yearValue.Values.Count > 0)
            {
                HistoryMonthItemWithTariff lastHistoryMonthItem = yearValue.Values.Last();
                
                if (lastHistoryMonthItem != null)
                {
                    latestHistoryValueDate = GetLatestValueDateTimeFromHistoryMonthData(lastHistoryMonthItem);
                }
            }

            return latestHistoryValueDate;
        }

        private DateTime GetLatestValueDateTimeFromHistoryMonthData(HistoryMonthItemWithTariff monthValue)
        {
            DateTime latestHistoryValueDate = monthValue.BeginDate;
            var dayValues = new List<HistoryDayItemWithTariff>();

            // A month with no day values of its own is checked against the separately stored daily
            // bucket for its begin date before giving up.
            if (monthValue.Values.Count < 1)
            {
                // empty month, check first daily historic bucket existence
                var daysItem =
                    GetHistoryPeriodItem<double, HistoryDayItemWithTariff>(monthValue.Measure, monthValue.BeginDate,
                                                                           HistoryPeriod.Day) as
                    HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>;

                // This assumes the fetched item is the tariff day bucket; the cast yields null for
                // any other type.
                dayValues = daysItem.Values.ToList();
            }
            else
            {
                dayValues = monthValue.Values.ToList();    
            }

            if (dayValues.Count > 0)
            {
                // Only the last day is inspected, so the days are expected in chronological order.
                HistoryDayItemWithTariff lastHistoryDayItem = dayValues.Last();
                if (lastHistoryDayItem != null)
                {
                    latestHistoryValueDate = GetLatestValueDateTimeFromHistoryDayData(lastHistoryDayItem);
                }
            }
            return latestHistoryValueDate;
        }
        #endregion
    }
}
