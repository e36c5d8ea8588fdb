/*
 * Declares the contract for history data: tariffs, subscriptions, usages, energy gatherings and
 * measures, then energy, temperature, extrema and cost histories over day, week, month, year and
 * last-X-days spans, plus writes of tariff costs and measure configurations. Many operations come
 * in pairs. One method blocks and returns the value. An Async variant returns void and passes a
 * GenericAsyncServiceResult<T>, or a GenericAsyncServiceResponse when there is no value, to a
 * callback. In those variants synchronizeToUiThread defaults to false. Most lookups key on a
 * device URN with a MeasureType, or on an integer id.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IHistoryWrapperService
    {
        void InitializeHistoryData();

        /// <summary>
        /// Callback form of InitializeHistoryData; it reports completion through a
        /// GenericAsyncServiceResponse, with no result value.
        /// </summary>
        void InitializeHistoryDataAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        IEnumerable<TariffItem> GetAllTariffs();

        /// <summary>
        /// Filters by subscription id, whereas GetTariff keys on device URN plus MeasureType and
        /// GetAllTariffs applies no filter.
        /// </summary>
        IEnumerable<TariffItem> GetTariffs(int subscriptionId);

        /// <summary>
        /// Keyed on device URN plus MeasureType; the GetTariff(int) overload looks a tariff up by
        /// its id instead.
        /// </summary>
        TariffItem GetTariff(string deviceUrn, MeasureType measureType);

        void GetTariffAsync(string deviceUrn, MeasureType measureType, Action<GenericAsyncServiceResult<TariffItem>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Selected by SubscriptionType alone, without a device URN.
        /// </summary>
        TariffItem GetCurrentTariff(SubscriptionType subscriptionType);

        void GetCurrentTariffAsync(SubscriptionType subscriptionType, Action<GenericAsyncServiceResult<TariffItem>> callback, bool synchronizeToUiThread = false);

        TariffItem GetTariff(int tariffId);

        IEnumerable<SubscriptionItem> GetAllSubscriptions();

        /// <summary>
        /// Returns a sequence for one device URN; GetSubscription narrows the lookup further by
        /// MeasureType.
        /// </summary>
        IEnumerable<SubscriptionItem> GetSubscriptions(string deviceUrn);

        SubscriptionItem GetSubscription(string deviceUrn, MeasureType measureType);

        void GetSubscriptionAsync(string deviceUrn, MeasureType measureType, Action<GenericAsyncServiceResult<SubscriptionItem>> callback, bool synchronizeToUiThread = false);

        SubscriptionItem GetSubscription(int subscriptionId);

        IEnumerable<Usage> GetAllUsages();

        IEnumerable<EnergyGathering> GetAllEnergyGatherings();

        /// <summary>
        /// Boolean readiness flags for the collections returned by GetAllEnergyGatherings and
        /// GetAllUsages.
        /// </summary>
        bool GetEnergyGatheringInitialized();
        bool GetUsagesInitialized();
        IEnumerable<Measure> GetAllMeasures();

        IEnumerable<Measure> GetMeasures(string deviceUrn);

        Measure GetMeasure(string deviceUrn, MeasureType measureType);

        /// <summary>
        /// Keyed on the measure id, the same key used by GetMeasure(int).
        /// </summary>
        void SetMeasureConfiguration(int measureId, XmlMeasureConfiguration configuration);

        /// <summary>
        /// Unlike most callback members here, the callback defaults to null, so callers may leave
        /// it out.
        /// </summary>
        void SetMeasureConfigurationAsync(int measureId, XmlMeasureConfiguration configuration, Action<GenericAsyncServiceResponse> callback = null, bool synchronizeToUiThread = false);

        Measure GetMeasure(int measureId);

        /// <summary>
        /// Uses the same URN and MeasureType key as GetMeasure, so a caller can check before
        /// looking up.
        /// </summary>
        bool HasMeasure(string deviceUrn, MeasureType measureType);

        /// <summary>
        /// Takes two end points, currentEndDateTime and referenceEndDateTime, along with now and a
        /// HistoryPeriod; idsTariff is optional and defaults to null. This overload names the
        /// measure by URN and MeasureType, and the next one takes a Measure directly.
        /// </summary>
        HistoryTendencyData GetHourlyHistoryTendencyData(string deviceUrn, MeasureType measureType, DateTime currentEndDateTime, DateTime referenceEndDateTime, DateTime now, HistoryPeriod period, List<int> idsTariff = null);

        HistoryTendencyData GetHourlyHistoryTendencyData(Measure measure, DateTime currentEndDateTime, DateTime referenceEndDateTime, DateTime now, HistoryPeriod period, List<int> idsTariff = null);

        /// <summary>
        /// In the callback forms the callback comes before the optional idsTariff and
        /// synchronizeToUiThread, so a caller who passes tariff ids puts them after the callback.
        /// </summary>
        void GetHourlyHistoryTendencyDataAsync(Measure measure, DateTime currentEndDateTime, DateTime referenceEndDateTime, DateTime now, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryTendencyData>> callback, List<int> idsTariff = null, bool synchronizeToUiThread = false);

        void GetHourlyHistoryTendencyDataAsync(string deviceUrn, MeasureType measureType, DateTime currentEndDateTime, DateTime referenceEndDateTime, DateTime now, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryTendencyData>> callback, List<int> idsTariff = null, bool synchronizeToUiThread = false);

        /// <summary>
        /// Takes a single beginDate and a period, not the two end dates used by the hourly methods.
        /// </summary>
        HistoryTendencyData GetHistoryTendencyData(Measure measure, DateTime beginDate, HistoryPeriod period);

        void GetHistoryTendencyDataAsync(Measure measure, DateTime beginDate, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryTendencyData>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// T must be a value type and TItem must derive from HistoryItemBase. Neither type appears
        /// among the parameters, so C# cannot infer them and callers must give both explicitly.
        /// </summary>
        HistoryPeriodItemBase<T, TItem> GetHistoryPeriodItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period)
            where T : struct
            where TItem : HistoryItemBase;

        void GetHistoryPeriodItemAsync<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryPeriodItemBase<T, TItem>>> callback, bool synchronizeToUiThread = false)
            where T : struct
            where TItem : HistoryItemBase;

        /// <summary>
        /// The energy getters choose the span through their arguments. Day and week take a
        /// beginDate, month takes month and year numbers, year takes a year, and last-X-days takes
        /// beginDate, a day count and a HistoryPeriod.
        /// </summary>
        HistoryDayItemWithTariff GetEnergyHistoryDayItem(string deviceUrn, DateTime beginDate, MeasureType measureType);

        void GetEnergyHistoryDayItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType, Action<GenericAsyncServiceResult<HistoryDayItemWithTariff>> callback, bool synchronizeToUiThread = false);

        HistoryWeekItemWithTariff GetEnergyHistoryWeekItem(string deviceUrn, DateTime beginDate, MeasureType measureType);

        /// <summary>
        /// Returns the same HistoryWeekItemWithTariff type as GetEnergyHistoryWeekItem, but no
        /// callback variant is declared for it.
        /// </summary>
        HistoryWeekItemWithTariff GetEnergyHistoryLast7DaysItem(string deviceUrn, DateTime beginDate, MeasureType measureType);

        void GetEnergyHistoryWeekItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType, Action<GenericAsyncServiceResult<HistoryWeekItemWithTariff>> callback, bool synchronizeToUiThread = false);

        HistoryMonthItemWithTariff GetEnergyHistoryMonthItem(string deviceUrn, int month, int year, MeasureType measureType);

        void GetEnergyHistoryMonthItemAsync(string deviceUrn, int month, int year, MeasureType measureType, Action<GenericAsyncServiceResult<HistoryMonthItemWithTariff>> callback, bool synchronizeToUiThread = false);

        HistoryYearItemWithTariff GetEnergyHistoryYearItem(string deviceUrn, int year, MeasureType measureType);

        void GetEnergyHistoryYearItemAsync(string deviceUrn, int year, MeasureType measureType, Action<GenericAsyncServiceResult<HistoryYearItemWithTariff>> callback, bool synchronizeToUiThread = false);

        HistoryLastXDaysItemWithTariff GetEnergyHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, MeasureType measureType, int numberOfDays, HistoryPeriod period);

        /// <summary>
        /// Callback variant of the method above. It keeps the same name with no Async suffix, so
        /// the overload is picked by the extra callback parameter.
        /// </summary>
        void GetEnergyHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, MeasureType measureType, int numberOfDays, HistoryPeriod period, Action<GenericAsyncServiceResult<HistoryLastXDaysItemWithTariff>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// The temperature getters take no MeasureType, only the device URN and the span arguments.
        /// </summary>
        TemperatureHistoryDayItem GetTemperatureHistoryDayItem(string deviceUrn, DateTime beginDate);

        void GetTemperatureHistoryDayItemAsync(string deviceUrn, DateTime beginDate, Action<GenericAsyncServiceResult<TemperatureHistoryDayItem>> callback, bool synchronizeToUiThread = false);

        TemperatureHistoryWeekItem GetTemperatureHistoryWeekItem(string deviceUrn, DateTime beginDate);

        void GetTemperatureHistoryWeekItemAsync(string deviceUrn, DateTime beginDate, Action<GenericAsyncServiceResult<TemperatureHistoryWeekItem>> callback, bool synchronizeToUiThread = false);

        TemperatureHistoryMonthItem GetTemperatureHistoryMonthItem(string deviceUrn, int month, int year);

        void GetTemperatureHistoryMonthItemAsync(string deviceUrn, int month, int year, Action<GenericAsyncServiceResult<TemperatureHistoryMonthItem>> callback, bool synchronizeToUiThread = false);

        TemperatureHistoryYearItem GetTemperatureHistoryYearItem(string deviceUrn, int year);

        void GetTemperatureHistoryYearItemAsync(string deviceUrn, int year, Action<GenericAsyncServiceResult<TemperatureHistoryYearItem>> callback, bool synchronizeToUiThread = false);

        TemperatureHistoryLastXDaysItem GetTemperatureHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, int numberOfDays, HistoryPeriod period);

        /// <summary>
        /// Callback variant sharing its name with the method above; the callback parameter tells
        /// the overloads apart.
        /// </summary>
        void GetTemperatureHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, int numberOfDays, HistoryPeriod period, Action<GenericAsyncServiceResult<TemperatureHistoryLastXDaysItem>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Sets a cost for a tariff at a date; the async form reports only the outcome, through
        /// GenericAsyncServiceResponse.
        /// </summary>
        void SetTariffCost(TariffItem tariff, DateTime date, double cost);

        void SetTariffCostAsync(TariffItem tariff, DateTime date, double cost, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Returns the HistoryCostPeriod list for one device, measure type and day.
        /// </summary>
        List<HistoryCostPeriod> GetCostHistory(string deviceUrn, MeasureType measureType, DateTime day);

        void GetCostHistoryAsync(string deviceUrn, MeasureType measureType, DateTime day, Action<GenericAsyncServiceResult<List<HistoryCostPeriod>>> callback, bool synchronizeToUiThread = false);

        //extrema getter
        ExtremaHistoryDayItem GetExtremaHistoryDayItem(string deviceUrn, DateTime beginDate, MeasureType measureType);

        /// <summary>
        /// The extrema getters follow the energy getters' pattern: each has a blocking and a
        /// callback form, and the span is chosen by beginDate, month and year, or year.
        /// </summary>
        void GetExtremaHistoryDayItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryDayItem>> callback, bool synchronizeToUiThread = false);

        ExtremaHistoryWeekItem GetExtremaHistoryWeekItem(string deviceUrn, DateTime beginDate, MeasureType measureType);

        void GetExtremaHistoryWeekItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryWeekItem>> callback, bool synchronizeToUiThread = false);

        ExtremaHistoryMonthItem GetExtremaHistoryMonthItem(string deviceUrn, int month, int year, MeasureType measureType);

        void GetExtremaHistoryMonthItemAsync(string deviceUrn, int month, int year, MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryMonthItem>> callback, bool synchronizeToUiThread = false);

        ExtremaHistoryYearItem GetExtremaHistoryYearItem(string deviceUrn, int year, MeasureType measureType);

        void GetExtremaHistoryYearItemAsync(string deviceUrn, int year, MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryYearItem>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Argument order differs from GetEnergyHistoryLastXDaysItem: here numberOfDays comes
        /// before measureType, so positional calls cannot simply be copied between the two.
        /// </summary>
        ExtremaHistoryLastXDaysItem GetExtremaHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, int numberOfDays, MeasureType measureType, HistoryPeriod period);

        /// <summary>
        /// Callback variant with the same name as the method above and no Async suffix.
        /// </summary>
        void GetExtremaHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, int numberOfDays, MeasureType measureType, HistoryPeriod period, Action<GenericAsyncServiceResult<ExtremaHistoryLastXDaysItem>> callback, bool synchronizeToUiThread = false);

    }
}
