/*
 * Handles journal deletion, server log retrieval, object modification tracking, house status
 * storage, database size and KNX controller setup for the home server. Most methods pass their
 * arguments straight to DALAccessor.Instance.DataLayer or HistoryDataLayer. KNX operations first
 * look up the field bus controller through m_Core["DeviceEngine"], indexed by
 * FieldBusType.KnxFieldBus. Errors are handled in three ways: the journal methods turn them into
 * result codes or log entries, the house status, database and KNX configuration methods log and
 * rethrow, and GetServerLogFile returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using Braroren.Framework.IO.Compression;
using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.Controllers.AbstractDeviceController;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Manager subscriber and messager for all device store in DataBase
    /// </summary>
    public partial class HomeServerDevice :
        ASubscriber,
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
        ISecurityDeviceService
        ,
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
        #region History services methods
        /// <summary>
        /// Builds a Result from the request's criteria, where each key/value pair becomes one
        /// delete call. If there are no criteria at all, the whole journal is deleted instead.
        /// </summary>
        public Result ClearJournal (JournalFiltersRequest request)
        {
            #region Result variable
            // ErrorCode starts at 0 and is only ever overwritten, never reset, so the last failing
            // criterion decides the final code. For example, ItemId="12a" followed by a successful
            // Source criterion still returns InvalidCriterion.
            Result res = new Result (0, new List<ResultData>());
            #endregion

            #region Input check
            // Clears all Journal Items
            if (request == null || request.Criteria == null || request.Criteria.Count == 0) {
                // A null request, a null criteria list and an empty criteria list are all handled
                // alike, as a request to clear everything.
                try {
                    DALAccessor.Instance.DataLayer.ClearJournalItems ();
                } catch (Exception) {
                    // If the full clear fails, only the code is set, and the result set stays
                    // empty.
                    res.ErrorCode = (int)UserErrorCode.DBError;
                }
            } else {
                // Criteria run one after another in list order, and deletions that already ran are
                // not undone when a later criterion fails. Pairs with an empty or null key or
                // value are skipped silently, with no error recorded.
                request.Criteria.ForEach ((crit) => {
                    if (!string.IsNullOrEmpty (crit.Key) && !string.IsNullOrEmpty (crit.Value)) {
                        switch (crit.Key) {
                        case "ItemId":
                            try {
                                try {
                                    // int.Parse uses the current culture and throws on non-numeric
                                    // or out-of-range text. Any exception raised by the parse or
                                    // by the removal lands in the inner catch below, so both kinds
                                    // are reported as InvalidCriterion.
                                    int id = int.Parse (crit.Value);
                                    DALAccessor.Instance.DataLayer.RemoveJournalItem (id);
                                } catch (Exception) {
                                    // The entry records the raw pair as text, e.g. "Criterion:
                                    // ItemId = 12a", so the caller can see which criterion was
                                    // rejected.
                                    res.ResultSet.Add (new ResultData ("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                    res.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                                    logger.ErrorFormat("ClearJournal. Invalid criterion: {0} = {1}", "ItemId", crit.Value);
                                }
                            } catch (Exception) {
                                res.ErrorCode = (int)UserErrorCode.DBError;
                            }
                            break;
                        // Category, Severity and Type all parse the value as an integer and cast
                        // it to the enum. A cast in C# does not check that the number is a defined
                        // member, so an undefined number still reaches the data layer.
                        case "Category":
                            try {
                                try {
                                    int category = int.Parse (crit.Value);
                                    DALAccessor.Instance.DataLayer.RemoveJournalItemsByCategory ((JournalCategory)category);
                                } catch (Exception) {
                                    // For this key the overall ErrorCode becomes
                                    // StandardUserError, while the entry added to the result set
                                    // carries InvalidCriterion.
                                    res.ErrorCode = (int)UserErrorCode.StandardUserError;
                                    res.ResultSet.Add (new ResultData ("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                    logger.ErrorFormat("ClearJournal. Invalid criterion: {0} = {1}", "Category", crit.Value);
                                }
                            } catch (Exception) {
                                res.ErrorCode = (int)UserErrorCode.DBError;
                            }
                            break;
                        // The date is read with m_Serializer rather than parsed, so the value must
                        // be in the format that serializer produces for DateTime.
                        case "DateOlder":
                            try {
                                DateTime date = m_Serializer.Deserialize<DateTime> (crit.Value);
                                DALAccessor.Instance.DataLayer.RemoveJournalItems (date);
                            } catch (Exception) {
                                // A bad date and a database failure both end up here, giving
                                // DBError with no entry in the result set.
                                res.ErrorCode = (int)UserErrorCode.DBError;
                            }
                            break;
                        case "Severity":
                            try {
                                try {
                                    int severity = int.Parse (crit.Value);
                                    DALAccessor.Instance.DataLayer.RemoveJournalItems ((Severity)severity);
                                } catch (Exception) {
                                    // Same handling as Category: StandardUserError overall, and
                                    // InvalidCriterion on the entry.
                                    res.ErrorCode = (int)UserErrorCode.StandardUserError;
                                    res.ResultSet.Add (new ResultData ("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                    logger.ErrorFormat("ClearJournal. Invalid criterion: {0} = {1}", "Severity", crit.Value);
                                }
                            } catch (Exception) {
                                res.ErrorCode = (int)UserErrorCode.DBError;
                            }
                            break;
                        case "Type":
                            try {
                                try {
                                    int type = int.Parse (crit.Value);
                                    // The integer is cast to JournalItemType and passed to the
                                    // RemoveJournalItems overload for that enum.
                                    DALAccessor.Instance.DataLayer.RemoveJournalItems ((JournalItemType)type);
                                } catch (Exception) {
                                    res.ErrorCode = (int)UserErrorCode.StandardUserError;
                                    res.ResultSet.Add (new ResultData ("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                                    logger.ErrorFormat("GetJournal. Invalid criterion: {0} = {1}", "Type", crit.Value);
                                }
                            } catch (Exception) {
                                res.ErrorCode = (int)UserErrorCode.DBError;
                            }
                            break;
                        case "Source":
                            try {
                                // The value goes to the data layer as raw text with no parsing, so
                                // only a data layer exception can fail this case.
                                DALAccessor.Instance.DataLayer.RemoveJournalItemsBySource (crit.Value);
                            } catch (Exception) {
                                res.ErrorCode = (int)UserErrorCode.DBError;
                            }
                            break;
                        default:
                            // An unknown key is recorded and logged, but the remaining criteria
                            // are still processed.
                            res.ResultSet.Add (new ResultData ("Journal items filtering", ElementType.Journal, string.Format("Criterion: {0} = {1}", crit.Key, crit.Value), (int)UserErrorCode.InvalidCriterion));
                            res.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                            logger.ErrorFormat("ClearJournal. Unknown criterion: {0} = {1}", crit.Key, crit.Value);
                            break;
                        }
                    }
                });
            }
            #endregion

            return res;
        }

        /// <see cref="Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IHistoryService"/>
        public void ClearJournalItems (JournalItemFilterType filterType, string filterValue)
        {
            // The IsDebugEnabled check avoids building the message when debug logging is off.
            if (loggerHistory.IsDebugEnabled) { loggerHistory.Debug("IHistory ClearJournalItems"); }
            
            // The single outer catch logs any failure and swallows it, so the caller gets no
            // signal that the delete failed.
            try {
                switch (filterType)
                {
                // All clears the journal no matter what filterValue holds.
                case JournalItemFilterType.All:
                    DALAccessor.Instance.DataLayer.ClearJournalItems();
                    break;
                    
                case JournalItemFilterType.Date:
                    // The whole journal is loaded, and each item is formatted as "yyyy/MM/dd
                    // HH:mm:ss" with the invariant culture. That fixed-width, largest-unit-first
                    // format makes string order follow time order when filterValue uses the same
                    // layout. An item is deleted when filterValue sorts after its date. A null
                    // filterValue throws once there is at least one item, and the outer catch
                    // handles it.
                    List<MessageItemBO> byDate = DALAccessor.Instance.DataLayer.GetJournalItems();

                    // remove messages dated before the filter value
                    foreach (MessageItemBO messageItem in byDate.FindAll(message => filterValue.CompareTo(message.MessageDate.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)) > 0)) {
                        // Each matching item is removed with its own data layer call, by
                        // MessageID.
                        DALAccessor.Instance.DataLayer.RemoveJournalItem(messageItem.MessageID);
                    }
                    break;

                case JournalItemFilterType.EventType:
                    // filterValue must be the exact, case-sensitive name of a JournalItemType
                    // member, because it is looked up as a public static field by reflection. An
                    // unknown name makes GetField return null, and the GetValue call then throws,
                    // which the outer catch logs.
                    DALAccessor.Instance.DataLayer.RemoveJournalItems((JournalItemType)typeof(JournalItemType).GetField (filterValue).GetValue (null));
                    break;
                    
                case JournalItemFilterType.Id:
                    // Id text that is not an integer throws from int.Parse, and the outer catch
                    // logs it.
                    DALAccessor.Instance.DataLayer.RemoveJournalItem(int.Parse(filterValue));
                    break;

                case JournalItemFilterType.Category:
                    // Category is the only case that handles its own parse errors. Format and
                    // overflow errors are logged to logger rather than loggerHistory, and an empty
                    // value deletes nothing.
                    int categoryValue;
                    try {
                        if (!String.IsNullOrEmpty(filterValue)) {
                            categoryValue = int.Parse(filterValue);
                            DALAccessor.Instance.DataLayer.RemoveJournalItemsByCategory((JournalCategory)categoryValue);
                        }
                    } catch (System.FormatException fex) {
                        logger.Error("HomeServerHistory GetJournalItems case JournalItemFilterType.Category", fex);
                    } catch (System.OverflowException oex) {
                        logger.Error("HomeServerHistory GetJournalItems case JournalItemFilterType.Category", oex);
                    }
                    break;
                    
                case JournalItemFilterType.Severity:
                    // Severity is resolved by member name through reflection, in the same way as
                    // EventType.
                    DALAccessor.Instance.DataLayer.RemoveJournalItems((Severity)typeof(Severity).GetField (filterValue).GetValue (null));
                    break;
                    
                case JournalItemFilterType.Source:
                    // Source is passed through as raw text.
                    DALAccessor.Instance.DataLayer.RemoveJournalItemsBySource(filterValue);
                    break;
                    
                default:
                    // An unknown filter type deletes nothing and only writes a log entry.
                    loggerHistory.Error("HomeServerHistory ClearJournalItems - unknown filter type (" + filterType + ")");
                    break;
                }
            } catch (Exception ex) {
                loggerHistory.Error("HomeServerHistory ClearJournalItems", ex);
             }
        }
        #endregion

        #region Diagnostics
        /// <summary>
        /// Returns the log contents in a new MemoryStream, or null when the log file does not exist
        /// or any step fails.
        /// </summary>
        public MemoryStream GetServerLogFile ()
        {
            // The path is built from the server directory with fixed Windows-style backslash
            // separators.
            string logPath = m_Core.HomeAutomationServerDirectory + @"\Logs\domoveaServer.log";
            MemoryStream memoryStream = null;
            
            try {
                if(File.Exists(logPath)) {
                    // File.Copy without the overwrite flag needs the ".tmp" name to be free.
                    // Otherwise it throws, and the catch leaves the result null.
                    File.Copy(logPath, logPath + ".tmp");  //Use temporary file as copy file bug
                    using (FileStream fileStream = new FileStream(logPath + ".tmp", FileMode.Open, FileAccess.Read, FileShare.Read)) {
                        memoryStream = new MemoryStream();
                        // The buffer is sized to the whole file and filled by a single Read call,
                        // so the entire log is held in memory.
                        byte[] bytes = new byte[fileStream.Length];
                        fileStream.Read(bytes, 0, bytes.Length);
                        // After Write, the stream's position is at its end, so a caller must
                        // rewind it or use ToArray to read the content.
                        memoryStream.Write(bytes, 0, Convert.ToInt32(fileStream.Length));
                    }
                    
                    // The copy is deleted only after its FileStream has been closed by the using
                    // block.
                    File.Delete(logPath + ".tmp");
                }
                
            } catch (Exception ex) {
                loggerHistory.Error("HomeServerHistory GetServerLogFile", ex);
            }

            return memoryStream;
        }
        #endregion                
        
        #region IMetaDataService methods

        public TimeSpan GetCurrentObjectModificationTimeSpan ()
        {
            TimeSpan lastModification = new TimeSpan (0, 0, 0);
            // The zero TimeSpan above is replaced by the value from the history data layer. That
            // value is the mark callers later pass to GetLastObjectModifications.
            lastModification = DALAccessor.Instance.HistoryDataLayer.GetCurrentTimeSpan ();

            return lastModification;
        }
        
        public List<ObjectModificationData> GetLastObjectModifications (TimeSpan lastModificationMark)
        {
            List<ObjectModificationData> lastWriteTimeSpan = null;
            List<ObjectModification> modifications = DALAccessor.Instance.HistoryDataLayer.GetLastObjectModifications (lastModificationMark);
            // Each history record is reduced to its Id and ObjType for the data contract, and the
            // order from the data layer is kept.
            lastWriteTimeSpan = modifications.ConvertAll(objMod => new ObjectModificationData(objMod.Id, objMod.ObjType));
            
            return lastWriteTimeSpan;
        }
        
        public List<ObjectModificationData> GetLastObjectModificationsByIds (TimeSpan lastModificationMark, Dictionary<ObjectType, List<string>> typeIds)
        {
            List<ObjectModificationData> lastWriteTimeSpan = null;
            // Does the same as GetLastObjectModifications, but limits the query to the ids listed
            // for each ObjectType in typeIds.
            List<ObjectModification> modifications = DALAccessor.Instance.HistoryDataLayer.GetLastObjectModificationsByIds (lastModificationMark, typeIds);
            lastWriteTimeSpan = modifications.ConvertAll(objMod => new ObjectModificationData(objMod.Id, objMod.ObjType));
            
            return lastWriteTimeSpan;
        }

        /// <summary>
        /// Event for all camera archives clear.
        /// </summary>
        private void FireAllCameraArchivesClear()
        {
            // Checking for null skips the call when no handler is attached, instead of throwing.
            if (m_AllCameraArchivesCleared != null)
            {
                m_AllCameraArchivesCleared();
            }
        }

        /// <summary>
        /// Event for Camera clear by urn.
        /// </summary>
        private void FireAllCameraArchivesClearByUrn(string urn) 
        {
            // A null or empty urn raises nothing, so handlers only receive non-empty urns.
            if(!string.IsNullOrEmpty(urn)) {
                if (m_AllCameraArchivesClearedByUrn != null)
                {
                    m_AllCameraArchivesClearedByUrn(urn);
                }
            }
        }

        #endregion

        #region Database services methods
        #region House Status methods
        public void AddHouseStatusSequence (int houseStatusID, int sequenceID, int start, int stop, bool allowed)
        {
            try {
                // The house status methods below each forward to the data layer, log to
                // loggerHouse on failure and then rethrow, so callers still see the exception.
                DALAccessor.Instance.DataLayer.AddHouseStatusSequence (houseStatusID, sequenceID, start, stop, allowed);
            } catch (Exception ex) {
                loggerHouse.Error("HomeServerConfigurationDevice AddHouseStatusSequence", ex);                
                throw ex;
            }
        }
        /// <see cref="Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IHomeServer"/>
        public List<HouseStatusSequenceBO> GetHouseStatusSequence (int houseStatusID)
        {
            // The empty list is replaced by whatever the data layer returns, so the caller gets
            // that value directly.
            List<HouseStatusSequenceBO> houseStatusSequenceList = new List<HouseStatusSequenceBO>();

            try {
                houseStatusSequenceList   = DALAccessor.Instance.DataLayer.GetHouseStatusSequencesByID (houseStatusID);
            } catch (Exception ex) {
                loggerHouse.Error("HomeServerConfigurationDevice GetHouseStatusSequence(int id)", ex);
                throw ex;
            }

            return houseStatusSequenceList;
        }
        public void SetHouseStatusSequence (int houseStatusID, int sequenceID, int start, int stop, bool allowed)
        {
            try {
                DALAccessor.Instance.DataLayer.SetHouseStatusSequence (houseStatusID, sequenceID, start, stop, allowed);
            } catch (Exception ex) {
                loggerHouse.Error("HomeServerConfigurationDevice GetHouseStatusSequences", ex);
                throw ex;
            }
        }
        public List<HouseStatusSequenceBO> GetHouseStatusSequences ()
        {
            List<HouseStatusSequenceBO> houseStatusSequenceList = new List<HouseStatusSequenceBO>();

            try {
                houseStatusSequenceList   = DALAccessor.Instance.DataLayer.GetHouseStatusSequences ();
            } catch (Exception ex) {
                loggerHouse.Error("HomeServerConfigurationDevice GetHouseStatusSequences", ex);
                throw ex;
            }

            return houseStatusSequenceList;
        }
        public void RemoveHouseStatusSequence (int houseStatusID, int sequenceID)
        {
            try {
                DALAccessor.Instance.DataLayer.RemoveHouseStatusSequence (houseStatusID, sequenceID);
            } catch (Exception ex) {
                loggerHouse.Error("HomeServerConfigurationDevice RemoveHouseStatusSequence", ex);
                throw ex;
            }
        }
        public void RemoveAllHouseStatusSequences (int houseStatusID)
        {
            try {
                DALAccessor.Instance.DataLayer.RemoveAllHouseStatusSequences (houseStatusID);
            } catch (Exception ex) {
                loggerHouse.Error("HomeServerConfigurationDevice RemoveHouseStatusSequence", ex);
                throw ex;
            }
        }
        public void SetHouseStatusInstance (HouseStatusInstanceBO houseStatusInstance)
        {
            try {
                DALAccessor.Instance.DataLayer.SetHouseStatusInstance (houseStatusInstance);
            } catch (Exception ex) {
                loggerHouse.Error("ERROR : HomeServerConfigurationDevice SetHouseStatusInstance", ex);
                throw ex;
            }
        }
        public HouseStatusInstanceData GetHouseStatusInstance (int houseStatusInstanceID)
        {
            // The BO is wrapped in a HouseStatusInstanceData container. The wrapper is created
            // even before the lookup runs.
            HouseStatusInstanceData returnedValue = new HouseStatusInstanceData();

            try {
                returnedValue.HouseStatusInstance = DALAccessor.Instance.DataLayer.GetHouseStatusInstanceByID (houseStatusInstanceID);
            } catch(Exception ex) {
                loggerHouse.Error("ERROR : HomeServerConfigurationDevice GetHouseStatusInstance", ex);
                throw ex;
            }

            return returnedValue;
        }
        public List<HouseStatusInstanceBO> GetHouseStatusInstances ()
        {
            // Stays null only if the data layer call throws, and in that case the exception is
            // rethrown rather than returned.
            List<HouseStatusInstanceBO> houseStatusInstances = null;

            try {
                houseStatusInstances = DALAccessor.Instance.DataLayer.GetHouseStatusInstances ();
            } catch (Exception ex) {
                loggerHouse.Error("ERROR : HomeServerConfigurationDevice houseStatusInstances", ex);
                throw ex;
            }

            return houseStatusInstances;
        }
        #endregion

        #region Database
        public long GetDatabaseSize()
        {
            long returnedSize = 0;
            // The size is read from a fixed database file under the server's Data folder.
            string filename = m_Core.HomeAutomationServerDirectory + @"\Data\DataBase.sdf";

            try {
                // The FileInfo constructor does not check that the file exists. Reading Length on
                // a missing file throws FileNotFoundException, which is logged and rethrown.
                FileInfo info = new FileInfo(filename);
                if (info != null) {
                    returnedSize = info.Length;
                }
            } catch (Exception ex) {
                loggerHouse.Error("ERROR : HomeServerConfigurationDevice GetDatabaseSize", ex);
                throw ex;
            }

            return returnedSize;
        }
        #endregion
        #endregion

        #region IHomeServerKnx

        #region PUBLIC METHODS

        public DeviceBO KnxAddDevice (string name, string icon, string urn, System.Xml.XmlElement configuration, string deviceType, List<int> groupID, BasicType baseType, string description, int publicationScope)
        {
            DeviceBO newDevice = new DeviceBO();
            try {
                // The device count is checked before insertion. Reaching the limit throws
                // DALExceptionMaxElementReached with the limit in its message, and the catch below
                // logs it and rethrows it.
                if (DALAccessor.Instance.DataLayer.GetNumberOfDevices() >= MAX_NUMBER_OF_DEVICES) {
                    throw new DALExceptionMaxElementReached("MAX_NUMBER_OF_DEVICES " + MAX_NUMBER_OF_DEVICES);
                }

                // get configuration xml from popexml element
                XmlDocument doc = new XmlDocument ();
                // A null configuration leaves the XmlDocument empty, and that empty document is
                // still passed to AddDevice.
                if (configuration != null) {
                    // Reparsing OuterXml copies the element into a standalone document that is
                    // separate from the caller's document.
                    doc.LoadXml (configuration.OuterXml);
                }

                // The base type is stored by its enum name through EnumTools.GetName, and the
                // field bus is always KNX here.
                newDevice = DALAccessor.Instance.DataLayer.AddDevice(name, icon, urn, doc, deviceType, groupID, EnumTools.GetName(baseType), FieldBusType.KnxFieldBus, description, publicationScope);
            } catch (Exception ex) {
                loggerKnx.Error("IKnxDevicesConfigurationService.KnxAddDevice()", ex);
                throw ex;
            }

            return newDevice;
        }

        public KnxClockConfigurationBO GetClockConfiguration ()
        {
            // The "as" cast yields null if the registered KNX controller is not a
            // KnxDeviceController, and the next call would then throw. This method has no catch of
            // its own.
            KnxDeviceController controller = ((IDeviceEngine)m_Core["DeviceEngine"]) [FieldBusType.KnxFieldBus] as KnxDeviceController;
            
            return controller.GetClockConfiguration();
        }

        public void SetClockConfiguration(KnxClockConfigurationBO clockConfig)
        {
            KnxDeviceController controller = ((IDeviceEngine)m_Core["DeviceEngine"]) [FieldBusType.KnxFieldBus] as KnxDeviceController;
            
            controller.SetClockConfiguration(clockConfig);
        }
        
        public void KnxConnect (string portName)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            // Connect takes its settings as a name/value dictionary, and only the port name is
            // supplied under KnxDeviceController.PORTNAME_PARAMETER.
            param.Add(KnxDeviceController.PORTNAME_PARAMETER, portName);
            KnxDeviceController controller = (((IDeviceEngine)m_Core["DeviceEngine"]) [FieldBusType.KnxFieldBus]) as KnxDeviceController;
            controller.Connect(param);
        }

        public void KnxDisconnect ()
        {
            // Disconnect is called on the engine's entry for the KNX bus without casting it to
            // KnxDeviceController.
            try {
                ((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KnxFieldBus].Disconnect ();
            } catch (Exception ex) {
                loggerKnx.Error("IKnxDevicesConfigurationService.KnxDisconnect()", ex);
                throw ex;
            }
        }

        public void KnxSetControllerPhysicalAddress (string newPhysicalAddress)
        {
            try {
                ((IDeviceEngine)m_Core["DeviceEngine"]) [FieldBusType.KnxFieldBus].SetPhysicalAddress (newPhysicalAddress);
                // The journal message is sent only after SetPhysicalAddress returns, so a failed
                // change logs an error but produces no journal event.
                FireMessage (new AddEventActionMessage (JournalItemType.OperationInformation, DateTime.Now, JournalCategory.DevicesEngine, Severity.Critical, string.Empty, string.Empty, JournalTypeID.KNXP_SET_PHYSICAL_ADDRESS, newPhysicalAddress, AlertState.None));
            } catch (Exception ex) {
                loggerKnx.Error("IKnxDevicesConfigurationService.KnxSetControllerPhysicalAddress()", ex);
                throw ex;
            }
        }

        public ControllerStatusData KnxGetControllerStatus ()
        {
            ControllerStatusData returnedData = new ControllerStatusData();

            try {
                // The status is assembled from four separate reads, and the controller is looked
                // up again for each one. If a read throws, the data already gathered is discarded
                // and the error is logged and rethrown.
                returnedData.Status = ((IDeviceEngine)m_Core["DeviceEngine"]) [FieldBusType.KnxFieldBus].GetControllerState ();
                // GetKnxPortName fills PortName directly through an out argument on the result's
                // field.
                GetKnxPortName (out returnedData.PortName);                
                returnedData.Version = ((IDeviceEngine)m_Core["DeviceEngine"])[ FieldBusType.KnxFieldBus].Version;
                returnedData.PhysicalAddress = ((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KnxFieldBus].PhysicalAddress;
            } catch (Exception ex) {
                loggerKnx.Error(DateTime.Now + " IKnxDevicesConfigurationService.KnxGetControllerStatus() : ", ex);
                throw ex;
            }

            return returnedData;
        }
        #endregion
        #endregion
    }
}
