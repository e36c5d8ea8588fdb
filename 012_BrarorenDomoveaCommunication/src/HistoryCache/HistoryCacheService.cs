/*
 * Reads, writes, marks and deletes measure history, tariff and subscription items as entries of a
 * caching service. Each entry key is a family (a folder-like path) plus an object name. Measure
 * periods go under "Measures\<device id>\<type>\" as "<Period>_<date>.xml", while tariffs and
 * subscriptions sit directly under "Measures\" as "Tariff_<id>.xml" and "Subscription_<id>.xml".
 * The mode is fixed once in the constructor from the caching service's permission: the Get methods
 * refuse Disabled and the Save methods require Enabled, while deletes and invalidation check no
 * mode. Reads that meet empty or unreadable content remove that entry, so the next read sees it as
 * missing.
 */
namespace Braroren.Domovea.Communication.HistoryCache
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.IO;
    using System.Globalization;

    using Braroren.Domovea.Business.History.Enums;
    using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Business.History.Utils;
    using Braroren.Domovea.Business.Caching.Enums;
    using Braroren.Domovea.Business.Caching.Models;
    using Braroren.Domovea.Infrastructure.Common;
    using Braroren.Domovea.Infrastructure.Common.Services;
    using Braroren.Domovea.Helpers.Threading;

    public partial class HistoryCacheService : BrarorenServiceBase, IHistoryCacheService
    {
        #region Fields
            /// <summary>
            /// Only its length matters here: GetMeasureFamilyName cuts that many leading characters
            /// (nine) off a device urn; the text itself is never compared.
            /// </summary>
            private const string UrnPrefix = "urn:uuid:";
            /// <summary>
            /// All storage goes through this service, and every key passed to it is a StoreId built
            /// by the Generate* helpers below.
            /// </summary>
            private readonly ICachingService m_CachingService;
        #endregion

        #region Construtors
            public HistoryCacheService(ICachingService cachingService)
            {
                this.AssertArgumentNotNull(cachingService, "cachingService", "HistoryCacheService.ctor");

                this.m_CachingService = cachingService;
                // The permission is read only here, so a later permission change in the caching
                // service is not seen by this instance.
                this.CheckMode();
            }
        #endregion

        #region Properties
            /// <summary>
            /// Set only by CheckMode; Disabled blocks the Get methods, and any mode other than
            /// Enabled blocks the Save methods.
            /// </summary>
            public HistoryCacheMode CurrentMode { get; private set; }
        #endregion

        #region IHistoryCacheService Members

            public bool? CheckMeasureHistoryDataSaved(MeasureHistory measureHistory)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measureHistory, "measureHistory");

                // Returns null rather than false when the history is flagged as held in server RAM
                // or has no end (EndDate is DateTime.MaxValue), so a caller can tell this case
                // apart from missing files.
                if (measureHistory.StoredInServerRam || (measureHistory.EndDate == DateTime.MaxValue))
                {
                    return null;
                }

                // One Day key per start date, whatever the history's own period, matching the
                // per-day keys that Sliding and Custom reads look up.
                var items = from date in measureHistory.GetStartDateOfItems()
                            let measureStoreId = GenerateMeasureStoreId(measureHistory.Measure, date, HistoryPeriod.Day)
                            select measureStoreId;

                // True only if every daily key is stored; an empty date sequence yields true,
                // since All is true on no elements.
                return items.All(this.m_CachingService.IsStored);
            }

            /// <summary>
            /// Builds an empty item with HistoryPeriodItemFactory and fills it from the cache; a
            /// missing entry leaves it empty instead of failing.
            /// </summary>
            public HistoryPeriodItemBase<T, TItem> GetHistoryPeriodItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period)
                where T : struct
                where TItem : HistoryItemBase
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

                if (this.CurrentMode == HistoryCacheMode.Disabled)
                {
                    ThrowHelper.ThrowInvalidOperationException("The history cache is disabled.");
                }

                var resultItem = HistoryPeriodItemFactory.CreateEmptyItem<T, TItem>(measure, beginDate, period);

                var error = false;
                // Sliding and Custom ranges have no file of their own: each day in the range is
                // read into the same resultItem in turn. On the first unreadable day the loop
                // stops and the item is returned with the days read so far.
                if (period == HistoryPeriod.Sliding || period == HistoryPeriod.Custom)
                {
                    var storeIds = this.GenerateDailyMeasureStoreId(resultItem);
                    foreach (var itemStoreId in storeIds)
                    {
                        // The return value is not needed here, because for these periods Fill
                        // never replaces the item; it only deserializes into it.
                        this.FillHistoryPeriodItemBase(measure, beginDate, period, itemStoreId, resultItem, out error);

                        if (error)
                        {
                            return resultItem;
                        }
                    }
                }
                else
                {
                    // A fixed period maps to one key, e.g. Month gives "Month_yyyy-MM.xml" in the
                    // measure's family.
                    var itemStoreId = GenerateMeasureStoreId(resultItem);
                    // On a read failure Fill returns a fresh empty item, so this assignment
                    // discards any half-deserialized state.
                    resultItem = this.FillHistoryPeriodItemBase(measure, beginDate, period, itemStoreId, resultItem, out error);

                    if (error)
                    {
                        return resultItem;
                    }
                }

                return resultItem;
            }

            /// <summary>
            /// Deserializes one stored entry into resultItem and reports through error whether that
            /// entry was unreadable. A missing key leaves the item as it is with error false, and
            /// an empty entry is removed, also without error.
            /// </summary>
            private HistoryPeriodItemBase<T, TItem> FillHistoryPeriodItemBase<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period, StoreId itemStoreId, HistoryPeriodItemBase<T, TItem> resultItem, out bool error)
                where T : struct
                where TItem : HistoryItemBase
            {
                error = false;

                if (!this.m_CachingService.IsStored(itemStoreId))
                {
                    return resultItem;
                }

                var fileContent = this.m_CachingService.GetAsString(itemStoreId);
                if (!string.IsNullOrEmpty(fileContent))
                {
                    try
                    {
                        // Deserialize runs on the caller's item, so for Sliding and Custom the
                        // successive days land in one object.
                        resultItem.Deserialize(fileContent);
                    }
                    catch (Exception ex)
                    {
                        this.Logger.Warn("Invalid or malformed file (" + ex.Message + ")",
                                      LoggerType.HistoryCache);
                        // The bad entry is removed so that later reads treat it as missing instead
                        // of failing again.
                        this.m_CachingService.UnStoreObject(itemStoreId);
                        // Only fixed periods get a new empty item; multi-day items keep what the
                        // earlier days filled.
                        if (period != HistoryPeriod.Custom && period != HistoryPeriod.Sliding)
                            resultItem = HistoryPeriodItemFactory.CreateEmptyItem<T, TItem>(measure, beginDate, period);

                        error = true;
                    }
                }
                else
                {
                    this.m_CachingService.UnStoreObject(itemStoreId);
                }
                return resultItem;
            }

            /// <summary>
            /// Writes the item under its period key; with the default forceReplace of true it
            /// always overwrites.
            /// </summary>
            public void SaveHistoryPeriodItem<T, TItem>(HistoryPeriodItemBase<T, TItem> item, bool forceReplace = true)
                where T : struct
                where TItem : HistoryItemBase
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

                if (this.CurrentMode != HistoryCacheMode.Enabled)
                {
                    ThrowHelper.ThrowInvalidOperationException("The history cache cannot write file.");
                }

                var itemStoreId = GenerateMeasureStoreId(item);

                // The write is skipped only when all three hold: an entry exists, the caller
                // allows keeping it, and the item reports complete data. An incomplete item is
                // written even with forceReplace false, so partial data is refreshed.
                if (this.m_CachingService.IsStored(itemStoreId) && !forceReplace && item.IsDataComplete)
                {
                    return;
                }

                // An empty serialization is not stored, which leaves any existing entry in place.
                var content = item.Serialize();
                if (!string.IsNullOrEmpty(content))
                {
                    this.m_CachingService.Store(itemStoreId, content);
                }
            }

            /// <summary>
            /// The callback is asked once for this item and its answer becomes forceReplace; the
            /// mode check then happens in the called overload.
            /// </summary>
            public void SaveHistoryPeriodItem<T, TItem>(HistoryPeriodItemBase<T, TItem> item, Func<HistoryPeriodItemBase<T, TItem>, bool> forceReplaceCallback)
                where T : struct
                where TItem : HistoryItemBase
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");
                ThrowHelper.TryIfNullThrowArgumentNullException(forceReplaceCallback, "forceReplaceCallback");

                this.SaveHistoryPeriodItem(item, forceReplaceCallback(item));
            }

            public void SaveHistoryPeriodItems<T, TItem>(IEnumerable<HistoryPeriodItemBase<T, TItem>> items, bool forceReplace = true)
                where T : struct
                where TItem : HistoryItemBase
            {
                // Materializes the sequence so it is enumerated only once; an array is used as it
                // is.
                var items2 = items as HistoryPeriodItemBase<T, TItem>[] ?? items.ToArray();
                ThrowHelper.TryIfNullThrowArgumentNullException(items2, "items");

                // Checking the mode before the loop means a read-only cache throws before any item
                // is written.
                if (this.CurrentMode != HistoryCacheMode.Enabled)
                {
                    ThrowHelper.ThrowInvalidOperationException("The history cache cannot write file.");
                }

                foreach (var item in items2)
                {
                    this.SaveHistoryPeriodItem(item, forceReplace);
                }
            }

            /// <summary>
            /// This overload has no mode check of its own: each item's call checks it, so outside
            /// Enabled mode the first item throws after its callback has run.
            /// </summary>
            public void SaveHistoryPeriodItems<T, TItem>(IEnumerable<HistoryPeriodItemBase<T, TItem>> items, Func<HistoryPeriodItemBase<T, TItem>, bool> forceReplaceCallback)
                where T : struct
                where TItem : HistoryItemBase
            {
                var items2 = items as HistoryPeriodItemBase<T, TItem>[] ?? items.ToArray();
                ThrowHelper.TryIfNullThrowArgumentNullException(items2, "items");
                ThrowHelper.TryIfNullThrowArgumentNullException(forceReplaceCallback, "forceReplaceCallback");

                foreach (var item in items2)
                {
                    this.SaveHistoryPeriodItem(item, forceReplaceCallback);
                }
            }

            /// <summary>
            /// Returns null when no entry exists or when the entry cannot be deserialized, which
            /// also removes it. An empty entry is removed too, but then the fresh, unfilled
            /// HistoryTariffItem is returned instead of null.
            /// </summary>
            public HistoryTariffItem GetHistoryTariffItem(TariffItem tariff)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(tariff, "tariff");

                if (this.CurrentMode == HistoryCacheMode.Disabled)
                {
                    ThrowHelper.ThrowInvalidOperationException("The history cache is disabled.");
                }

                var resultItem = new HistoryTariffItem(tariff);

                // The key is family "Measures\" plus "Tariff_<id>.xml", e.g. id 7 gives
                // "Tariff_7.xml".
                var storeId = GenerateTariffStoreId(tariff.Id);
                if (!this.m_CachingService.IsStored(storeId))
                {
                    return null;
                }

                var fileContent = this.m_CachingService.GetAsString(storeId);
                if (!string.IsNullOrEmpty(fileContent))
                {
                    try
                    {
                        resultItem.Deserialize(fileContent);
                    }
                    catch (Exception ex)
                    {
                        this.Logger.Warn("Invalid or malformed file (" + ex.Message + ")",
                                      LoggerType.HistoryCache);
                        this.m_CachingService.UnStoreObject(storeId);
                        return null;
                    }
                }
                else
                {
                    this.m_CachingService.UnStoreObject(storeId);
                }

                return resultItem;
            }

            public void SaveHistoryTariffItem(HistoryTariffItem item)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

                if (this.CurrentMode != HistoryCacheMode.Enabled)
                {
                    ThrowHelper.ThrowInvalidOperationException("The history cache cannot write file.");
                }

                var storeId = GenerateTariffStoreId(item.TariffId);

                var content = item.Serialize();
                // Stored unconditionally, even when serialization gives an empty string, unlike
                // SaveHistoryPeriodItem.
                this.m_CachingService.Store(storeId, content);
            }

            /// <summary>
            /// Follows the same read rules as GetHistoryTariffItem, keyed by
            /// "Subscription_&lt;id&gt;.xml": null when the entry is absent or unreadable, and an
            /// unfilled item when the entry was empty.
            /// </summary>
            public HistorySubscriptionItem GetHistorySubscriptionItem(SubscriptionItem subscription)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(subscription, "subscription");

                if (this.CurrentMode == HistoryCacheMode.Disabled)
                {
                    ThrowHelper.ThrowInvalidOperationException("The history cache is disabled.");
                }

                var resultItem = new HistorySubscriptionItem(subscription);

                var storeId = GenerateSubscriptionStoreId(subscription.Id);
                if (!this.m_CachingService.IsStored(storeId))
                {
                    return null;
                }

                var fileContent = this.m_CachingService.GetAsString(storeId);
                if (!string.IsNullOrEmpty(fileContent))
                {
                    try
                    {
                        resultItem.Deserialize(fileContent);
                    }
                    catch (Exception ex)
                    {
                        this.Logger.Warn("Invalid or malformed file (" + ex.Message + ")",
                                      LoggerType.HistoryCache);
                        this.m_CachingService.UnStoreObject(storeId);
                        return null;
                    }
                }
                else
                {
                    this.m_CachingService.UnStoreObject(storeId);
                }

                return resultItem;
            }

            public void SaveHistorySubscriptionItem(HistorySubscriptionItem item)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

                if (this.CurrentMode != HistoryCacheMode.Enabled)
                {
                    ThrowHelper.ThrowInvalidOperationException("The history cache cannot write file.");
                }

                var storeId = GenerateSubscriptionStoreId(item.SubscriptionId);

                var content = item.Serialize();
                // Overwrites unconditionally; subscriptions have no forceReplace option.
                this.m_CachingService.Store(storeId, content);
            }

            public void InvalidateMeasures(List<Measure> measures, DateTime beginInvalidateDate)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measures, "measures");

                // A null measure inside the list makes InvalidateMeasure throw, and the measures
                // before it stay invalidated.
                measures.ForEach((measure) => InvalidateMeasure(measure, beginInvalidateDate));
            }

            public void InvalidateMeasure(Measure measure, DateTime beginInvalidateDate)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

                // DateTime.MinValue selects every file of the measure's family. Any other date
                // keeps only the files whose name parses to a period and passes CheckFileNameDate;
                // names that do not parse are left untouched.
                var cachedFiles = beginInvalidateDate == DateTime.MinValue
                                      ? GetAllMeasureCachedItems(measure)
                                      : GetMeasureCachedItems(measure,
                                                              (file) => CheckFileNameDate(file, beginInvalidateDate));

                // ToList finishes listing the family before any entry is rewritten.
                cachedFiles.ToList().ForEach(this.InvalidateHistoryItem);
            }

            public void DeleteHistoryPeriodItems(Measure measure)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

                var familyId = new StoreId()
                {
                    FamilyName = GetMeasureFamilyName(measure)
                };

                // The false flag is the same one the tariff cleanup uses to list only its own
                // family's entries, so files are removed one by one and the family itself is not
                // passed to UnStoreFamily.
                var cachedFiles = this.m_CachingService.GetObjectsByFamily(familyId, false).ToList();

                cachedFiles.ToList().ForEach(file => m_CachingService.UnStoreObject(file));
            }

            /// <summary>
            /// No mode check and no existence check here; the key goes straight to UnStoreObject.
            /// </summary>
            public void DeleteHistoryTariffItem(int tariffId)
            {
                var tariffStoreId = GenerateTariffStoreId(tariffId);

                this.m_CachingService.UnStoreObject(tariffStoreId);
            }

            public void DeleteHistorySubscriptionItem(int subscriptionId)
            {
                var subscriptionStoreId = GenerateSubscriptionStoreId(subscriptionId);

                this.m_CachingService.UnStoreObject(subscriptionStoreId);
            }

            /// <summary>
            /// Removes the Tariff_ files whose id is not among the given tariffs; with an empty
            /// list, every Tariff_ file directly in "Measures\" is deleted.
            /// </summary>
            public void DeleteOldHistoryTariffItem(List<TariffItem> tariffs)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(tariffs, "tariffs");

                var familyId = new StoreId()
                {
                    FamilyName = "Measures\\"
                };

                // Only the tariff files of the Measures\ family itself; those of tariffs still in
                // use are kept.
                var cachedFiles = this.m_CachingService.GetObjectsByFamily(familyId, false).ToList();
                cachedFiles.RemoveAll(file => !file.ObjectName.StartsWith("Tariff_"));
                // Compares against the generated object name, so tariff 7 keeps exactly
                // "Tariff_7.xml" and not a name such as "Tariff_70.xml".
                tariffs.ForEach(tariff => cachedFiles.RemoveAll(file => file.ObjectName == GenerateTariffStoreId(tariff.Id).ObjectName));

                cachedFiles.ForEach(file => this.m_CachingService.UnStoreObject(file));
            }

            public void DeleteOldHistoryTariffItemAsync(List<TariffItem> tariffs, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
            {
                // Runs the synchronous cleanup through ExecuteGenericAsyncServiceAction at low
                // priority, with the outcome going to callback and synchronizeToUiThread passed
                // through unchanged.
                ExecuteGenericAsyncServiceAction(() => DeleteOldHistoryTariffItem(tariffs), callback, synchronizeToUiThread, AsyncTaskPriority.Low);
            }

            /// <summary>
            /// Removes the cache families of measures not in the list. The recursive listing (true)
            /// reaches files in every measure subfamily, each carrying that subfamily as its
            /// FamilyName.
            /// </summary>
            public void DeleteOldHistoryMeasureItem(List<Measure> measures)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measures, "measures");

                var familyId = new StoreId()
                {
                    FamilyName = "Measures\\"
                };

                var cachedFiles = this.m_CachingService.GetObjectsByFamily(familyId, true).ToList();
                cachedFiles.RemoveAll(file => (file.ObjectName.StartsWith("Subscription_") || file.ObjectName.StartsWith("Tariff_"))); // ignore subscriptions and tariff.

                measures.ForEach(
                    (measure) =>
                        {
                            var familyName = GetMeasureFamilyName(measure);
                            // The match is exact, so a measure's files survive only if both its
                            // device id and its type give the same family name.
                            cachedFiles.RemoveAll(file => file.FamilyName == familyName);
                        });

                // What remains are files of measures not in the list; each distinct family among
                // them is removed whole with UnStoreFamily rather than file by file.
                var allFamilyNames = cachedFiles.Select(file => file.FamilyName).Distinct().ToList();
                allFamilyNames.ForEach(
                    familyName => this.m_CachingService.UnStoreFamily(new StoreId() { FamilyName = familyName }));
            }

            public void DeleteOldHistoryMeasureItemAsync(List<Measure> measures, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
            {
                // Same asynchronous wrapping as DeleteOldHistoryTariffItemAsync: low priority,
                // with the result passed to callback.
                ExecuteGenericAsyncServiceAction(() => DeleteOldHistoryMeasureItem(measures), callback, synchronizeToUiThread, AsyncTaskPriority.Low);
            }

        #endregion

        #region Methods

            /// <summary>
            /// Maps Full to Enabled and ReadOnly to ReadOnly; any other permission value disables
            /// the cache.
            /// </summary>
            private void CheckMode()
            {
                var permission = this.m_CachingService.CheckPermission();

                switch (permission)
                {
                    case CachingPermission.Full:
                        this.CurrentMode = HistoryCacheMode.Enabled;
                        break;
                    case CachingPermission.ReadOnly:
                        this.CurrentMode = HistoryCacheMode.ReadOnly;
                        break;
                    default:
                        this.CurrentMode = HistoryCacheMode.Disabled;
                        break;
                }
            }

            /// <summary>
            /// Builds the object name "&lt;Period&gt;_&lt;date&gt;.xml" with the invariant culture,
            /// so names do not depend on locale: Day and Week use yyyy-MM-dd, Month yyyy-MM, and
            /// Year yyyy.
            /// </summary>
            private static string FormatHistoryPeriodName(DateTime beginDate, HistoryPeriod period)
            {
                var dateString = string.Empty;

                switch (period)
                {
                    // Sliding and Custom are named as Day files, so an item of either period
                    // starting on a given day shares its key with that day's Day item.
                    case HistoryPeriod.Custom: 
                    case HistoryPeriod.Sliding:
                        dateString = beginDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        return string.Format(CultureInfo.InvariantCulture, "{0}_{1}.xml", HistoryPeriod.Day, dateString);
                    case HistoryPeriod.Day:
                    case HistoryPeriod.Week: 
                        dateString = beginDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        break;
                    case HistoryPeriod.Month:
                        dateString = beginDate.ToString("yyyy-MM", CultureInfo.InvariantCulture);
                        break;
                    case HistoryPeriod.Year:
                        dateString = beginDate.ToString("yyyy", CultureInfo.InvariantCulture);
                        break;
                    case HistoryPeriod.Hour:
                        throw new ArgumentException("An HistoryPeriod of value Hour cannot be cached.", "period");
                }

                return string.Format(CultureInfo.InvariantCulture, "{0}_{1}.xml", period, dateString);
            }

            /// <summary>
            /// Reverses FormatHistoryPeriodName for measure files. It returns false, with period
            /// Day and beginDate MinValue, when the name does not match MeasureFileRegex, so
            /// Tariff_ and Subscription_ names are rejected.
            /// </summary>
            private static bool ParseHistoryPeriodName(string name, out HistoryPeriod period, out DateTime beginDate)
            {
                //<historyperiod>_<date>
                //day_<Year>-<Month>-<Day>
                //week_<Year>-<Month>-<Day>
                //month_<Year>-<Month>
                //year_<Year>

                if (string.IsNullOrEmpty(name))
                {
                    // A null or empty name throws instead of returning false.
                    throw new ArgumentNullException("name");
                }

                period = HistoryPeriod.Day;
                beginDate = DateTime.MinValue;

                var nameMatch = MeasureFileRegex.Match(name);
                if (!nameMatch.Success)
                {
                    return false;
                }

                var periodString = nameMatch.Groups[1].Value;
                var dateString = nameMatch.Groups[2].Value;

                // The parse is case-sensitive (ignoreCase false); the regex already limits the
                // group to the four spellings it accepts.
                period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodString, false);
                switch (period)
                {
                    case HistoryPeriod.Day:
                    case HistoryPeriod.Week:
                        // ParseExact throws FormatException when the digits do not fit the
                        // period's pattern, e.g. a Month name carrying a full yyyy-MM-dd date; the
                        // exception is not caught here.
                        beginDate = DateTime.ParseExact(dateString, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        break;
                    case HistoryPeriod.Month:
                        beginDate = DateTime.ParseExact(dateString, "yyyy-MM", CultureInfo.InvariantCulture);
                        break;
                    case HistoryPeriod.Year:
                        beginDate = DateTime.ParseExact(dateString, "yyyy", CultureInfo.InvariantCulture);
                        break;
                    default:
                        return false;
                }

                return true;
            }

            private static StoreId GenerateMeasureStoreId<T, TItem>(HistoryPeriodItemBase<T, TItem> item)
                where T : struct
                where TItem : HistoryItemBase
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");
                return GenerateMeasureStoreId(item.Measure, item.BeginDate, item.HistoryPeriod);
            }

            /// <summary>
            /// Produces one Day key per date from GetAllBeginDates, in that order, which is the
            /// order GetHistoryPeriodItem reads them.
            /// </summary>
            private List<StoreId> GenerateDailyMeasureStoreId<T, TItem>(HistoryPeriodItemBase<T, TItem> item)
                where T : struct
                where TItem : HistoryItemBase
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

                var res = new List<StoreId>();
                // Any period other than Sliding or Custom throws a plain Exception.
                if (item.HistoryPeriod != HistoryPeriod.Sliding && item.HistoryPeriod != HistoryPeriod.Custom)
                    throw new Exception("GenerateDailyMeasureStoreId isn't implemented for period " + item.HistoryPeriod);

                var dates = item.GetAllBeginDates().ToList();
                foreach (var date in dates)
                {
                    var storeId = GenerateMeasureStoreId(item.Measure, date, HistoryPeriod.Day);
                    res.Add(storeId);
                }

                return res;
            }

            private static StoreId GenerateMeasureStoreId(Measure measure, DateTime startDate, HistoryPeriod period)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

                // The family is derived from the measure; the object name is derived from the date
                // and the period.
                var familyName = GetMeasureFamilyName(measure);
                var objectName = FormatHistoryPeriodName(startDate, period);

                var result = new StoreId() { FamilyName = familyName, ObjectName = objectName };

                return result;
            }


            private static string GetMeasureFamilyName(Measure measure)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

                // E.g. a DeviceUrn of "urn:uuid:ab12" gives "Measures\ab12\<Type>\". The first
                // nine characters are removed without checking that they are the prefix, and a
                // shorter urn makes String.Remove throw.
                return string.Format("{0}{1}\\{2}\\", "Measures\\", measure.DeviceUrn.Remove(0, UrnPrefix.Length), measure.Type);
            }

            private static StoreId GenerateSubscriptionStoreId(int subscriptionId)
            {
                var objectName = string.Format(CultureInfo.InvariantCulture, "Subscription_{0}.xml", subscriptionId);

                // Subscriptions share the "Measures\" root family with tariffs; the name prefixes
                // keep them apart from each other and from the measure subfamilies.
                var result = new StoreId() { FamilyName = "Measures\\", ObjectName = objectName };

                return result;
            }

            private static StoreId GenerateTariffStoreId(int tariffId)
            {
                var objectName = string.Format(CultureInfo.InvariantCulture, "Tariff_{0}.xml", tariffId);

                var result = new StoreId() { FamilyName = "Measures\\", ObjectName = objectName };

                return result;
            }

            private IEnumerable<StoreId> GetAllMeasureCachedItems(Measure measure)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

                var familyId = new StoreId()
                {
                    FamilyName = GetMeasureFamilyName(measure),
                    ObjectName = string.Empty
                };

                // Lists only the measure's own family, without subfamilies.
                return this.m_CachingService.GetObjectsByFamily(familyId, false);
            }

            private IEnumerable<StoreId> GetMeasureCachedItems(Measure measure, Func<StoreId, bool> predicate)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
                ThrowHelper.TryIfNullThrowArgumentNullException(predicate, "predicate");

                // Lazy: the predicate runs only when the caller enumerates the result.
                return GetAllMeasureCachedItems(measure).Where(predicate);
            }

            private static bool CheckFileNameDate(StoreId storeId, DateTime testDate)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(storeId, "storeId");

                HistoryPeriod period;
                DateTime beginDate;

                // A file whose name does not parse is never selected for invalidation.
                if (!ParseHistoryPeriodName(storeId.ObjectName, out period, out beginDate))
                {
                    return false;
                }

                // The file is kept when HistoryPeriodHelper.CheckDateInPeriod returns zero or more
                // for its parsed period and begin date against testDate.
                return HistoryPeriodHelper.CheckDateInPeriod(period, beginDate, testDate) >= 0;
            }

            /// <summary>
            /// Marks one entry invalid in place instead of deleting it, keeping its existing data.
            /// </summary>
            private void InvalidateHistoryItem(StoreId file)
            {
                ThrowHelper.TryIfNullThrowArgumentNullException(file, "file");

                // Throws for a key that is not stored; InvalidateMeasure only passes keys it has
                // just listed from the family.
                if (!this.m_CachingService.IsStored(file))
                {
                    ThrowHelper.ThrowArgumentException("no cached file to the item", "file");
                }

                var xmlString = this.m_CachingService.GetAsString(file);
                // An empty entry is removed, as the reads do, since it has no root to mark.
                if (string.IsNullOrEmpty(xmlString))
                {
                    this.m_CachingService.UnStoreObject(file);
                    return;
                }

                // XDocument.Parse throws on malformed XML, and nothing here catches it, so such an
                // entry stops the InvalidateMeasure loop partway.
                var xmlDocument = XDocument.Parse(xmlString);
                if (xmlDocument.Root == null)
                {
                    return; // don't know what to add
                }

                // Add an invalid attribute. The rest of data keeps valid.
                xmlDocument.Root.SetAttributeValue("invalid", true);
                // The updated document is saved into a memory stream and written back under the
                // same key through the stream overload of Store.
                using (var memStream = new MemoryStream())
                {
                    xmlDocument.Save(memStream);
                    this.m_CachingService.Store(file, memStream);
                }
            }

            /// <summary>
            /// Group 1 is the period word and group 2 the run of digits and hyphens. The pattern
            /// has no anchors, so it can match inside a longer name.
            /// </summary>
            private static readonly System.Text.RegularExpressions.Regex MeasureFileRegex = new System.Text.RegularExpressions.Regex("(Day|Week|Month|Year)_([0-9\\-]+).xml", System.Text.RegularExpressions.RegexOptions.Compiled);

        #endregion
    }
}
