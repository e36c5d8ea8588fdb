/*
 * Answers history-style lookups for three kinds of stored records (measure histories, device
 * properties and subscriptions) by turning a request's key/value criteria into data-layer queries.
 * Each method builds one GetHistoryItemsResult that starts with no items and ErrorCode 0. When the
 * request carries no criteria it loads every record; otherwise it walks the criteria in order and
 * appends whatever each one matches. Failures are not thrown to the caller: they are logged,
 * recorded as ResultData entries and/or reflected in ErrorCode, and the loop usually moves on to
 * the next criterion. Some keys only modify a query, and another key's case looks them up in the
 * same criteria list.
 */
namespace Braroren.Open.Server.Engine.HomeServer
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.BOSerialization;

using Braroren.Framework.System;

using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;

using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;


using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;


using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.Messaging;
using log4net;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.Engine.EngineMessage;

using Interface = Braroren.Open.Server.Engine.EngineInterface;
using Device = Braroren.Open.Server.Devices.AbstractDevices;
using Designer = Braroren.Open.Server.Engine.EngineMessage;


    /// <summary>
    /// Implementation of the server
    /// </summary>
    public partial class HomeServerDevice : Braroren.Framework.Messaging.ASubscriber,
        Device.ADevicesInterfaces.IHomeServerDevice,
        Device.AServicesInterfaces.IConfigurationService,
        Device.AServicesInterfaces.IMonitoringService,
        Device.AServicesInterfaces.ISchedulingService,
        Device.AServicesInterfaces.IExtendedHistoryService,
        Device.AServicesInterfaces.IResourceConfigurationService,
        Device.AServicesInterfaces.IProfileConfigurationService,
        Device.AServicesInterfaces.IDeviceService,
        Device.AServicesInterfaces.ISecurityDeviceService,
        Device.ADevicesInterfaces.INotifyAutomationPropertyChanged,
        Device.ADevicesInterfaces.INotifyServerPropertiesChanged,
        Interface.IEngine
    {
        #region IMonitoringService compliant interface

        /// <summary>
        /// Returns measure histories either all at once or per criterion. MeasureHistoryId and
        /// DevicePropertyId select records, StartDate and EndDate only narrow a DevicePropertyId
        /// query, and any other non-empty key is reported as invalid. Items from several criteria
        /// accumulate, so the same record can appear twice if two criteria match it.
        /// </summary>
        private GetHistoryItemsResult GetMeasureHistories(GetHistoryItemRequest req)
        {
            // Every branch below fills this result in place. ErrorCode stays 0 only if no step
            // reports a problem, and ResultSet collects one entry per reported problem.
            GetHistoryItemsResult result = new GetHistoryItemsResult(new List<AObjectBO>(), new Result(0, new List<ResultData>()));

            // A null request, a null criteria list or an empty list all mean "no filter". A list
            // holding only criteria with empty keys or values does not count as empty, and it ends
            // with no items and code 0.
            if (req == null || req.Criteria == null || req.Criteria.Count == 0)
            {
                try
                {
                    // The flag passed here is a fixed false rather than req.IncludeData, so this
                    // path never dereferences req, which may be null here.
                    List<MeasureHistoryBO> measureHistories =
                        DALAccessor.Instance.DataLayer.GetMeasureHistories(false);

                    if (measureHistories != null)
                    {
                        // ConvertAll upcasts each typed record so the list can be appended to the
                        // AObjectBO item list.
                        result.Items.AddRange(measureHistories.ConvertAll(obj => obj as AObjectBO));
                    }
                }
                catch (Exception e)
                {
                    // On a data-layer failure the result carries ErrorCode -1 plus one DBError
                    // entry naming the failed call, and it is returned with no items.
                    result.RequestResult.ErrorCode = -1;
                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetMeasureHistories",
                                                                        ElementType.NA,
                                                                        string.Empty,
                                                                        (int)UserErrorCode.DBError));
                    logger.Error("Error while fetching history items (GetMeasureHistories)", e);
                    return result;
                }
            }
            else
            {
                // Attempt to return all converted criteria.
                foreach (Criterion criterion in req.Criteria)
                {
                    // Criteria with a null or empty key or value are skipped silently, with no
                    // entry added. For example, DevicePropertyId = "" yields nothing and leaves
                    // ErrorCode unchanged.
                    if (!string.IsNullOrEmpty(criterion.Key) && !string.IsNullOrEmpty(criterion.Value))
                    {
                        switch (criterion.Key)
                        {
                            // These date keys do nothing on their own. Only the DevicePropertyId
                            // case reads them, by searching the whole list, so a StartDate sent
                            // without a DevicePropertyId is ignored without any error.
                            case "StartDate":
                            case "EndDate":
                                // Ignore these keys here, handled below in a corresponding condition
                                break;
                            case "MeasureHistoryId":
                                int measureHistoryId;
                                try
                                {
                                    // Int32.Parse throws on text such as "12a" (format) or
                                    // "99999999999" (overflow), and either lands in the catch
                                    // below.
                                    measureHistoryId = Int32.Parse(criterion.Value);
                                }
                                catch (Exception e)
                                {
                                    // A bad id adds an InvalidCriterion entry quoting key and
                                    // value and sets ErrorCode to -1. The continue then moves the
                                    // foreach to the next criterion, skipping the fetch.
                                    result.RequestResult.ResultSet.Add(
                                        new ResultData("Measure histories filtering",
                                                       ElementType.NA,
                                                       string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                       (int)UserErrorCode.InvalidCriterion));
                                    result.RequestResult.ErrorCode = -1;
                                    logger.Error("Error while parsing a criterion value (GetMeasureHistories)", e);
                                    continue;
                                }
                                try
                                {
                                    // Unlike the DevicePropertyId queries below, this
                                    // single-record lookup passes the request's IncludeData flag.
                                    MeasureHistoryBO measureHistory = DALAccessor.Instance.DataLayer.GetMeasureHistory(measureHistoryId, req.IncludeData);
                                    if (measureHistory != null)
                                    {
                                        result.Items.Add(measureHistory);
                                    }
                                    else
                                    {
                                        // A missing record is only logged: no item, no ResultData
                                        // entry, and ErrorCode keeps its prior value.
                                        logger.Error("Error while fetching measure history (GetMeasureHistories)");
                                    }
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ErrorCode = -1;
                                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetMeasureHistory",
                                                                                        ElementType.NA,
                                                                                        string.Empty,
                                                                                        (int)UserErrorCode.DBError));
                                    logger.Error("Error while fetching device property (GetMeasureHistories)", e);
                                }
                                break;
                            // Selects all histories of one device property, optionally bounded by
                            // dates found elsewhere in the same criteria list.
                            case "DevicePropertyId":
                                int devicePropertyId;
                                try
                                {
                                    // Same parsing rules as MeasureHistoryId: non-numeric or
                                    // out-of-range text goes to the catch below.
                                    devicePropertyId = Int32.Parse(criterion.Value);
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ResultSet.Add(
                                        new ResultData("Measure histories filtering",
                                                       ElementType.NA,
                                                       string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                       (int)UserErrorCode.InvalidCriterion));
                                    // A parse failure here sets ErrorCode -36 rather than the -1
                                    // used by the other parse failures in this file.
                                    result.RequestResult.ErrorCode = -36;
                                    logger.Error("Error while parsing a criterion value (GetMeasureHistories)", e);
                                    continue;
                                }
                                // List.Find returns the first criterion with that key regardless
                                // of position, so a date may appear before or after
                                // DevicePropertyId; with duplicate keys only the first is used.
                                // These lookups do not apply the empty-value check the loop uses.
                                Criterion startDate = req.Criteria.Find(c => { return c.Key == "StartDate"; });
                                Criterion endDate = req.Criteria.Find(c => { return c.Key == "EndDate"; });
                                if (startDate != null || endDate != null)
                                {
                                    try
                                    {
                                        // A missing bound defaults to the widest value. Only
                                        // StartDate = S gives the range S to DateTime.MaxValue,
                                        // and only EndDate = E gives DateTime.MinValue to E.
                                        DateTime dtStartDate = DateTime.MinValue;
                                        DateTime dtEndDate = DateTime.MaxValue;

                                        if (startDate != null)
                                        {
                                            // The shared serializer field decodes the date text,
                                            // so its format must match what that serializer
                                            // writes. A decoding failure is caught by the same
                                            // handler as the query and reported as a DBError
                                            // entry.
                                            dtStartDate = m_Serializer.Deserialize<DateTime>(startDate.Value);
                                        }
                                        if (endDate != null)
                                        {
                                            dtEndDate = m_Serializer.Deserialize<DateTime>(endDate.Value);
                                        }

                                        // The data layer receives the id, a fixed false for the
                                        // data flag and the two bounds; whether the bounds are
                                        // inclusive is decided there.
                                        List<MeasureHistoryBO> measureHistories = DALAccessor.Instance.DataLayer.GetMeasureHistoriesByDevicePropertyIdAndDate(devicePropertyId, false, dtStartDate, dtEndDate);

                                        if (measureHistories != null)
                                        {
                                            result.Items.AddRange(measureHistories.ConvertAll(obj => obj as AObjectBO));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure in either the date decoding or the query sets
                                        // ErrorCode -1 and adds one entry. The break that follows
                                        // still applies, so the unbounded query is not tried
                                        // instead.
                                        result.RequestResult.ErrorCode = -1;
                                        result.RequestResult.ResultSet.Add(
                                            new ResultData("DAL - GetMeasureHistoriesByDevicePropertyIdAndDate",
                                                           ElementType.NA,
                                                           string.Empty,
                                                           (int)UserErrorCode.DBError));
                                        logger.Error("Error while fetching measure history (GetMeasureHistories)", e);
                                    }
                                    // This break leaves the switch, so the unbounded query below
                                    // runs only when neither date key is present.
                                    break;
                                }
                                try
                                {
                                    List<MeasureHistoryBO> measureHistories = DALAccessor.Instance.DataLayer.GetMeasureHistoriesByDevicePropertyId(devicePropertyId, false);

                                    if (measureHistories != null)
                                    {
                                        result.Items.AddRange(measureHistories.ConvertAll(obj => obj as AObjectBO));
                                    }
                                }
                                catch (Exception e)
                                {
                                    // This failure sets ErrorCode to the DBError value itself and
                                    // adds no ResultData entry. The other data-layer failures in
                                    // this method set -1 and add an entry.
                                    result.RequestResult.ErrorCode = (int)UserErrorCode.DBError;
                                    logger.Error("Error while fetching history items (GetMeasureHistories)", e);
                                }
                                break;
                            // Any other non-empty key adds an InvalidCriterion entry and sets
                            // ErrorCode to the InvalidCriterion value. The loop continues, so
                            // valid criteria still contribute items.
                            default:
                                result.RequestResult.ResultSet.Add(
                                    new ResultData("Subscriptions filtering",
                                                   ElementType.NA,
                                                   string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                   (int)UserErrorCode.InvalidCriterion));
                                // ErrorCode holds only the latest problem. For criteria
                                // MeasureHistoryId = "x" then Foo = "1", it is first set to -1 and
                                // then overwritten here, while ResultSet keeps both entries.
                                result.RequestResult.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                                logger.ErrorFormat("GetSubscriptions. Unknown criterion: {0} = {1}", criterion.Key, criterion.Value);
                                break;
                        }
                    }
                }
            }
            // The result is returned even when errors occurred, so callers must check ErrorCode
            // and ResultSet alongside Items.
            return result;
        }

        /// <summary>
        /// Returns device properties either all at once or filtered by DevicePropertyId or
        /// DeviceUrn; PropertyName only modifies a DeviceUrn lookup. It follows the same result and
        /// error pattern as the measure history method.
        /// </summary>
        private GetHistoryItemsResult GetDeviceProperties(GetHistoryItemRequest req)
        {
            GetHistoryItemsResult result = new GetHistoryItemsResult(new List<AObjectBO>(), new Result(0, new List<ResultData>()));

            if (req == null || req.Criteria == null || req.Criteria.Count == 0)
            {
                try
                {
                    // req may be null in this branch, so the flag falls back to false instead of
                    // being read from it.
                    bool includeData = req != null ? req.IncludeData : false;
                    List<DevicePropertyBO> deviceProperties =
                        DALAccessor.Instance.DataLayer.GetDeviceProperties(includeData);

                    if (deviceProperties != null)
                    {
                        result.Items.AddRange(deviceProperties.ConvertAll(obj => obj as AObjectBO));
                    }
                }
                catch (Exception e)
                {
                    result.RequestResult.ErrorCode = -1;
                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetDeviceProperties",
                                                                        ElementType.NA,
                                                                        string.Empty,
                                                                        (int)UserErrorCode.DBError));
                    logger.Error("Error while fetching history items (GetDeviceProperties)", e);
                }
            }
            else
            {
                // Attempt to return all converted criteria.
                foreach (Criterion criterion in req.Criteria)
                {
                    if (!string.IsNullOrEmpty(criterion.Key) && !string.IsNullOrEmpty(criterion.Value))
                    {
                        switch (criterion.Key)
                        {
                            // PropertyName on its own selects nothing. Only the DeviceUrn case
                            // reads it, so sending it without a DeviceUrn returns no items and no
                            // error.
                            case "PropertyName":
                                // Ignore this key here, it will be handled below in a corresponding condition
                                break;
                            case "DevicePropertyId":
                                int devicePropertyId;
                                try
                                {
                                    devicePropertyId = Int32.Parse(criterion.Value);
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ResultSet.Add(
                                        new ResultData("Device properties filtering",
                                                       ElementType.NA,
                                                       string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                       (int)UserErrorCode.InvalidCriterion));
                                    result.RequestResult.ErrorCode = -1;
                                    logger.Error("Error while parsing a criterion value (GetDeviceProperties)", e);
                                    continue;
                                }
                                try
                                {
                                    // Each parsed id is looked up on its own, so two
                                    // DevicePropertyId criteria produce two lookups and possibly
                                    // two items.
                                    DevicePropertyBO deviceProperty = DALAccessor.Instance.DataLayer.GetDeviceProperty(devicePropertyId, req.IncludeData);
                                    // A missing property is skipped without a log line, entry or
                                    // error code.
                                    if (deviceProperty != null)
                                    {
                                        result.Items.Add(deviceProperty);
                                    }
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ErrorCode = -1;
                                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetDeviceProperty",
                                                                                        ElementType.NA,
                                                                                        string.Empty,
                                                                                        (int)UserErrorCode.DBError));
                                    logger.Error("Error while fetching device property (GetDeviceProperties)", e);
                                }
                                break;
                            case "DeviceUrn":
                                // Found by key anywhere in the list. DeviceUrn = u with
                                // PropertyName = p yields at most the single property named p on
                                // device u, while DeviceUrn = u alone yields all of u's
                                // properties.
                                Criterion propertyName = req.Criteria.Find(c => { return c.Key == "PropertyName"; });
                                if (propertyName != null)
                                {
                                    try
                                    {
                                        // Takes the URN from the current criterion and the name
                                        // from the PropertyName criterion, and returns at most one
                                        // property.
                                        DevicePropertyBO deviceProperty = DALAccessor.Instance.DataLayer.GetDevicePropertiesByName(criterion.Value, propertyName.Value, req.IncludeData);
                                        if (deviceProperty != null)
                                        {
                                            result.Items.Add(deviceProperty);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        result.RequestResult.ErrorCode = -1;
                                        result.RequestResult.ResultSet.Add(new ResultData("DAL - GetDevicePropertiesByName",
                                                                                           ElementType.NA,
                                                                                           string.Empty,
                                                                                           (int)UserErrorCode.DBError));
                                        logger.Error("Error while fetching device property (GetDeviceProperties)", e);
                                    }
                                    // Leaves the switch so the by-URN list query below is skipped
                                    // when a name was given.
                                    break;
                                }
                                try
                                {
                                    // Without a name, every property of the device is fetched and
                                    // appended as one batch.
                                    List<DevicePropertyBO> deviceProperties = DALAccessor.Instance.DataLayer.GetDevicePropertiesByDeviceUrn(criterion.Value, req.IncludeData);
                                    if (deviceProperties != null)
                                    {
                                        result.Items.AddRange(deviceProperties.ConvertAll(obj => obj as AObjectBO));
                                    }
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ErrorCode = -1;
                                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetDevicePropertiesByDeviceUrn",
                                                                                       ElementType.NA,
                                                                                       string.Empty,
                                                                                       (int)UserErrorCode.DBError));
                                    logger.Error("Error while fetching history items (GetDeviceProperties)", e);
                                    // Unlike the other failures in this loop, this one returns at
                                    // once, so criteria after the failing DeviceUrn are never
                                    // processed.
                                    return result;
                                }
                                break;
                            default:
                                result.RequestResult.ResultSet.Add(
                                    new ResultData("Subscriptions filtering",
                                                   ElementType.NA,
                                                   string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                   (int)UserErrorCode.InvalidCriterion));
                                result.RequestResult.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                                logger.ErrorFormat("GetSubscriptions. Unknown criterion: {0} = {1}", criterion.Key, criterion.Value);
                                break;
                        }
                    }
                }
            }
            // Partial items and recorded failures are returned together, so callers must read all
            // three parts of the result.
            return result;
        }

        /// <summary>
        /// Returns subscriptions either all at once or filtered by IsDefault or SubscriptionId,
        /// with the same result and error pattern as the other two methods.
        /// </summary>
        private GetHistoryItemsResult GetSubscriptions(GetHistoryItemRequest req)
        {
            GetHistoryItemsResult result = new GetHistoryItemsResult(new List<AObjectBO>(), new Result(0, new List<ResultData>()));

            if (req == null || req.Criteria == null || req.Criteria.Count == 0)
            {
                // Declared outside the try so the fetch is guarded alone and the copy into the
                // result runs only after it succeeded.
                List<SubscriptionBOV2> subscriptions = null;

                try
                {
                    bool includeData = req != null ? req.IncludeData : false;
                    subscriptions = DALAccessor.Instance.DataLayer.GetSubscriptions(includeData);
                }
                catch (Exception e)
                {
                    result.RequestResult.ErrorCode = -1;
                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetSubscriptions",
                                                                        ElementType.NA,
                                                                        string.Empty,
                                                                        (int)UserErrorCode.DBError));
                    logger.Error("Error while fetching history items (GetSubscriptions)", e);

                    // Returning here leaves Items empty and skips the copy below.
                    return result;
                }
                // A null list from the data layer leaves Items empty with ErrorCode 0.
                if (subscriptions != null)
                {
                    result.Items.AddRange(subscriptions.ConvertAll(obj => obj as AObjectBO));
                }
            }
            else
            {
                // Attempt to return all converted criteria.
                foreach (Criterion criterion in req.Criteria)
                {
                    if (!string.IsNullOrEmpty(criterion.Key) && !string.IsNullOrEmpty(criterion.Value))
                    {
                        switch (criterion.Key)
                        {
                            case "IsDefault":
                                bool isDefault = false;
                                try
                                {
                                    // Boolean.Parse accepts "true" or "false" in any letter case,
                                    // with surrounding white space. Text like "1" or "yes" throws
                                    // and is reported as an invalid criterion.
                                    isDefault = Boolean.Parse(criterion.Value);
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ResultSet.Add(
                                        new ResultData("Subscriptions filtering",
                                                       ElementType.NA,
                                                       string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                       (int)UserErrorCode.InvalidCriterion));
                                    result.RequestResult.ErrorCode = -1;
                                    logger.Error("Error while parsing a criterion value (GetSubscriptions)", e);
                                    continue;
                                }
                                // The filter is a delegate over the parsed flag, applied in memory
                                // after every subscription has been loaded.
                                Func<SubscriptionBOV2, bool> query = s => s.IsDefault == isDefault;
                                try
                                {
                                    // The whole subscription list is fetched and filtered here. If
                                    // the data layer returned null, Where would throw
                                    // ArgumentNullException, which the catch below reports as a
                                    // DBError entry.
                                    result.Items.AddRange(DALAccessor.Instance.DataLayer.GetSubscriptions(req.IncludeData)
                                                               .Where(query)
                                                               .ToList()
                                                               .ToArray());
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ErrorCode = -1;
                                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetSubscriptions",
                                                                                        ElementType.NA,
                                                                                        string.Empty,
                                                                                        (int)UserErrorCode.DBError));
                                    logger.Error("Error while fetching subscription (GetSubscriptions)", e);
                                }
                                break;
                            case "SubscriptionId":
                                int id;
                                try
                                {
                                    // Non-numeric or out-of-range text is recorded as an invalid
                                    // criterion with ErrorCode -1, and the loop moves on.
                                    id = Int32.Parse(criterion.Value);
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ResultSet.Add(
                                       new ResultData("Subscriptions filtering",
                                                      ElementType.NA,
                                                      string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                      (int)UserErrorCode.InvalidCriterion));
                                    result.RequestResult.ErrorCode = -1;
                                    logger.Error("Error while parsing a criterion value (GetSubscriptions)", e);
                                    continue;
                                }
                                try
                                {
                                    // Looks up one subscription by its parsed id, passing the
                                    // request's IncludeData flag.
                                    SubscriptionBOV2 subscription = DALAccessor.Instance.DataLayer.GetSubscription(id, req.IncludeData);

                                    if (subscription != null)
                                    {
                                        result.Items.Add(subscription);
                                    }
                                    else
                                    {
                                        // A missing subscription is logged only; ErrorCode and
                                        // ResultSet are left unchanged.
                                        logger.Error("Error while fetching subscription (GetSubscriptions)");
                                    }
                                }
                                catch (Exception e)
                                {
                                    result.RequestResult.ErrorCode = -1;
                                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetSubscriptions",
                                                                                        ElementType.NA,
                                                                                        string.Empty,
                                                                                        (int)UserErrorCode.DBError));
                                    logger.Error("Error while fetching subscription (GetSubscriptions)", e);
                                }
                                break;
                            // Unknown keys are reported the same way as in the other two methods,
                            // and the loop keeps going.
                            default:
                                result.RequestResult.ResultSet.Add(
                                    new ResultData("Subscriptions filtering",
                                                   ElementType.NA,
                                                   string.Format("Criterion: {0} = {1}", criterion.Key, criterion.Value),
                                                   (int)UserErrorCode.InvalidCriterion));
                                result.RequestResult.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                                logger.ErrorFormat("GetSubscriptions. Unknown criterion: {0} = {1}", criterion.Key, criterion.Value);
                                break;
                        }
                    }
                }
            }

            // Callers must inspect ErrorCode and ResultSet as well as Items, since partial results
            // come back alongside recorded failures.
            return result;
        }

        #endregion

    }
}
