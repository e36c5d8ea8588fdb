/*
 * Exposes the server's journal (its log of messages and alerts) to service callers and converts
 * between stored MessageItemBO records and the JournalEntryData objects handed to clients. Reads
 * go to the data layer reached through DALAccessor.Instance.DataLayer, one query per filter or
 * criterion. Failures are logged through the logger fields, and none of the journal methods here
 * rethrows them. GetJournalItems and AcknowledgeAlerts use the same ID string format, so entries
 * read by one can be passed back to the other. Acknowledging alerts writes to the data layer first
 * and then announces the change to subscribers with FireMessage.
 */
#region

using System;
using System.Collections.Generic;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;

using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Framework.Messaging;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;

using log4net;
#endregion

namespace Braroren.Open.Server.Engine.HomeServer
{
	/// <summary>
	/// The class <c>HomeServerDevice</c> is a ASubscriber instance in the
	/// engine messages production flow. It has been designed to centralize all calls from server
	/// service clients. It implements all server-side methods of services of the HomeServer
	/// interface.
	/// </summary>
	/// <inherits><see cref="ASubscriber">ASubscriber</see></inherits>
	public partial class HomeServerDevice : ASubscriber,
                                    IHomeServerDevice,
                                    IHomeServer,
                                    IConfigurationService,
                                    IMonitoringService,
                                    ISchedulingService,
                                    IExtendedHistoryService,
                                    IHistoryService,
                                    IBasicDevice,
                                    IMetaDataService,
                                    IDisposable,
                                    IResourceConfigurationService,
                                    IProfileConfigurationService,
                                    IDeviceService,
                                    ISecurityDeviceService,
                                    INotifyAutomationPropertyChanged,
                                    INotifyServerPropertiesChanged,
                                    IEngine,
                                    IHomeServerConfiguration,
                                    IContainerConfigurationService,
                                    IDatabaseConfigurationService,
                                    IHouseConfigurationService,
                                    IKnxDevicesConfigurationService,
                                    INotificationConfigurationService,
                                    ISequenceConfigurationService,
                                    ISettingsConfigurationServiceV2,
                                    ISettingsConfigurationService,
                                    IVideoCamerasConfigurationService,
                                    IX10DevicesConfigurationService,
                                    IEasyDataConfigurationService,
                                    ISystemConfigurationService,
                                    ISystemConfigurationServiceV3,
                                    IExtendedSystemConfigurationService,
                                    IMeasuringConfigurationService,
                                    IETSInstallationService
	{
        public void ClearCameraArchives(CameraArchiveFilterType filterType, string filterValue)
        {            
            // Takes the "DeviceEngine" entry from m_Core, indexes it by the IpCameraTest field bus
            // type and casts the result to CameraDeviceController. If the entry is not an
            // IDeviceEngine, the 'as' yields null and indexing it throws. If the controller is of
            // another class, the explicit cast throws InvalidCastException. This method has no
            // handler, so both exceptions reach the caller.
            CameraDeviceController cameraDeviceController = (CameraDeviceController)(m_Core["DeviceEngine"] as IDeviceEngine)[FieldBusType.IpCameraTest];
            // Passes the filter type and value to the controller unchanged, without checking them
            // here.
            cameraDeviceController.ClearCameraArchives(filterType, filterValue);           
        }

        #region IHomeServerHistory compliant methods
        
        // Builds its result in two steps: first it fills a list of business objects from a single
        // data-layer query picked by filterType, then it maps each object to a JournalEntryData.
        // An exception that leaves a case is caught by the outer handler after the switch, which
        // logs it and returns whatever has been mapped so far. Since mapping comes after the
        // query, that result is always empty.
        public List<JournalEntryData> GetJournalItems(JournalItemFilterType filterType, string filterValue)
        { 
            if (loggerHistory.IsDebugEnabled) { loggerHistory.Debug("IHistory GetJournalItems"); }

            // Created before the try so the method always returns a non-null list, even when the
            // query or the mapping throws.
            List<JournalEntryData> result = new List<JournalEntryData>();

            // Collect datas
            List<MessageItemBO> list = new List<MessageItemBO>();
            try
            {
                switch (filterType)
                {
                    case JournalItemFilterType.All:
                        list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems());
                        break;
                    case JournalItemFilterType.Date:
                        try
                        {
                            // filterValue holds a tick count as DateTime.Ticks counts it, not a
                            // formatted date, so "0" gives DateTime.MinValue. A value that is not
                            // a number, or that is out of the DateTime range, is caught just
                            // below, and the case returns an empty list.
                            long ticks = long.Parse(filterValue);
                            DateTime datetime = new DateTime(ticks);
                            list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems(datetime));
                        }
                        catch (Exception ex)
                        {
                            logger.Error("HomeServerHistory GetJournalItems case JournalItemFilterType.Date", ex);
                        }
                        break;
                    case JournalItemFilterType.ItemType:
                        // Finds the enum member by its exact, case-sensitive name through
                        // reflection, because enum members are public static fields and
                        // GetValue(null) reads a static field. An unknown name makes GetField
                        // return null, and the NullReferenceException this causes ends in the
                        // outer handler, giving an empty result.
                        list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems((JournalItemType)(typeof(JournalItemType).GetField(filterValue).GetValue(null))));
                        break;
                    case JournalItemFilterType.ItemID:
                        // Any value that is not an integer makes int.Parse throw, and the outer
                        // handler then returns an empty list.
                        list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems(int.Parse(filterValue)));
                        break;
                    case JournalItemFilterType.Category:
                        try
                        {
                            // A null or empty category returns an empty list without an error
                            // being logged.
                            if (!string.IsNullOrEmpty(filterValue))
                            {
                                int code = int.Parse(filterValue);
                                // The cast accepts any integer, including one that is not a
                                // defined JournalCategory. Only parse errors are caught locally,
                                // so a data-layer failure still reaches the outer handler.
                                list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItemsByCategory((JournalCategory)code));
                            }
                        }
                        catch (FormatException e)
                        {
                            logger.Error("HomeServerHistory GetJournalItems case JournalItemFilterType.Category", e);
                        }
                        catch (OverflowException e)
                        {
                            logger.Error("HomeServerHistory GetJournalItems case JournalItemFilterType.Category", e);
                        }
                        break;
                    case JournalItemFilterType.Severity:
                        // Resolves the severity by member name in the same way as the ItemType
                        // case, so "2" would fail here, while the matching member name would work.
                        list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems((Severity)(typeof(Severity).GetField(filterValue).GetValue(null))));
                        break;
                    case JournalItemFilterType.Source:
                        list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItemsBySource(filterValue));
                        break;
                    case JournalItemFilterType.Last:
                        // Convert.ToInt32 turns a null string into 0 instead of throwing, so a
                        // null value asks the data layer for the last zero items. Text that is not
                        // a number still throws, and the outer handler catches it.
                        list.AddRange(Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetLastJournalItems(Convert.ToInt32(filterValue)));
                        break;
                    default:
                        // An unrecognised filter type is logged and yields an empty list, not an
                        // exception.
                        loggerHistory.Error("HomeServerHistory GetJournalItems - unknown filter type (" + filterType + ")");
                        break;
                }


                foreach (MessageItemBO msg in list)
                {
                    // The numeric MessageID becomes a string here. AcknowledgeAlerts parses it
                    // back with int.Parse, so clients must return the ID unchanged.
                    result.Add(new JournalEntryData(
                                    msg.MessageID.ToString(),
                                    msg.MessageType,
                                    msg.MessageDate,
                                    msg.MessageSource,
                                    msg.MessageCategory,
                                    msg.MessageSeverity,
                                    msg.MesageInfoCameraArchiveID,
                                    msg.MessageInfoTextID,
                                    msg.MessageInfoTextValue));
                }
            }
            catch (Exception exc)
            {
                loggerHistory.Error("HomeServerHistory GetJournalItems", exc);
            }

            return result;
        }

        // Rebuilds a business object for each entry with its state set to AlertState.Validated,
        // persists them in one call and then publishes one AcknowledgeEventActionMessage carrying
        // all of them. A null list, an ID that is not a number, or a data-layer failure is logged
        // and stops the method before the message is fired, so subscribers are told only after the
        // write succeeded.
        public void AcknowledgeAlerts(List<JournalEntryData> alerts)
        {
            if (loggerHistory.IsDebugEnabled) { loggerHistory.Debug("IHistory AcknowledgeAlerts"); }

            try
            {
                List<MessageItemBO> listItems = new List<MessageItemBO>();
                foreach (JournalEntryData entry in alerts)
                {
                    // Every field is copied back from the entry, so the stored record receives the
                    // values the client sent, together with the Validated state.
                    listItems.Add(new MessageItemBO(int.Parse(entry.ID), entry.Date, entry.JournalType, entry.Source, entry.Category, entry.Severity, entry.InfoCameraArchiveID, entry.InfoTextID, entry.InfoTextValue, AlertState.Validated));
                }

                // acknowledge items in journal
                IDALJournal journal = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer;
                // Persisting comes before FireMessage on purpose: if this call throws, no
                // acknowledge event is raised for items that were not stored.
                journal.AcknowledgeAlerts(listItems);

                // The message constructor takes a list of object, and a List<MessageItemBO> cannot
                // be passed as one, so the items are copied into a new list sized to match.
                List<Object> msgItemList = new List<object>(listItems.Count);
                for (int i = 0; i < listItems.Count; i++)
                {
                    msgItemList.Add(listItems[i]);
                }
                FireMessage(new AcknowledgeEventActionMessage(msgItemList));
            }
            catch (Exception exc)
            {
                loggerHistory.Error("HomeServerHistory AcknowledgeAlerts", exc);
            }
        }
        #endregion IHomeServerHistory compliant methods

        #region Common Serialization

        /// <summary>
        /// Filtre suivant la compatibilitée d'une requête <c>GetJournalRequest</c> en  la string filter définie pour la connexion hérité.
        /// </summary>
        /// <param name="itemsSource">List des Objets BO de Journal Item</param>
        /// <param name="filter">filtre string hérité</param>
        GetJournalResult FilterJournalItems(List<MessageItemBO> itemsSource, Dictionary<string, string> filter)
        {
            // Starts with an empty item list and a zero error code, so an empty source or filter
            // still yields a usable result rather than null.
            GetJournalResult journalResult = new GetJournalResult(new List<MessageItemBO>(), new Result(0, new List<ResultData>()));

            if ((itemsSource == null) || (itemsSource.Count == 0)) return journalResult;
            // Works on a copy, so the RemoveAll calls below never change the caller's list.
            journalResult.JournalItems = new List<MessageItemBO>(itemsSource);

            // With no filter, every source item is returned as it is.
            if ((filter == null) || (filter.Count == 0)) return journalResult;

            // Each present key removes the items that do not match it, so the criteria are
            // combined with AND. For example, items with categories 1, 2 and 2 under the filter
            // Category "2" and Severity "x" keep the two category-2 items, set ErrorCode to -1 and
            // add one ResultData for the bad severity.
            if (filter.ContainsKey("Category"))
            {
                try
                {
                    // A value that is not an integer skips this criterion entirely, so the items
                    // are not filtered by category. The error is recorded in the result and
                    // filtering goes on with the other keys.
                    int categ = int.Parse(filter["Category"]);
                    journalResult.JournalItems.RemoveAll(i => (int)i.MessageCategory != categ);
                }
                catch (Exception) 
                { 
                    journalResult.RequestResult.ErrorCode = -1;
                    journalResult.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, "Criterion: " + filter["Category"], (int)UserErrorCode.InvalidCriterion));
                    logger.ErrorFormat("ClearJournal. Invalid criterion: {0} = {1}", "Category", filter["Category"]);
                }
            }
            if (filter.ContainsKey("DateNewer"))
            {                
                // No handler surrounds this deserialization, so a value it cannot read makes the
                // exception leave FilterJournalItems.
                DateTime date = m_Serializer.Deserialize<DateTime>(filter["DateNewer"]);
                // Removes only items strictly older than the date, so an item stamped exactly at
                // the date is kept.
                journalResult.JournalItems.RemoveAll(i => i.MessageDate < date);
            }

            if (filter.ContainsKey("DateOlder"))
            {
                DateTime date = m_Serializer.Deserialize<DateTime>(filter["DateOlder"]);
                // Removes only items strictly newer than the date, so together with DateNewer both
                // end points of the range are kept.
                journalResult.JournalItems.RemoveAll(i => i.MessageDate > date);
            }
            if (filter.ContainsKey("Severity"))
            {
                try
                {
                    int severity = int.Parse(filter["Severity"]);
                    journalResult.JournalItems.RemoveAll(i => (int)i.MessageSeverity != severity);
                }
                catch (Exception) 
                {
                    journalResult.RequestResult.ErrorCode = -1;
                    journalResult.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, "Criterion: " + filter["Severity"], (int)UserErrorCode.InvalidCriterion));
                    logger.ErrorFormat("ClearJournal. Invalid criterion: {0} = {1}", "Severity", filter["Severity"]);
                }
            }
            if (filter.ContainsKey("Type"))
            {
                try
                {
                    // Compared against the underlying integer of MessageType, so the value must be
                    // the numeric code and not the member name.
                    int type = int.Parse(filter["Type"]);
                    journalResult.JournalItems.RemoveAll(i => (int)i.MessageType != type);
                }
                catch (Exception) 
                {
                    journalResult.RequestResult.ErrorCode = -1;
                    journalResult.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, "Criterion: " + filter["Type"], (int)UserErrorCode.InvalidCriterion));
                    logger.ErrorFormat("ClearJournal. Invalid criterion: {0} = {1}", "Type", filter["Type"]);
                }
            }
            if (filter.ContainsKey("Source"))
            {
                // Uses string inequality, which is ordinal and case-sensitive, so "Door" and
                // "door" are different sources.
                journalResult.JournalItems.RemoveAll(i => i.MessageSource != filter["Source"]);
            }
   
            return journalResult;
        }

        // With no criteria, it returns the whole journal. Otherwise it runs one data-layer query
        // per criterion and appends each result, so criteria are combined as a concatenation, not
        // an intersection. For example, Severity "2" followed by Source "Door" returns the
        // severity-2 items and then the Door items, and an item matching both appears twice.
        // Errors never throw; they are reported through RequestResult.
        public GetJournalResult GetJournal(JournalFiltersRequest request)
        {
            // JournalItems starts as null. In the no-criteria branch it stays null if the data
            // layer fails, and ErrorCode is then DBError.
            GetJournalResult res = new GetJournalResult(null, new Result(0, new List<ResultData>()));

            #region request is null
            
            if ((request == null) || (request.Criteria == null) || (request.Criteria.Count == 0))
            {
                try
                {
                    res.JournalItems = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems();
                }
                catch (Exception) { res.RequestResult.ErrorCode = (int)UserErrorCode.DBError; }
            }
            
            #endregion
            
            #region request isn't null
            
            else
            {
                // Set before the loop, so with criteria present the returned list is never null,
                // even when every criterion fails.
                res.JournalItems = new List<MessageItemBO>();
                // Since Criteria is processed as a list, a key can appear more than once, and each
                // occurrence runs its own query. Each failing criterion overwrites ErrorCode, so
                // the final code reflects the last failure, while ResultSet gathers one entry for
                // each criterion that is reported there.
                request.Criteria.ForEach(crit =>
                    {
                        // A criterion with an empty key or an empty value is skipped without any
                        // error being reported.
                        if ((!string.IsNullOrEmpty(crit.Key)) && (!string.IsNullOrEmpty(crit.Value)))
                        {
                            // Reset for each criterion, so a failed query adds nothing rather than
                            // repeating the previous criterion's items.
                            List<MessageItemBO> items = null;
                            switch (crit.Key)
                            {
                                #region ItemId
                                case "ItemId":
                                    try
                                    {
                                        // The inner handler catches every exception type, so a
                                        // failure in the data-layer call is also recorded here as
                                        // an invalid criterion, and the outer DBError handler is
                                        // not reached.
                                        try
                                        {
                                            int id = int.Parse(crit.Value);
                                            items = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems(id);
                                        }
                                        catch (Exception) 
                                        {
                                            res.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                            // This case and the default case set ErrorCode to the
                                            // InvalidCriterion value, while Category, Severity and
                                            // Type set -1, so callers can see both codes for the
                                            // same kind of error.
                                            res.RequestResult.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                                            logger.ErrorFormat("GetJournal. Invalid criterion: {0} = {1}", "ItemId", crit.Value);
                                        }        
                                    }
                                    catch (Exception) { res.RequestResult.ErrorCode = (int)UserErrorCode.DBError; }
                                    
                                    break;

                                #endregion
                                #region Category
                                
                                case "Category":
                                    try
                                    {
                                        try
                                        {
                                            int category = int.Parse(crit.Value);
                                            // Any integer is cast without being checked against
                                            // the defined JournalCategory members.
                                            items = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItemsByCategory((JournalCategory)category);
                                        }
                                        catch (Exception)
                                        {
                                            res.RequestResult.ErrorCode = -1;
                                            res.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                            logger.ErrorFormat("GetJournal. Invalid criterion: {0} = {1}", "Category", crit.Value);
                                        }        
                                    }
                                    catch (Exception) { res.RequestResult.ErrorCode = (int)UserErrorCode.DBError; }
                                
                                    break;

                                #endregion
                                #region DateNewer
                                
                                case "DateNewer":
                                    try
                                    {
                                        // A value the serializer cannot read is reported as
                                        // DBError, not as an invalid criterion, because this case
                                        // has only the single handler.
                                        DateTime date = m_Serializer.Deserialize<DateTime>(crit.Value);
                                        // Uses the same date overload of the data layer as the
                                        // Date filter in GetJournalItems.
                                        items = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems(date);
                                    }
                                    catch (Exception) { res.RequestResult.ErrorCode = (int)UserErrorCode.DBError; }
                                
                                    break;

                                #endregion
                                #region Severity
                                
                                case "Severity":
                                    try
                                    {
                                        try
                                        {
                                            int severity = int.Parse(crit.Value);
                                            // Unlike GetJournalItems, severity is given here as
                                            // the numeric code, not the member name.
                                            items = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems((Severity)severity);
                                        }
                                        catch (Exception)
                                        {
                                            res.RequestResult.ErrorCode = -1;
                                            res.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                            logger.ErrorFormat("GetJournal. Invalid criterion: {0} = {1}", "Severity", crit.Value);
                                        }        
                                    }
                                    catch (Exception) { res.RequestResult.ErrorCode = (int)UserErrorCode.DBError; }
                                
                                    break;

                                #endregion
                                #region Type
                                
                                case "Type":
                                    try
                                    {
                                        try
                                        {
                                            int type = int.Parse(crit.Value);
                                            // Type is also given here as a numeric code cast to
                                            // JournalItemType.
                                            items = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItems((JournalItemType)type);
                                        }
                                        catch (Exception)
                                        {
                                            res.RequestResult.ErrorCode = -1;
                                            res.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                            logger.ErrorFormat("GetJournal. Invalid criterion: {0} = {1}", "Type", crit.Value);
                                        }        
                                    }
                                    catch (Exception) { res.RequestResult.ErrorCode = (int)UserErrorCode.DBError; }

                                    break;

                                #endregion
                                #region Source
                                
                                case "Source":
                                    try
                                    {
                                        // The source string goes to the data layer as it is, so
                                        // how it is matched depends on that query.
                                        items = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetJournalItemsBySource(crit.Value);
                                    }
                                    catch (Exception) { res.RequestResult.ErrorCode = (int)UserErrorCode.DBError; }

                                    break;
                                #endregion
                                #region default treatment
                                default:
                                    // Any key not listed above lands here, including "DateOlder",
                                    // which only FilterJournalItems understands. It is reported as
                                    // an invalid criterion, and the other criteria are still
                                    // processed.
                                    res.RequestResult.ResultSet.Add(new ResultData("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                    res.RequestResult.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                                    logger.ErrorFormat("GetJournal. Unknown criterion: {0} = {1}", crit.Key, crit.Value);
                                    break;
                                #endregion
                            }
                            // end of switch
                            
                            if (items != null) res.JournalItems.AddRange(items);
                        }
                    });
            }
            // Partial success is possible: items from the criteria that succeeded are returned
            // together with the error code and the details of the ones that failed.
            return res;
            #endregion
        }
        
        #endregion
	}
}
