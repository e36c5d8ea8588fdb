// ReSharper disable once CheckNamespace
namespace Braroren.Open.Server.Engine.HomeServer
{
    #region namespaces

    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using Braroren.Framework.Messaging;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Common.ExceptionManagement.Enumerations;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    using Braroren.Open.Server.DAL.DALAccessor;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using Braroren.Open.Server.Engine.EngineInterface;
    using log4net;

    #endregion

    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService, IMonitoringService, ISchedulingService, IExtendedHistoryService, IHistoryService, IBasicDevice, IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService, IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged, IEngine, IHomeServerConfiguration, IContainerConfigurationService, IDatabaseConfigurationService, IHouseConfigurationService, IKnxDevicesConfigurationService, INotificationConfigurationService, ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService, IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService, ISystemConfigurationService, ISystemConfigurationServiceV3, IExtendedSystemConfigurationService, IMeasuringConfigurationService, IETSInstallationService
    {
        #region IMetaDataService Members

        /// <summary>
        /// This method is responsible to get history items
        /// </summary>
        /// <param name="req">GetHistoryItems request</param>
        /// <returns><see cref="GetHistoryItemsResult"/> GetHistoryItems result</returns>
        public GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest req)
        {
            // The result starts with an empty item list and ErrorCode 0. Both branches below only
            // append items and ResultData entries to it, so the caller gets whatever succeeded
            // together with one entry for each failure.
            GetHistoryItemsResult result = new GetHistoryItemsResult(new List<AObjectBO>(), new Result(0, new List<ResultData>()));

            // value part, no request specified get all of the values
            if (req == null || req.GetHistoryItems == null || req.GetHistoryItems.Count == 0)
            {
                // All six reads finish before the first AddRange runs. So if any read throws,
                // Items stays empty rather than partly filled, and the reads after the failing one
                // are skipped.
                try
                {
                    // The first four reads pass false to the data layer; the usage and
                    // energy-gathering reads take no argument.
                    List<TariffBO> tariffs = DALAccessor.Instance.DataLayer.GetTariffs(false);
                    List<SubscriptionBOV2> subscriptions = DALAccessor.Instance.DataLayer.GetSubscriptions(false);
                    List<DevicePropertyBO> properties = DALAccessor.Instance.DataLayer.GetDeviceProperties(false);
                    List<MeasureHistoryBO> measureHistories = DALAccessor.Instance.DataLayer.GetMeasureHistories(false);
                    List<UsageBO> usages = DALAccessor.Instance.DataLayer.GetUsages();
                    List<EnergyGatheringBO> energyGatherings = DALAccessor.Instance.DataLayer.GetEnergyGatherings();

                    // ConvertAll upcasts each typed list so that every kind can share the single
                    // AObjectBO list. Items end up grouped in this order: tariffs, subscriptions,
                    // device properties, measure histories, usages, energy gatherings.
                    result.Items.AddRange(tariffs.ConvertAll(obj => (AObjectBO)obj));
                    result.Items.AddRange(subscriptions.ConvertAll(obj => (AObjectBO)obj));
                    result.Items.AddRange(properties.ConvertAll(obj => (AObjectBO)obj));
                    result.Items.AddRange(measureHistories.ConvertAll(obj => (AObjectBO)obj));
                    result.Items.AddRange(usages.ConvertAll(obj => (AObjectBO)obj));
                    result.Items.AddRange(energyGatherings.ConvertAll(obj => (AObjectBO)obj));
                }
                catch (Exception ex)
                {
                    // Only one DBError entry is added, whichever read failed. The exception itself
                    // goes only to the log, so the caller cannot tell which item kind was the
                    // cause.
                    result.RequestResult.ErrorCode = -1;
                    result.RequestResult.ResultSet.Add(new ResultData("DAL - GetHistoryItems", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                    logger.Error("Error while fetching history items (GetHistoryItems)", ex);
                }
            }
            else
            {
                // Sub-requests are handled one at a time in list order, each appending to the same
                // shared result. For example, a tariff request followed by a usage request yields
                // tariffs followed by usages. A helper that reports an error in its returned
                // result does not stop the sub-requests after it.
                req.GetHistoryItems.ForEach(request =>
                {
                    GetHistoryItemsResult itemsResult = null;

                    // Each known type delegates to a per-kind helper of this class. The helper
                    // takes the same sub-request and returns its own GetHistoryItemsResult, which
                    // is merged into the combined result below.
                    switch (request.Type)
                    {
                        case HistoryItemType.HIT_Tariff:
                            itemsResult = this.GetTariffs(request);
                            break;

                        case HistoryItemType.HIT_DeviceProperty:
                            itemsResult = this.GetDeviceProperties(request);
                            break;

                        case HistoryItemType.HIT_MeasureHistory:
                            itemsResult = this.GetMeasureHistories(request);
                            break;

                        case HistoryItemType.HIT_Subscription:
                            itemsResult = this.GetSubscriptions(request);
                            break;

                        case HistoryItemType.HIT_Usage:
                            itemsResult = this.GetUsages(request);
                            break;

                        case HistoryItemType.HIT_EnergyGathering:
                            itemsResult = this.GetEnergyGatherings(request);
                            break;

                        default:
                            // An unknown type leaves itemsResult null, so it adds only this -1/-2 error and
                            // no items.
                            result.RequestResult.ErrorCode = -1;
                            result.RequestResult.ResultSet.Add(new ResultData("DAL - GetHistoryItems", ElementType.ET_HomeServer, string.Empty, -2));
                            logger.Error("Error while fetching history items (GetHistoryItems)");
                            break;
                    }

                    // The merge tolerates a helper that returns null Items or a null
                    // RequestResult. Items are appended even when the same helper also reported an
                    // error, so partial data still reaches the caller.
                    if (itemsResult != null)
                    {
                        if (itemsResult.Items != null)
                        {
                            result.Items.AddRange(itemsResult.Items);
                        }

                        // Any nonzero helper ErrorCode, whatever its value, becomes -1 on the
                        // combined result, while the helper's own ResultData entries are copied so
                        // their specific codes survive. For example, a helper returning ErrorCode
                        // -2 with one DBError entry leaves the combined result with -1 and that
                        // one entry.
                        if (itemsResult.RequestResult != null && itemsResult.RequestResult.ErrorCode != 0)
                        {
                            result.RequestResult.ErrorCode = -1;

                            if (itemsResult.RequestResult.ResultSet != null)
                            {
                                result.RequestResult.ResultSet.AddRange(itemsResult.RequestResult.ResultSet);
                            }
                        }
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// This method is responsible to get history item data (only device properties, measure histories, subscriptions and tariffs have history data)
        /// </summary>
        /// <param name="req">GetHistoryItemData request</param>
        /// <returns><see cref="GetHistoryItemDataResult"/> GetHistoryItemData result</returns>
        public GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest req)
        {
            // The result echoes the request's Type, DataName and Id so the caller can match the
            // reply to its request. With a null request it falls back to the enum's default value,
            // a null name and Id 0. Data starts null and is only filled by a successful fetch
            // below.
            GetHistoryItemDataResult result = req != null
                ? new GetHistoryItemDataResult(req.Type, req.DataName, req.Id, null, new Result(0, new List<ResultData>()))
                : new GetHistoryItemDataResult(default(HistoryItemType), null, 0, null, new Result(0, new List<ResultData>()));

            if (req != null)
            {
                switch (req.Type)
                {
                    // Device properties hold more than one kind of data, so DataName selects which
                    // one to fetch. The other types below have a single data kind and ignore
                    // DataName entirely.
                    case HistoryItemType.HIT_DeviceProperty:

                        // A null or empty DataName is rejected with ErrorCode -2 rather than
                        // falling back to a default kind.
                        if (!string.IsNullOrEmpty(req.DataName))
                        {
                            // A C# string switch compares exactly, so the data names must match in
                            // case and spelling. For example, "measureReferenceModes" falls
                            // through to the default branch and counts as unknown.
                            switch (req.DataName)
                            {
                                case "MeasureReferenceModes":
                                    try
                                    {
                                        // If this fetch throws, Data stays null and the failure is
                                        // reported through a DBError ResultData with ErrorCode -1
                                        // instead of being rethrown. The same pattern is used for
                                        // every fetch in this method.
                                        result.Data = this.GetDevicePropertyReferenceModes(req.Id);
                                    }
                                    catch (Exception ex)
                                    {
                                        result.RequestResult.ErrorCode = -1;
                                        result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                                        logger.Error("Error while trying to fetch reference modes", ex);
                                    }

                                    break;
                                case "SchedulationDefinition":
                                    try
                                    {
                                        result.Data = this.GetDevicePropertySchedulation(req.Id);
                                    }
                                    catch (Exception ex)
                                    {
                                        result.RequestResult.ErrorCode = -1;
                                        result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                                        logger.Error("Error while trying to fetch schedulation", ex);
                                    }

                                    break;
                                default:
                                    // An unknown name counts as a request error, so it gets -2
                                    // rather than the -1 used for data-layer failures. The name is
                                    // placed in the ResultData message so the caller can see what
                                    // was rejected.
                                    result.RequestResult.ErrorCode = -2;
                                    result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, "Unknown data name: " + req.DataName, -2));
                                    logger.Error("Unable to fetch data for item. Unknown data name: " + req.DataName);
                                    break;
                            }
                        }
                        else
                        {
                            result.RequestResult.ErrorCode = -2;
                            result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, "Missing data name for device property data", -2));
                            logger.Error("Unable to fetch data for item. Missing data name");
                        }

                        break;

                    // Measure histories, subscriptions and tariffs each map to exactly one fetch
                    // keyed only by req.Id.
                    case HistoryItemType.HIT_MeasureHistory:
                        try
                        {
                            result.Data = this.GetMeasureHistoryData(req.Id);
                        }
                        catch (Exception ex)
                        {
                            result.RequestResult.ErrorCode = -1;
                            result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                            logger.Error("Error while trying to fetch measure history values", ex);
                        }

                        break;
                    case HistoryItemType.HIT_Subscription:
                        try
                        {
                            result.Data = this.GetSubscriptionTariffHistory(req.Id);
                        }
                        catch (Exception ex)
                        {
                            result.RequestResult.ErrorCode = -1;
                            result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                            logger.Error("Error while trying to fetch subscription tariff history", ex);
                        }

                        break;
                    case HistoryItemType.HIT_Tariff:
                        try
                        {
                            result.Data = this.GetTariffCostHistory(req.Id);
                        }
                        catch (Exception ex)
                        {
                            result.RequestResult.ErrorCode = -1;
                            result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                            logger.Error("Error while trying to fetch tariff cost history", ex);
                        }

                        break;

                    // Any other type, such as usages or energy gatherings, ends here. The result
                    // keeps Data null and ErrorCode 0, so the caller receives an empty success
                    // rather than an error.
                    default:
                        break;
                }
            }
            else
            {
                // A null request is reported with -2 and an empty message. The echoed fields in
                // the result are the fallbacks set above.
                result.RequestResult.ErrorCode = -2;
                result.RequestResult.ResultSet.Add(new ResultData("GetHistoryItemData", ElementType.ET_HomeServer, string.Empty, -2));
                logger.Error("Unable to fetch data for item.");
            }

            return result;
        }

        /// <summary>
        /// This method is responsible to set history item data (only device properties, subscriptions and tariffs can be set)
        /// </summary>
        /// <param name="req">SetHistoryItemData request</param>
        /// <returns><see cref="Result"/> SetHistoryItemData result</returns>
        public Result SetHistoryItemData(SetHistoryItemDataRequest req)
        {
            // The result starts as success. Each failure path below sets ErrorCode and adds one
            // ResultData entry, and the method reports failures through this result instead of
            // throwing.
            Result result = new Result(0, new List<ResultData>());

            if (req != null)
            {
                switch (req.Type)
                {
                    // This branch mirrors the read path: the same two data names are accepted, and
                    // req.Data is passed as given to the setter for the chosen kind.
                    case HistoryItemType.HIT_DeviceProperty:
                        if (!string.IsNullOrEmpty(req.DataName))
                        {
                            switch (req.DataName)
                            {
                                case "MeasureReferenceModes":
                                    try
                                    {
                                        this.SetDevicePropertyReferenceModes(req.Id, req.Data);
                                    }
                                    catch (Exception ex)
                                    {
                                        result.ErrorCode = -1;
                                        result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                                        logger.Error("Error while trying to set reference modes", ex);
                                    }

                                    break;
                                case "SchedulationDefinition":
                                    try
                                    {
                                        this.SetDevicePropertySchedulation(req.Id, req.Data);
                                    }
                                    catch (Exception ex)
                                    {
                                        result.ErrorCode = -1;
                                        result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                                        logger.Error("Error while trying to set schedulation", ex);
                                    }

                                    break;
                                // Unlike the read path, an unknown or missing data name here sets
                                // ErrorCode -1, while the ResultData entry still carries -2. A
                                // caller that checks only ErrorCode therefore sees this the same
                                // way as a data-layer failure.
                                default:
                                    result.ErrorCode = -1;
                                    result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, "Unknown data name: " + req.DataName, -2));
                                    logger.Error("Unable to set data for item. Unknown data name: " + req.DataName);
                                    break;
                            }
                        }
                        else
                        {
                            result.ErrorCode = -1;
                            result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, "Missing data name for device property data", -2));
                            logger.Error("Unable to set data for item. Missing data name");
                        }

                        break;
                    // Measure histories are read-only through this method. They are rejected with
                    // -1 and a -2 entry without calling the data layer.
                    case HistoryItemType.HIT_MeasureHistory:
                        result.ErrorCode = -1;
                        result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, string.Empty, -2));
                        logger.Error("Cannot set data for measure histories");
                        break;
                    case HistoryItemType.HIT_Subscription:
                        try
                        {
                            this.SetSubscriptionTariffHistory(req.Id, req.Data);
                        }
                        catch (Exception ex)
                        {
                            result.ErrorCode = -1;
                            result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                            logger.Error("Error while trying to set subscription tariff history", ex);
                        }

                        break;
                    case HistoryItemType.HIT_Tariff:
                        try
                        {
                            this.SetTariffCostHistory(req.Id, req.Data);
                        }
                        catch (Exception ex)
                        {
                            result.ErrorCode = -1;
                            result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, string.Empty, (int)UserErrorCode.DBError));
                            logger.Error("Error while trying to set tariff cost history", ex);
                        }

                        break;

                    // Types with no settable data, such as usages and energy gatherings, return
                    // success without writing anything.
                    default:
                        break;
                }
            }
            else
            {
                // A null request gives ErrorCode -2, the same code the read path uses for a null
                // request.
                result.ErrorCode = -2;
                result.ResultSet.Add(new ResultData("SetHistoryItemData", ElementType.ET_HomeServer, string.Empty, -2));
                logger.Error("Unable to set data for item.");
            }

            return result;
        }

        #endregion IMetaDataService Members

        #region IETSInstallationService Members

        /// <summary>
        /// This reads the installation straight through from the data layer. Failures are written
        /// to the Easy-data logger and rethrown, so unlike the history methods above the caller
        /// receives an exception rather than an error Result.
        /// </summary>
        public EasyInstallationBO GetEasyDatabase()
        {
            try
            {
                return DALAccessor.Instance.DataLayer.GetEasyDatabase();
            }
            catch (Exception ex)
            {
                loggerEasyData.Error("HomeServerConfiguration GetEasyDatabase", ex);
                throw ex;
            }
        }

        /// <summary>
        /// The installation object is handed to the data layer unchanged. A failure is logged to
        /// the Easy-data logger and then rethrown to the caller.
        /// </summary>
        public void SetEasyDatabase(EasyInstallationBO installation)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetEasyDatabase(installation);
            }
            catch (Exception ex)
            {
                loggerEasyData.Error("HomeServerConfiguration SetEasyDatabase", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Erasing follows the same pattern as the two methods above: a direct data-layer call,
        /// with any exception logged and then rethrown.
        /// </summary>
        public void EraseEasyDatabase()
        {
            try
            {
                DALAccessor.Instance.DataLayer.EraseEasyDatabase();
            }
            catch (Exception ex)
            {
                loggerEasyData.Error("HomeServerConfiguration EraseEasyDatabase", ex);
                throw ex;
            }
        }

        #endregion IETSInstallationService Members

        #region IHomeServerDevice

        #region IHomeServerDevice Inherited Properties

        /// <summary>
        /// Gets the device properties.
        /// </summary>
        /// <value>The device properties.</value>
        public IDeviceProperties DeviceProperties
        {
            get
            {
                // This property returns null, so callers of IHomeServerDevice must not expect a
                // device properties object from the home server itself.
                return null;
            }
        }

        #region IHomeServerDevice Inherited Events

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // These custom accessors keep handlers in a private backing delegate. Synchronized
            // makes each add and remove lock on this instance, so two threads subscribing at once
            // cannot lose a handler during the read-modify-write of += or -=.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_PropertyChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_PropertyChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when [start timer].
        /// </summary>
        public event StartTimerEventHandler StartTimer
        {
            // Same locked add/remove pattern, with handlers kept in its own backing delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_StartTimer += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_StartTimer -= value;
            }
        }

        /// <summary>
        /// Occurs when [cancel timer].
        /// </summary>
        public event CancelTimerEventHandler CancelTimer
        {
            // Same locked add/remove pattern, with handlers kept in its own backing delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_CancelTimer += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_CancelTimer -= value;
            }
        }

        #endregion

        #endregion

        #region IHomeServerDevice Methods

        /// <summary>
        /// Occurs when [add journal message requested].
        /// </summary>
        public event Action<JournalItemData> AddJournalMessageRequested
        {
            // Handlers receive a JournalItemData and are stored under the same locked accessor
            // pattern.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_AddJournalMessageRequested += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_AddJournalMessageRequested -= value;
            }
        }

        #endregion IHomeServerDevice

        #region IHomeServer

        /// <summary>
        /// Handlers receive the ChangeActionEvent together with the affected device property. They
        /// are stored through locked accessors like every event in this file.
        /// </summary>
        public event Action<ChangeActionEvent, DevicePropertyBO> DevicePropertyChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_DevicePropertyChange += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_DevicePropertyChange -= value;
            }
        }

        /// <summary>
        /// This follows the device property event, with the measure history business object as the
        /// payload.
        /// </summary>
        public event Action<ChangeActionEvent, MeasureHistoryBO> MeasureHistoryChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_MeasureHistoryChange += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_MeasureHistoryChange -= value;
            }
        }

        /// <summary>
        /// This follows the device property event, carrying a SubscriptionBOV2 as the payload.
        /// </summary>
        public event Action<ChangeActionEvent, SubscriptionBOV2> SubscriptionChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_SubscriptionChange += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_SubscriptionChange -= value;
            }
        }

        /// <summary>
        /// This follows the device property event, carrying an EnergyGatheringBO as the payload.
        /// </summary>
        public event Action<ChangeActionEvent, EnergyGatheringBO> EnergyGatheringChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_EnergyGatheringChange += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_EnergyGatheringChange -= value;
            }
        }

        /// <summary>
        /// This follows the device property event, carrying a TariffBO as the payload.
        /// </summary>
        public event Action<ChangeActionEvent, TariffBO> TariffChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_TariffChange += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_TariffChange -= value;
            }
        }

        /// <summary>
        /// Unlike the change events above, removal passes an int and a DateTime instead of a
        /// business object.
        /// </summary>
        public event Action<int, DateTime> MeasureHistoryRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_MeasureHistoryRemoved += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_MeasureHistoryRemoved -= value;
            }
        }

        /// <summary>
        /// Handlers receive an int, a string, a HistoryItemType and a byte array. The accessors use
        /// the same instance lock as the other events.
        /// </summary>
        public event Action<int, string, HistoryItemType, byte[]> HistoryItemDataChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_HistoryItemDataChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_HistoryItemDataChanged -= value;
            }
        }

        #endregion

        #region INotifyServerPropertiesChanged

        /// <summary>
        /// Handlers receive a single bool. The accessors use the same instance lock as the other
        /// events.
        /// </summary>
        public event Action<bool> PopulateMetadataDone
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_PopulateMetadataDone += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_PopulateMetadataDone -= value;
            }
        }

        #endregion

        #region IHomeServerDevice Members

        /// <summary>
        /// This is a plain auto-property that stays null until it is assigned. Unlike the event
        /// accessors above, reads and writes of it take no lock.
        /// </summary>
        public Dictionary<string, string> Metadatas { get; set; }

        #endregion
    }
    #endregion
}
