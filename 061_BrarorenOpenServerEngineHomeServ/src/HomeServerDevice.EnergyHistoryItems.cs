/*
 * Reads usages, energy gatherings and tariffs through the data layer singleton and stores tariffs
 * back, reporting each outcome in a Result that pairs an overall error code with a list of
 * ResultData error entries. The three readers share one pattern: with no criteria they fetch
 * everything, otherwise they walk the criteria and look items up one id at a time. Problems with
 * one criterion are recorded and the loop moves on, so a single result can carry both found items
 * and errors. SetHistoryItems writes each item on its own and accepts only TariffBO instances,
 * rejecting other types with a NotSupportedRequest entry.
 */
using System;
using System.Collections.Generic;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using ErrorCodes = Braroren.Open.Common.ExceptionManagement.Enumerations.ErrorManager.ErrorCodes;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.DAL.DALInterfaces;
using Log = log4net;
using log4net.Layout;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Server.DAL.DALExceptions;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService,
        IMonitoringService, ISchedulingService, IExtendedHistoryService, IHistoryService, IBasicDevice,
        IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService,
        IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged,
        IEngine, IHomeServerConfiguration, IContainerConfigurationService, IDatabaseConfigurationService,
        IHouseConfigurationService, IKnxDevicesConfigurationService, INotificationConfigurationService,
        ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService,
        IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService,
        ISystemConfigurationService, ISystemConfigurationServiceV3, IExtendedSystemConfigurationService,
        IMeasuringConfigurationService, IETSInstallationService
    {
        #region Historique

        /// <summary>
        /// Gets usages according to the given request criteria.
        /// </summary>
        /// <param name="req">The request criteria.</param>
        /// <returns>
        /// The result of the request with all the usages found or an error code otherwise.
        /// </returns>
        private GetHistoryItemsResult GetUsages(GetHistoryItemRequest req)
        {
            // The result starts with error code 0 and empty lists, so a fully successful call
            // returns code 0, no ResultData entries, and whatever items were found.
            GetHistoryItemsResult res = new GetHistoryItemsResult(new List<AObjectBO>(), 
                new Result(0, new List<ResultData>()));
            // A null request, null criteria or an empty criteria list all mean "fetch everything".
            // A non-empty list whose criteria all have an empty key or value takes the other
            // branch, skips every criterion, and returns no items with code 0.
            if (req == null || req.Criteria == null || req.Criteria.Count == 0)
            {
                List<UsageBO> items = null;
                try
                {
                    // Any exception from the data layer ends the whole call at once. The caller
                    // gets an empty item list, error code -1 and one ApplicationException entry
                    // that has an empty detail string.
                    items = DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetUsages();
                }
                catch (Exception ex)
                {
                    res.RequestResult.ErrorCode = -1;
                    res.RequestResult.ResultSet.Add(new ResultData("DAL - GetUsages", ElementType.Error, 
                        string.Empty, (int)ErrorCodes.ApplicationException));
                    logger.Error("Error while fetching history items (GetUsages)", ex);
                    // Returning here keeps the null-check and copy below from running after a
                    // failed fetch.
                    return res;
                }
                if (items != null)
                {
                    // List<T> is invariant, so a List<UsageBO> cannot be added directly to the
                    // List<AObjectBO>; ConvertAll builds a new list of the same references typed
                    // as the base class.
                    res.Items.AddRange(items.ConvertAll<AObjectBO>(obj => obj));
                }
            }
            else
            {
                // Criteria are handled in list order, and each one adds at most one item.
                // Repeating an id, as in two "UsageId" = "5" criteria, looks the usage up twice
                // and adds it twice.
                foreach (Criterion crit in req.Criteria)
                {
                    // Criteria with a null or empty key or value are skipped silently: they add no
                    // error entry and leave the error code unchanged.
                    if (!string.IsNullOrEmpty(crit.Key) && !string.IsNullOrEmpty(crit.Value))
                    { 
                        switch (crit.Key)
                        {
                            case "UsageId":
                                int id;
                                try
                                {
                                    // int.Parse throws for text that is not an integer, such as
                                    // "abc", and for values outside the Int32 range, such as
                                    // "3000000000". Both cases end in the catch below.
                                    id = int.Parse(crit.Value);
                                }
                                catch (Exception ex)
                                {
                                    // Example: criteria [UsageId = "abc", UsageId = "5"] gives a
                                    // WrongCriterionValue entry and code -1 for the first, then
                                    // still looks up usage 5. The result holds that usage, if
                                    // found, alongside the error.
                                    res.RequestResult.ResultSet.Add(new ResultData("Usage filtering", ElementType.Error, 
                                        string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), 
                                        (int)ErrorCodes.WrongCriterionValue));
                                    res.RequestResult.ErrorCode = -1;
                                    logger.Error("Error while parsing a criterion value (GetUsages)", ex);
                                    // In a switch nested in a foreach, continue goes to the next
                                    // criterion and skips the lookup that follows.
                                    continue;
                                }
                                try
                                {
                                    // Each id is a separate data layer call, so N UsageId criteria
                                    // cost N lookups.
                                    UsageBO usage = DAL.DALAccessor.DALAccessor.Instance.DataLayer.
                                        GetUsageById(id);
                                    if (usage != null)
                                    {
                                        res.Items.Add(usage);
                                    }
                                    else
                                    {
                                        // An id that matches no usage is only logged. It adds no
                                        // ResultData entry and does not change the error code, so
                                        // the caller sees only a missing item.
                                        logger.Error("Error while fetching usage (GetUsages)");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed lookup overwrites the error code with -1, even if
                                    // an earlier criterion set UnknownCriterion. The final code
                                    // reflects whichever failure happened last.
                                    res.RequestResult.ErrorCode = -1;
                                    res.RequestResult.ResultSet.Add(new ResultData("DAL - GetUsages", 
                                        ElementType.Error, string.Empty, (int)ErrorCodes.ApplicationException));
                                    logger.Error("Error while fetching usage (GetUsages)", ex);
                                    continue;
                                }
                                break;                     
                            // Any key other than the one supported is reported as unknown, and the
                            // remaining criteria are still processed.
                            default:
                                res.RequestResult.ResultSet.Add(new ResultData("Usages filtering", ElementType.Error,
                                        string.Format("Criterion: {0} = {1}", crit.Key, crit.Value),
                                        (int)ErrorCodes.UnknownCriterion));
                                // Here the error code is the UnknownCriterion value, not -1. For
                                // [Foo = "1"] the result is empty with that code, but a later
                                // parse or lookup failure on another criterion would reset it to
                                // -1.
                                res.RequestResult.ErrorCode = (int)ErrorCodes.UnknownCriterion;
                                logger.ErrorFormat("GetUsages. Unknown criterion: {0} = {1}", crit.Key, crit.Value);
                                break;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Gets energy gatherings according to the given request criteria.
        /// </summary>
        /// <param name="req">The request criteria.</param>
        /// <returns>
        /// The result of the request with all the energy gatherings found or an error code otherwise.
        /// </returns>
        private GetHistoryItemsResult GetEnergyGatherings(GetHistoryItemRequest req)
        {
            // Same flow as GetUsages, keyed on "EnergyGatheringId"; the earlier notes on ordering,
            // duplicates and the last-failure error code apply here too.
            GetHistoryItemsResult res = new GetHistoryItemsResult(new List<AObjectBO>(),
                new Result(0, new List<ResultData>()));
            // A null or empty criteria list returns every energy gathering; a list whose criteria
            // all have an empty key or value returns nothing with code 0.
            if (req == null || req.Criteria == null || req.Criteria.Count == 0)
            {
                List<EnergyGatheringBO> items = null;
                try
                {
                    items = DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetEnergyGatherings();
                }
                catch (Exception ex)
                {
                    res.RequestResult.ErrorCode = -1;
                    res.RequestResult.ResultSet.Add(new ResultData("DAL - GetEnergyGatherings", ElementType.Error,
                        string.Empty, (int)ErrorCodes.ApplicationException));
                    logger.Error("Error while fetching history items (GetEnergyGatherings)", ex);
                    return res;
                }
                if (items != null)
                {
                    res.Items.AddRange(items.ConvertAll<AObjectBO>(obj => obj));
                }
            }
            else
            {
                foreach (Criterion crit in req.Criteria)
                {
                    // Criteria with an empty key or value are ignored without any error entry.
                    if (!string.IsNullOrEmpty(crit.Key) && !string.IsNullOrEmpty(crit.Value))
                    {
                        switch (crit.Key)
                        {
							case "EnergyGatheringId":
                                int id;
                                try
                                {
                                    id = int.Parse(crit.Value);
                                }
                                catch (Exception ex)
                                {
                                    // A non-integer id adds a WrongCriterionValue entry, sets code
                                    // -1, and moves on to the next criterion.
                                    res.RequestResult.ResultSet.Add(new ResultData("Gatherings filtering", ElementType.Error,
                                        string.Format("Criterion: {0} = {1}", crit.Key, crit.Value),
                                        (int)ErrorCodes.WrongCriterionValue));
                                    res.RequestResult.ErrorCode = -1;
                                    logger.Error("Error while parsing a criterion value (GetEnergyGatherings)", ex);
                                    continue;
                                }
                                try
                                {
									EnergyGatheringBO gathering = DAL.DALAccessor.DALAccessor.Instance.DataLayer.
                                        GetEnergyGatheringById(id);
                                    if (gathering != null)
                                    {
                                        res.Items.Add(gathering);
                                    }
                                    else
                                    {
                                        // A missing gathering is only logged; the caller gets no
                                        // entry for it and the error code is unchanged.
                                        logger.Error("Error while fetching usage (GetEnergyGatherings)");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A data layer exception for one id is recorded as an
                                    // ApplicationException entry with code -1; the other criteria
                                    // are still looked up.
                                    res.RequestResult.ErrorCode = -1;
                                    res.RequestResult.ResultSet.Add(new ResultData("DAL - GetEnergyGatherings",
                                        ElementType.Error, string.Empty, (int)ErrorCodes.ApplicationException));
                                    logger.Error("Error while fetching energy gathering (GetEnergyGatherings)", ex);
                                    continue;
                                }
                                break;
                            default:
                                res.RequestResult.ResultSet.Add(new ResultData("Energy gathering filtering", ElementType.Error,
                                        string.Format("Criterion: {0} = {1}", crit.Key, crit.Value),
                                        (int)ErrorCodes.UnknownCriterion));
                                res.RequestResult.ErrorCode = (int)ErrorCodes.UnknownCriterion;
                                logger.ErrorFormat("GetEnergyGatherings. Unknown criterion: {0} = {1}", crit.Key, crit.Value);
                                break;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Gets tariffs according to the given request criteria.
        /// </summary>
        /// <param name="req">The request criteria.</param>
        /// <returns>
        /// The result of the request with all the tariffs found or an error code otherwise.
        /// </returns>
        private GetHistoryItemsResult GetTariffs(GetHistoryItemRequest req)
        {
            GetHistoryItemsResult res = new GetHistoryItemsResult(new List<AObjectBO>(),
                new Result(0, new List<ResultData>()));
            // Tariffs support two filter keys, "TariffId" and "SubscriptionId". Both can appear in
            // one request, so a tariff matched by both is added twice.
            if (req == null || req.Criteria == null || req.Criteria.Count == 0)
            {
                List<TariffBO> items = null;
                try
                {
                    // Only a null request reaches this branch without a req to read, so a request
                    // with empty criteria still controls IncludeData, while a null request fetches
                    // with false.
                    bool includeData = req != null ? req.IncludeData : false;
                    items = DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetTariffs(includeData);
                }
                catch (Exception ex)
                {
                    res.RequestResult.ErrorCode = -1;
                    res.RequestResult.ResultSet.Add(new ResultData("DAL - GetTariffs", ElementType.Error,
                        string.Empty, (int)ErrorCodes.ApplicationException));
                    logger.Error("Error while fetching history items (GetTariffs)", ex);
                    return res;
                }
                if (items != null)
                {
                    res.Items.AddRange(items.ConvertAll<AObjectBO>(obj => obj));
                }
            }
            else
            {
                foreach (Criterion crit in req.Criteria)
                {
                    if (!string.IsNullOrEmpty(crit.Key) && !string.IsNullOrEmpty(crit.Value))
                    {
                        switch (crit.Key)
                        {
                            case "TariffId":
                                int id;
                                try
                                {
                                    id = int.Parse(crit.Value);
                                }
                                catch (Exception ex)
                                {
                                    // Unlike the other readers, a bad tariff criterion ends with
                                    // code WrongCriterionValue, because the assignment two lines
                                    // down replaces the -1 set here.
                                    res.RequestResult.ErrorCode = -1;
                                    res.RequestResult.ResultSet.Add(new ResultData("Tariffs filtering", ElementType.Error,
                                        string.Format("Criterion: {0} = {1}", crit.Key, crit.Value),
                                        (int)ErrorCodes.WrongCriterionValue));
                                    res.RequestResult.ErrorCode = (int)ErrorCodes.WrongCriterionValue;
                                    logger.Error("Error while parsing a criterion value (GetTariffs)", ex);
                                    continue;
                                }
                                try
                                {
                                    // In this branch req is known to be non-null, so IncludeData
                                    // is read directly and passed with the id.
                                    TariffBO item = DAL.DALAccessor.DALAccessor.Instance.DataLayer.
                                        GetTariff(id, req.IncludeData);
                                    if (item != null)
                                    {
                                        res.Items.Add(item);
                                    }
                                    else
                                    {
                                        logger.Error("Error while fetching tariff (GetTariffs)");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    res.RequestResult.ErrorCode = -1;
                                    res.RequestResult.ResultSet.Add(new ResultData("DAL - GetTariffs",
                                        ElementType.Error, string.Empty, (int)ErrorCodes.ApplicationException));
                                    logger.Error("Error while fetching tariff (GetTariffs)", ex);
                                    continue;
                                }
                                break;
							// One subscription id can yield many tariffs, all added in the order
							// the data layer returns them.
							case "SubscriptionId":
                                int subscriptionId;
                                try
                                {
									subscriptionId = int.Parse(crit.Value);
                                }
                                catch (Exception ex)
                                {
                                    res.RequestResult.ErrorCode = -1;
                                    res.RequestResult.ResultSet.Add(new ResultData("Tariffs filtering", ElementType.Error,
                                        string.Format("Criterion: {0} = {1}", crit.Key, crit.Value),
                                        (int)ErrorCodes.WrongCriterionValue));
                                    res.RequestResult.ErrorCode = (int)ErrorCodes.WrongCriterionValue;
                                    logger.Error("Error while parsing a criterion value (GetTariffs)", ex);
                                    continue;
                                }
                                try
                                {
									// The list is upcast to AObjectBO with ConvertAll, as in the
									// fetch-all branch, before it is appended.
									List<TariffBO> items = DAL.DALAccessor.DALAccessor.Instance.DataLayer.
										GetTariffsBySubscriptionId(subscriptionId, req.IncludeData);
                                    if (items != null)
                                    {
                                        res.Items.AddRange(items.ConvertAll<AObjectBO>(obj => obj));
                                    }
                                    else
                                    {
                                        // A null list for a subscription is only logged and adds
                                        // nothing to the result set.
                                        logger.Error("Error while fetching tariff (GetTariffs)");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    res.RequestResult.ErrorCode = -1;
                                    res.RequestResult.ResultSet.Add(new ResultData("DAL - GetTariffs",
                                        ElementType.Error, string.Empty, (int)ErrorCodes.ApplicationException));
                                    logger.Error("Error while fetching tariff (GetTariffs)", ex);
                                    continue;
                                }
                                break;
                            // An unknown key adds an UnknownCriterion entry and code; a later
                            // failure on another criterion can still overwrite that code.
                            default:
                                res.RequestResult.ResultSet.Add(new ResultData("Tariffs filtering", ElementType.Error,
                                        string.Format("Criterion: {0} = {1}", crit.Key, crit.Value),
                                        (int)ErrorCodes.UnknownCriterion));
                                res.RequestResult.ErrorCode = (int)ErrorCodes.UnknownCriterion;
                                logger.ErrorFormat("GetTariffs. Unknown criterion: {0} = {1}", crit.Key, crit.Value);
                                break;
                        }
                    }
                }
            }
            return res;
        }

        #region IHistoryService

        /// <summary>
        /// Stores a batch of history items and returns only a Result, with no items. Each item is
        /// handled on its own, so a failure on one does not stop the others and does not undo
        /// earlier writes made by this loop.
        /// </summary>
        public Result SetHistoryItems(SetHistoryItemsRequest req)
        {
            Result res = new Result(0, new List<ResultData>());
            // A null request or null item list sets NullParameter as the error code but adds no
            // ResultData entry, unlike the per-item errors below.
            if (req == null || req.Items == null)
            {
                res.ErrorCode = (int)ErrorCodes.NullParameter;
                logger.Error("SetHistoryItems: parameter cannot be null");
                return res;
            }
            // Items are written in list order. With [tariff A, usage B, tariff C], A and C are
            // passed to SetTariff while B gets a NotSupportedRequest entry, and the final code is
            // -1.
            foreach (AObjectBO item in req.Items)
            {
                // The type test is false for a null entry, so a null item lands in the
                // not-supported branch rather than throwing.
                if (item is TariffBO)
                {
                    try
                    {
                        // Each tariff is passed to SetTariff with true as the second argument. A
                        // thrown exception adds an ApplicationException entry and the loop moves
                        // on to the next item.
                        DAL.DALAccessor.DALAccessor.Instance.DataLayer.SetTariff((TariffBO)item, true);
                    }
                    catch (Exception ex)
                    {
                        res.ErrorCode = -1;
                        res.ResultSet.Add(new ResultData("DAL - SetHistoryItems", ElementType.Error, 
                            "Error while setting history item into database", (int)ErrorCodes.ApplicationException));
                        logger.Error("Error while setting history items (SetHistoryItems)", ex);
                        continue;
                    }
                }
                else
                {
                    // Any non-tariff history item, including usages and energy gatherings, is
                    // rejected here with code -1.
                    res.ErrorCode = -1;
                    res.ResultSet.Add(new ResultData("SetHistoryItems", ElementType.Error,
                        "Modifications on this type of history item is not supported",
                        (int)ErrorCodes.NotSupportedRequest));
                    logger.Error("Error while fetching history items (GetHistoryItems)");
                    continue;
                }
            }
            // An empty item list returns code 0 with no entries, the same result as a batch in
            // which every write succeeded.
            return res;
        }

        #endregion

        #endregion
    }
}
