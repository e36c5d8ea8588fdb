/*
 * Serves temperature and extrema history for one device over a day, week, month, year or a window
 * of recent days. Each synchronous getter resolves the device's Measure for a measure type, then
 * calls GetHistoryPeriodItem, which reads the history cache, fills gaps from sub items or the
 * server, and saves new data back to the cache. The Async variants run the same getters through
 * ExecuteGenericAsyncServiceRequestAction and report to a callback. UpdateSubscriptionFromData
 * merges newly parsed tariff changes into a subscription, invalidates cached history of the
 * measures linked to it, and publishes that invalidation. The shared measure list is read under
 * Locker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Communication.History.Helpers;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.History;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Communication.History
{
	public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
	{
		#region Properties

		/// <summary>
		/// Both arguments are required. After the merge, the subscription's current tariff is
		/// always recomputed, even when no tariff change was added.
		/// </summary>
		private void UpdateSubscriptionFromData(SubscriptionItem subscription, string data)
		{
			if (subscription == null) {
				throw new ArgumentNullException("subscription");
			}
			if (data == null) {
				throw new ArgumentNullException("data");
			}

			// Only measures whose current subscription is this exact instance (reference equality
			// unless SubscriptionItem overloads ==) are invalidated below.
			var linkedMeasures = Measures.Where(measure => measure.CurrentSubscription != null && measure.CurrentSubscription == subscription).ToList();
			var newTariffChanges = SubscriptionParseHelper.Parse(data);
			SortedDictionary<DateTime, Int32> addedTariffChanges = null;
			if (subscription.RawTariffChanges != null && newTariffChanges != null) {
				// Except compares whole key/value pairs, so a date whose tariff value changed also
				// counts as added. Example: stored {Jan 1: 1, Feb 1: 2} and parsed {Jan 1: 1, Feb
				// 1: 3, Mar 1: 1} give {Feb 1: 3, Mar 1: 1}. The SortedDictionary orders them by
				// date, so First() is the earliest.
				addedTariffChanges = new SortedDictionary<DateTime, Int32>(newTariffChanges.Except(subscription.RawTariffChanges).ToDictionary(pair => pair.Key, pair => pair.Value));
				if (addedTariffChanges.Count > 0) {
					// Invalidation starts at the earliest added date (Feb 1 in the example), so
					// cached history from that date onward is dropped for the linked measures.
					// Subscribers then get the same measures and date through the event.
					m_HistoryCacheService.InvalidateMeasures(linkedMeasures, addedTariffChanges.First().Key);
					m_EventAggregator.GetEvent<MeasuresInvalidatedEvent>().Publish(new MeasuresInvalidatedPayload {
						Measures = linkedMeasures,
						Date = addedTariffChanges.First().Key
					});
				}
			}

			// When the subscription has no raw tariff changes yet, or parsing returned null,
			// nothing is merged here and addedTariffChanges stays null.
			if (addedTariffChanges != null) {
				subscription.AddTariffChanges(addedTariffChanges);
			}
			subscription.UpdateCurrentTariff();

			// The subscription is persisted only in the Default cache mode, not in any other mode.
			if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Default) {
				HistorySubscriptionItem historySubscription = new HistorySubscriptionItem(subscription);
				m_HistoryCacheService.SaveHistorySubscriptionItem(historySubscription);
			}
		}

		#endregion

		#region Public methods

		#region All requests

		/// <summary>
		/// Obtain the entire list of the all usages
		/// </summary>
		public IEnumerable<Usage> GetAllUsages()
		{
			return Usages;
		}

		/// <summary>
		/// Get all the energy gatherings
		/// </summary>
		public IEnumerable<EnergyGathering> GetAllEnergyGatherings()
		{
			return EnergyGathering;
		}

		#endregion

		#region Temperature


		#region History day

		/// <summary>
		/// Returns null when the device has no temperature measure. The as cast also yields null if
		/// the returned item is not a TemperatureHistoryDayItem.
		/// </summary>
		public TemperatureHistoryDayItem GetTemperatureHistoryDayItem(string deviceUrn, DateTime beginDate)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");
			Measure measure = this.GetMeasure(deviceUrn, MeasureType.Temperature);
			if (measure != null)
			{
				return GetHistoryPeriodItem<Double, TemperatureValueData>(measure, beginDate, HistoryPeriod.Day) as TemperatureHistoryDayItem;
			}
			return null;
		}

		/// <summary>
		/// When no session or history servant exists, nothing is queued and the callback is never
		/// invoked. Callers must not wait on it in that case.
		/// </summary>
		public void GetTemperatureHistoryDayItemAsync(string deviceUrn, DateTime beginDate, Action<GenericAsyncServiceResult<TemperatureHistoryDayItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetTemperatureHistoryDayItem(deviceUrn, beginDate), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History week

		public TemperatureHistoryWeekItem GetTemperatureHistoryWeekItem(string deviceUrn, DateTime beginDate)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");
			Measure measure = this.GetMeasure(deviceUrn, MeasureType.Temperature);
			// Unlike the day getter, a missing measure is not checked here; it is passed straight
			// to GetHistoryPeriodItem, which checks it itself. A week is built from day items.
			return GetHistoryPeriodItem<Double, TemperatureHistoryDayItem>(measure, beginDate, HistoryPeriod.Week) as TemperatureHistoryWeekItem;
		}

		public void GetTemperatureHistoryWeekItemAsync(string deviceUrn, DateTime beginDate, Action<GenericAsyncServiceResult<TemperatureHistoryWeekItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetTemperatureHistoryWeekItem(deviceUrn, beginDate), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History month

		public TemperatureHistoryMonthItem GetTemperatureHistoryMonthItem(string deviceUrn, Int32 month, Int32 year)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");
			Measure measure = this.GetMeasure(deviceUrn, MeasureType.Temperature);
			// The month always starts on its first day. A month outside 1 to 12, or an invalid
			// year, makes the DateTime constructor throw ArgumentOutOfRangeException.
			return GetHistoryPeriodItem<Double, TemperatureHistoryDayItem>(measure, new DateTime(year, month, 1), HistoryPeriod.Month) as TemperatureHistoryMonthItem;
		}

		public void GetTemperatureHistoryMonthItemAsync(string deviceUrn, Int32 month, Int32 year, Action<GenericAsyncServiceResult<TemperatureHistoryMonthItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetTemperatureHistoryMonthItem(deviceUrn, month, year), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History year

		public TemperatureHistoryYearItem GetTemperatureHistoryYearItem(string deviceUrn, Int32 year)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");
			Measure measure = this.GetMeasure(deviceUrn, MeasureType.Temperature);
			// A year starts on January 1 and is built from month items.
			return GetHistoryPeriodItem<Double, TemperatureHistoryMonthItem>(measure, new DateTime(year, 1, 1), HistoryPeriod.Year) as TemperatureHistoryYearItem;
		}

		public void GetTemperatureHistoryYearItemAsync(string deviceUrn, Int32 year, Action<GenericAsyncServiceResult<TemperatureHistoryYearItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetTemperatureHistoryYearItem(deviceUrn, year), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History last XDays

		public TemperatureHistoryLastXDaysItem GetTemperatureHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, Int32 numberOfDays, HistoryPeriod period)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");
			Measure measure = this.GetMeasure(deviceUrn, MeasureType.Temperature);
			// The window ends on beginDate and runs backwards. Example: beginDate March 10 with
			// numberOfDays 7 gives AddDays(-6), a start of March 4, so March 4 to 10 is covered.
			// With numberOfDays 1 the start is beginDate itself. The caller chooses which period
			// is passed on.
			return GetHistoryPeriodItem<Double, TemperatureHistoryDayItem>(measure, beginDate.AddDays(-(numberOfDays - 1)), period) as TemperatureHistoryLastXDaysItem;
		}

		public void GetTemperatureHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, Int32 numberOfDays, HistoryPeriod period, Action<GenericAsyncServiceResult<TemperatureHistoryLastXDaysItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetTemperatureHistoryLastXDaysItem(deviceUrn, beginDate, numberOfDays, period), callback, synchronizeToUiThread);
			}
		}

		#endregion

		#endregion



		#region Extrema

		/// <summary>
		/// Only these four measure types may be read as extrema history; the extrema getters for
		/// day, week, month and year reject any other type.
		/// </summary>
		private Boolean ValidateExtremaMeasureType(MeasureType type)
		{
			return (type == MeasureType.PowerExtrema || type == MeasureType.InternalTemperatureExtrema || type == MeasureType.ExternalTemperatureExtrema || type == MeasureType.ExternalHumidityExtrema);
		}


		#region History day

		public ExtremaHistoryDayItem GetExtremaHistoryDayItem(string deviceUrn, DateTime beginDate, MeasureType measureType)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

			// The type check runs before the measure lookup, so a wrong type fails with
			// InvalidOperationException even if the device has no such measure.
			if (!ValidateExtremaMeasureType(measureType))
			{
				throw new InvalidOperationException("Invalid extrema measure type");
			}

			Measure measure = this.GetMeasure(deviceUrn, measureType);
			// Day extrema are built from ExtremaValueData, while the week, month and year extrema
			// use the next smaller history item as sub item.
			return GetHistoryPeriodItem<Double, ExtremaValueData>(measure, beginDate, HistoryPeriod.Day) as ExtremaHistoryDayItem;
		}

		public void GetExtremaHistoryDayItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryDayItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetExtremaHistoryDayItem(deviceUrn, beginDate, measureType), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History week

		public ExtremaHistoryWeekItem GetExtremaHistoryWeekItem(string deviceUrn, DateTime beginDate, MeasureType measureType)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

			if (!ValidateExtremaMeasureType(measureType))
			{
				throw new InvalidOperationException("Invalid extrema measure type");
			}

			Measure measure = this.GetMeasure(deviceUrn, measureType);
			return GetHistoryPeriodItem<Double, ExtremaHistoryDayItem>(measure, beginDate, HistoryPeriod.Week) as ExtremaHistoryWeekItem;
		}

		public void GetExtremaHistoryWeekItemAsync(string deviceUrn, DateTime beginDate, MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryWeekItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetExtremaHistoryWeekItem(deviceUrn, beginDate, measureType), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History month

		public ExtremaHistoryMonthItem GetExtremaHistoryMonthItem(string deviceUrn, Int32 month, Int32 year, Braroren.Domovea.Business.History.Enums.MeasureType measureType)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

			if (!ValidateExtremaMeasureType(measureType))
			{
				throw new InvalidOperationException("Invalid extrema measure type");
			}

			Measure measure = this.GetMeasure(deviceUrn, measureType);
			return GetHistoryPeriodItem<Double, ExtremaHistoryDayItem>(measure, new DateTime(year, month, 1), HistoryPeriod.Month) as ExtremaHistoryMonthItem;
		}

		public void GetExtremaHistoryMonthItemAsync(string deviceUrn, Int32 month, Int32 year, Braroren.Domovea.Business.History.Enums.MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryMonthItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetExtremaHistoryMonthItem(deviceUrn, month, year, measureType), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History year

		public ExtremaHistoryYearItem GetExtremaHistoryYearItem(string deviceUrn, Int32 year, Braroren.Domovea.Business.History.Enums.MeasureType measureType)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

			if (!ValidateExtremaMeasureType(measureType))
			{
				throw new InvalidOperationException("Invalid extrema measure type");
			}

			Measure measure = this.GetMeasure(deviceUrn, measureType);
			return GetHistoryPeriodItem<Double, ExtremaHistoryMonthItem>(measure, new DateTime(year, 1, 1), HistoryPeriod.Year) as ExtremaHistoryYearItem;
		}

		public void GetExtremaHistoryYearItemAsync(string deviceUrn, Int32 year, Braroren.Domovea.Business.History.Enums.MeasureType measureType, Action<GenericAsyncServiceResult<ExtremaHistoryYearItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetExtremaHistoryYearItem(deviceUrn, year, measureType), callback, synchronizeToUiThread);
			}
		}

		#endregion


		#region History last XDays

		public ExtremaHistoryLastXDaysItem GetExtremaHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, Int32 numberOfDays, Braroren.Domovea.Business.History.Enums.MeasureType measureType, HistoryPeriod period)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(deviceUrn, "deviceUrn");

			Measure measure = this.GetMeasure(deviceUrn, measureType);
			// Same backward window as the temperature variant. Example: beginDate June 30 with
			// numberOfDays 3 starts on June 28.
			return GetHistoryPeriodItem<Double, ExtremaHistoryDayItem>(measure, beginDate.AddDays(-(numberOfDays - 1)), period) as ExtremaHistoryLastXDaysItem;
		}

		public void GetExtremaHistoryLastXDaysItem(string deviceUrn, DateTime beginDate, Int32 numberOfDays, Braroren.Domovea.Business.History.Enums.MeasureType measureType, HistoryPeriod period, Action<GenericAsyncServiceResult<ExtremaHistoryLastXDaysItem>> callback, bool synchronizeToUiThread = false)
		{
			if (HistoryServant != null)
			{
				this.ExecuteGenericAsyncServiceRequestAction(() => this.GetExtremaHistoryLastXDaysItem(deviceUrn, beginDate, numberOfDays, measureType, period), callback, synchronizeToUiThread);
			}
		}

		#endregion

		#endregion


		/// <summary>
		/// Initialize the service
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Braroren.Domovea.CommunicationLayer.HistoryWrapperService.ctor(Microsoft.Practices.Prism.Events.IEventAggregator,Braroren.Domovea.CommunicationLayer.Interfac" +
		                                                                                                                                         "es.ISessionWrapperService,Braroren.Domovea.CommunicationLayer.Interfaces.Provider." +
		                                                                                                                                         "History.IHistoryProvider)")]
		public HistoryWrapperService(IEventAggregator eventAggregator, ISessionWrapperService sessionWrapperService, IHistoryCacheService historyCacheService, IDeviceWrapperService deviceService)
		{
			// Each dependency is checked before any field is assigned, so a failed check leaves no
			// partly set up service.
			AssertArgumentNotNull(eventAggregator,"eventAggregator","HistoryWrapperService.ctor");
			AssertArgumentNotNull(sessionWrapperService,"sessionWrapperService","HistoryWrapperService.ctor");
			AssertArgumentNotNull(historyCacheService,"historyCacheService","HistoryWrapperService.ctor");
			AssertArgumentNotNull(historyCacheService,"deviceService","HistoryWrapperService.ctor");

			m_EventAggregator = eventAggregator;
			m_SessionWrapperService = sessionWrapperService ;
			m_HistoryCacheService = historyCacheService;
			m_DeviceWrapperService = deviceService;
		}

		#endregion

		#region Private properties

		/// <summary>
		/// The lock covers only reading the field reference. Enumeration happens in the caller,
		/// outside the lock.
		/// </summary>
		private IEnumerable<Measure> Measures
		{
			get
			{
				lock (Locker)
				{
					return m_Measures;
				}
			}
		}

		private IEnumerable<Business.History.Model.History.MeasureHistory> MeasureHistories
		{
			get
			{
				lock (Locker)
				{
					return m_MeasureHistories;
				}
			}
		}

		/// <summary>
		/// Null whenever the session wrapper has no current session. The Async methods test this
		/// before queuing any work.
		/// </summary>
		public HistoryServantProxy HistoryServant => m_SessionWrapperService.Session?.HistoryServant;

		#endregion

		public IEnumerable<Measure> GetAllMeasures()
		{
			return Measures;
		}

		public IEnumerable<Measure> GetMeasures(string deviceUrn)
		{
			if (String.IsNullOrEmpty(deviceUrn)) {
				throw new ArgumentNullException("deviceUrn");
			}
			return Measures.Where(measure => measure.DeviceUrn == deviceUrn);
		}

		/// <summary>
		/// SingleOrDefault returns null when nothing matches and throws InvalidOperationException
		/// when a device has more than one measure of this type. The enabled flag is not checked
		/// here.
		/// </summary>
		public Measure GetMeasure(string deviceUrn, MeasureType measureType)
		{
			if (String.IsNullOrEmpty(deviceUrn)) {
				throw new ArgumentNullException("deviceUrn");
			}
			if (Measures != null)
			{
				return Measures.SingleOrDefault(measure => measure.DeviceUrn == deviceUrn && measure.Type == measureType);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Also throws when two measures share the same id. Returns null when there is no measure
		/// list.
		/// </summary>
		public Measure GetMeasure(int measureId)
		{
			if (Measures != null)
			{
				return Measures.SingleOrDefault(measure => measure.Id == measureId);
			}
			else
			{
				return null;
			}
		}

		public Boolean HasMeasure(string deviceUrn, MeasureType measureType)
		{
			if (String.IsNullOrEmpty(deviceUrn)) {
				throw new ArgumentNullException("deviceUrn");
			}
			if (Measures != null)
			{
				// Unlike GetMeasure, a measure counts only when it is enabled, so HasMeasure can
				// be false while GetMeasure still returns a measure.
				return Measures.Any(measure => measure.DeviceUrn == deviceUrn && measure.Type == measureType && measure.IsEnabled);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Only Double is accepted for T; any other struct hits ThrowNotSupportedException. The
		/// measure is required.
		/// </summary>
		public HistoryPeriodItemBase<T, TItem> GetHistoryPeriodItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period) where TItem : HistoryItemBase where T : struct
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
			if (typeof(T) != typeof(Double))
			{
				ThrowHelper.ThrowNotSupportedException("T is not a supported type.");
			}

			Boolean isDataFromCache = false;
			HistoryPeriodItemBase<T, TItem> historyPeriodItem = null;
			// When caching is disabled, historyPeriodItem stays null and the else branch below
			// fetches the whole period from the server.
			if (m_HistoryCacheService.CurrentMode != HistoryCacheMode.Disabled)
			{
				// From cache
				historyPeriodItem = m_HistoryCacheService.GetHistoryPeriodItem<T, TItem>(measure, beginDate, period);
				// Data counts as coming from the cache only when the cached item is not empty. An
				// empty item returned by the cache is still filled below.
				isDataFromCache = !historyPeriodItem.IsEmpty;
			}

			if (historyPeriodItem != null)
			{
				// Check if subitems may be necessary
				if (historyPeriodItem.IsEmpty)
				{
					// Periods without sub items are fetched whole from the server. Periods with
					// sub items are assembled from them, but only while the cache is enabled.
					if (!HasPeriodSubItems(period))
					{
						// From server
						historyPeriodItem = this.GetHistoryPeriodItemFromServer<T, TItem>(measure, beginDate, period);
					}
					else if (m_HistoryCacheService.CurrentMode != HistoryCacheMode.Disabled)
					{
						// From sub items if cache is used
						this.CompleteHistoryPeriodItem(historyPeriodItem);
					}
				}

				// Updates to be done on data retrieved from cache or sub items
				if (!historyPeriodItem.IsDataComplete)
				{
					// From server
					this.CompleteHistoryPeriodItemFromServer(historyPeriodItem, isDataFromCache);
				}
			}
			else
			{
				// From server
				historyPeriodItem = this.GetHistoryPeriodItemFromServer<T, TItem>(measure, beginDate, period);
			}

			// Items taken complete from the cache are not written again. Anything fetched,
			// assembled or still incomplete is saved, but only in Default mode.
			if (!isDataFromCache || !historyPeriodItem.IsDataComplete)
			{
				if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Default)
				{
					// The item is saved first, then its sub items, so the smaller periods it was
					// built from are cached as well.
					m_HistoryCacheService.SaveHistoryPeriodItem(historyPeriodItem, true);
					this.SaveHistorySubItems(historyPeriodItem);
				}
			}

			return historyPeriodItem;
		}
	}
}
