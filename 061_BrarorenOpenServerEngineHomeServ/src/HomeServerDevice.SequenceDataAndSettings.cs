/*
 * Exposes the server's sequence-configuration and settings operations to callers of the home
 * server device. Most members pass their arguments to the data layer singleton at
 * DALAccessor.Instance.DataLayer, or to an engine looked up by name in m_Core, then log any
 * failure and rethrow it. The settings members read the stored server record to build
 * client-facing data and compute sun times with TimeExtendedInfo. They also assemble server
 * information, including an OS version string and daylight-saving periods that are cached in
 * m_OsVersionPC and m_SummerTimePeriods after the first computation. The name, currency and
 * location setters read the whole server record and write it back with one group of fields
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Reflection;
using System.Xml;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.DAL.DALAccessor;
using log4net;
using Microsoft.Win32;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IEngine
    {
        #region IHomeServerDevice Members

        #region IConfigurationService Members
        /// <summary>
        /// Returns the trigger device address table as the root element of the XML document that
        /// XmlDeviceSerializer builds. On failure nothing is returned, because the exception is
        /// rethrown after logging.
        /// </summary>
        public TriggerDeviceAddressesData GetTriggerDeviceAddresses()
        {
            var triggerDeviceData = new TriggerDeviceAddressesData();
            try
            {
                triggerDeviceData.TriggerDeviceAddresses = XmlDeviceSerializer.GetXmlTriggerDeviceAddresses().DocumentElement;
            }
            catch (Exception ex)
            {
                // Log under the sequence logger, then rethrow so the caller still sees the
                // failure. Every public member in this file repeats this log-then-rethrow shape,
                // but the logger varies.
                loggerSequence.Error("SequenceManager GetTriggerDeviceAddresses", ex);
                throw ex;
            }
            return triggerDeviceData;
        }

        /// <summary>
        /// Deletes one sequence by id directly in the data layer. No engine in m_Core is called
        /// here.
        /// </summary>
        public void RemoveSequence(Int32 sequenceID)
        {
            try
            {
                DALAccessor.Instance.DataLayer.RemoveSequence(sequenceID);

            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager RemoveSequence", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Batch delete. The returned count comes straight from the data layer; an exception is
        /// rethrown rather than turned into a 0 result.
        /// </summary>
        public int RemoveSequences(List<int> sequencesID)
        {
            Int32 result = 0;
            try
            {
                result = DALAccessor.Instance.DataLayer.RemoveSequences(sequencesID);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager RemoveSequences", ex);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Persists the given sequence object, which is passed to the data layer unchanged.
        /// </summary>
        public void SetSequence(SequenceBO sequence)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetSequence(sequence);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager SetSequence", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Unlike the storage calls around it, this goes through the entry registered in m_Core
        /// under "SequenceEngine" and sets the sequence's status to TEST there. The cast fails if
        /// that entry is some other type.
        /// </summary>
        public void TestSequence(Int32 sequenceID)
        {
            try
            {
                ((ISequenceEngine)m_Core["SequenceEngine"]).ChangeSequenceStatus(sequenceID, SequenceStatus.TEST);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager TestSequence", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Reads sequence data from the sequence engine rather than from the data layer used by
        /// GetSequenceDataBOById. The empty list assigned first is replaced by whatever the engine
        /// returns.
        /// </summary>
        public List<SequenceDataBO> GetSequenceDataBO()
        {
            List<SequenceDataBO> result = new List<SequenceDataBO>();
            try
            {
                result = ((ISequenceEngine)m_Core["SequenceEngine"]).GetSequenceData();
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager GetSequenceDataBO ", ex);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Looks up one data item by its own id in storage. The result is null only if the data
        /// layer returns null.
        /// </summary>
        public SequenceDataBO GetSequenceDataBOById(int sequenceDataId)
        {
            SequenceDataBO result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.GetSequenceDataBOById(sequenceDataId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager GetSequenceDataBOById ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Lists the data items that belong to one sequence, read from storage.
        /// </summary>
        public List<SequenceDataBO> GetSequenceDataBOBySequenceId(int sequenceId)
        {
            List<SequenceDataBO> result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.GetSequenceDataBOBySequenceId(sequenceId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager GetSequenceDataBOBySequenceId ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// The three removal methods here differ only in the key: item ids, owning sequence ids or
        /// folder ids. Each passes the list through and returns the data layer's count.
        /// </summary>
        public int RemoveSequenceDataById(List<int> variableId)
        {
            Int32 result = 0;
            try 
            {
                result = DALAccessor.Instance.DataLayer.RemoveSequenceDataById(variableId);
            }
             catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager RemoveSequenceDataById ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Removes every data item owned by any of the given sequence ids and returns the count the
        /// data layer reports.
        /// </summary>
        public int RemoveSequenceDataBySequenceOwnerId(List<int> sequenceId)
        {
            Int32 result = 0;
            try 
            {
                result = DALAccessor.Instance.DataLayer.RemoveSequenceDataBySequenceOwnerId(sequenceId);

            } catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager RemoveSequenceDataBySequenceOwnerId ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Removes data items by the folders that contain them and returns the data layer's count.
        /// </summary>
        public int RemoveSequenceDataByFolderId(List<int> folderId)
        {
            Int32 result = 0;
            try
            {
                result = DALAccessor.Instance.DataLayer.RemoveSequenceDataByFolderId(folderId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager RemoveSequenceDataByFolderId ", ex);
                throw ex;
            }
            return result; 
        }

        /// <summary>
        /// Links an existing data item to a sequence as a global relation. Both ids reach the data
        /// layer unchanged.
        /// </summary>
        public void AddSequenceDataGlobalRelation(int sequenceId, int sequenceDataId)
        {
            try
            {
                DALAccessor.Instance.DataLayer.AddSequenceDataGlobalRelation(sequenceId, sequenceDataId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager AddSequenceDataGlobalRelation ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Creates a data item and returns the object the data layer produced for it. Current
        /// value, default value and type name travel as strings and the subtype as an int, exactly
        /// as given.
        /// </summary>
        public SequenceDataBO AddSequenceData(int dataFolderId, string name, bool constant, string currentValue,
                                               string defaultValue, string dataType, int sequenceId, int dataSubType)
        {
            SequenceDataBO result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.AddSequenceData(dataFolderId, name, constant, currentValue,
                                                                        defaultValue, dataType, sequenceId, dataSubType);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager AddSequenceData ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Writes back a changed data item; nothing is returned.
        /// </summary>
        public void SetSequenceData(SequenceDataBO sequenceData)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetSequenceData(sequenceData);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager SetSequenceData ", ex);
                throw ex;
            }
           
        }

        /// <summary>
        /// The folder members mirror the item members above: list all, get one by id, list by
        /// sequence, remove by ids or owning sequence, add and update.
        /// </summary>
        public List<SequenceDataFolderBO> GetSequenceDataFolders()
        {
            List<SequenceDataFolderBO> result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.GetSequenceDataFolders();
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager GetSequenceDataFolders ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Returns a single folder, or whatever the data layer returns for an unknown id.
        /// </summary>
        public SequenceDataFolderBO GetSequenceDataFolderById(int folderId)
        {
            SequenceDataFolderBO result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.GetSequenceDataFolderById(folderId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager GetSequenceDataFolderById ", ex);
                throw ex;
            }
            return result;
        }

        public List<SequenceDataFolderBO> GetSequenceDataFoldersBySequenceId(int sequenceId)
        {
            List<SequenceDataFolderBO> result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.GetSequenceDataFoldersBySequenceId(sequenceId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager GetSequenceDataFoldersBySequenceId ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Returns the count reported by the data layer for the given folder ids.
        /// </summary>
        public int RemoveSequenceDataFolderById(List<int> folderId)
        {
            Int32 result = 0;
            try
            {
                result = DALAccessor.Instance.DataLayer.RemoveSequenceDataFolderById(folderId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager RemoveSequenceDataFolderById ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Removes every folder owned by any of the given sequence ids.
        /// </summary>
        public int RemoveSequenceDataFoldersBySequenceId(List<int> sequenceId)
        {
            Int32 result = 0;
            try
            {
                result = DALAccessor.Instance.DataLayer.RemoveSequenceDataFoldersBySequenceId(sequenceId);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager RemoveSequenceDataFoldersBySequenceId ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Creates a folder owned by sequenceOwner and returns the stored folder object.
        /// </summary>
        public SequenceDataFolderBO AddSequenceDataFolderBO(string name, bool constant, int sequenceOwner)
        {
            SequenceDataFolderBO result = null; 
            try
            {
                result = DALAccessor.Instance.DataLayer.AddSequenceDataFolderBO(name, constant, sequenceOwner);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager AddSequenceDataFolderBO ", ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Writes back a changed folder.
        /// </summary>
        public void SetSequenceDataFolderBO(SequenceDataFolderBO sequenceDataFolder)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetSequenceDataFolderBO(sequenceDataFolder);
            }
            catch (Exception ex)
            {
                loggerSequence.Error("SequenceManager SetSequenceDataFolderBO ", ex);
                throw ex;
            }
        }
        #endregion


        #region ISettingsService Members

        #region GetAvailableComPorts
        /// <summary>
        /// Returns the serial port names the system currently reports, copied into a new list. When
        /// no ports exist, the list is empty.
        /// </summary>
        public List<string> GetAvailableComPorts()
        {
            var comPortList = new List<string>();
            try
            {
                string[] portsNames = System.IO.Ports.SerialPort.GetPortNames();
                comPortList = new List<string>(portsNames);

            }
            catch (Exception ex)
            {
                loggerSettings.Error("SettingsManager GetAvailableComPorts", ex);
                throw ex;
            }
            return comPortList;
        }
        #endregion GetAvailableComPorts

        #region GetClientRestrictions
        /// <summary>
        /// Copies the password and the two restriction flags from the stored server record into a
        /// transport object.
        /// </summary>
        public ClientRestrictionsData GetClientRestrictions()
        {
            var result = new ClientRestrictionsData();
            try
            {
                ServerBO server = DALAccessor.Instance.DataLayer.GetExDServer();
                result.Password = server.Password;
                result.ClientRestricted = server.ClientRestricted;
                result.ClientSettingsRestricted = server.ClientSettingsRestricted;
            }
            catch (Exception ex)
            {
                loggerSettings.Error("SettingsManager GetClientRestrictions", ex);
                throw ex;
            }
            return result;
        }
        #endregion GetClientRestrictions

        #region GetEphemeride
        /// <summary>
        /// Computes midnight, noon, sunrise and sunset for the given date at the longitude and
        /// latitude stored on the server record. The result therefore changes after
        /// SetEphemerideSettings stores a new location.
        /// </summary>
        public EphemerideInfoData GetEphemeride(DateTime date)
        {
            var result = new EphemerideInfoData();
            try
            {
                ServerBO server = DALAccessor.Instance.DataLayer.GetExDServer();
                TimeInfoContainer timeInfoCont = TimeExtendedInfo.GetTimeInfo(date, server.Longitude, server.Latitude);
                // The input date is echoed back so the caller can match the returned times to the
                // day it asked for.
                result.Date = date;
                result.MidnightTime = timeInfoCont.MidnightTime;
                result.NoonTime = timeInfoCont.NoonTime;
                result.SunriseTime = timeInfoCont.SunriseTime;
                result.SunsetTime = timeInfoCont.SunsetTime;
            }
            catch (Exception ex)
            {
                loggerSettings.Error("SettingsManager GetEphemeride", ex);
                throw ex;
            }
            return result;
        }
        #endregion GetEphemeride

        #region GetEphemerideSettings
        /// <summary>
        /// Returns the stored location, the same longitude and latitude that GetEphemeride uses for
        /// its calculation.
        /// </summary>
        public EphemerideSettingsData GetEphemerideSettings()
        {
            var result = new EphemerideSettingsData();
            try
            {
                ServerBO server = DALAccessor.Instance.DataLayer.GetExDServer();
                result.Longitude = server.Longitude;
                result.Latitude = server.Latitude;
                result.City = server.CityName;
            }
            catch (Exception ex)
            {
                loggerSettings.Error("SettingsManager GetEphemerideSettings", ex);
                throw ex;
            }
            return result;
        }
        #endregion GetEphemerideSettings

        #region GetMaxCameraArchives
        /// <summary>
        /// Reads the archive limit property from the data layer; the try block only adds logging.
        /// </summary>
        public Int32 GetMaxCameraArchives()
        {
            try
            {
                return DALAccessor.Instance.DataLayer.MaxCameraArchiveSize;
            }
            catch (Exception ex)
            {
                loggerSettings.Error("SettingsManager GetMaxCameraArchives", ex);
                throw ex;
            }
        }
        #endregion GetMaxCameraArchives

        #region GetServerInformation

        /// <summary>
        /// Loads the server record and converts it; all field mapping lives in
        /// ConvertToServerInformation.
        /// </summary>
        public ServerInfoData GetServerInformation()
        {
            try
            {
                ServerBOV4 server = DALAccessor.Instance.DataLayer.GetExDServer();
                return ConvertToServerInformation(server);
            }
            catch (Exception ex)
            {
                loggerSettings.Error("SettingsManager GetServerInformation", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Merges the stored record with runtime facts: the assembly version, the OS platform and
        /// version, the local UTC offset, the daylight-saving periods and, if registered, the web
        /// server's base URL.
        /// </summary>
        private ServerInfoData ConvertToServerInformation(ServerBOV4 server)
        {
            var result = new ServerInfoData();
            result.LastStartTime = server.LastStartTime;
            result.ServerName = server.Name;
            Version ApplicationVersion = null;
            System.Reflection.AssemblyInformationalVersionAttribute[] attributesV3 = (System.Reflection.AssemblyInformationalVersionAttribute[])Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);

            // Use the informational version string when exactly one such attribute is on the
            // executing assembly. Otherwise fall back to the numeric assembly version, for example
            // 1.2.3.4.
            if (attributesV3.Length == 1)
            {

                result.Version = attributesV3[0].InformationalVersion;
            }
            else
            {
                ApplicationVersion = Assembly.GetExecutingAssembly().GetName().Version;

                result.Version = ApplicationVersion.ToString();
            }
            result.ServerUrn = server.Urn;
            result.DataBaseVersion = server.DataBaseVersion;
            result.PlatformIdentifier = System.Environment.OSVersion.Platform; 
            result.OSVersion = GetOsVersionPC();
            result.CurrencySymbol = server.CurrencySymbol;
            result.MaxMeasures = server.MaxMeasures;
            result.SecurityGlobalCode = server.SecurityGlobalCode;
            result.Latitude = server.Latitude;
            result.Longitude = server.Longitude;
            // BaseUtcOffset excludes daylight saving, so a zone at UTC+1 reports 60 all year. The
            // summer shift is sent separately through TimeZoneInformation.
            result.UtcOffset = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes;
            result.TimeZoneInformation = GetSummerTimePeriods();
            result.GasCoefficient = server.GasCoefficient;
            // The web server engine may be absent from m_Core; in that case BaseUrl keeps its
            // default value.
            if (m_Core["WebServerEngine"] != null)
            {
                result.BaseUrl = ((IWebServerEngine)m_Core["WebServerEngine"]).BaseUrl;
            }
            return result;
        }

        /// <summary>
        /// Computes the OS version string once and caches it in m_OsVersionPC, so later calls
        /// return the cached value. It prefers the major and minor numbers from the registry, then
        /// the single combined version value, and keeps the full Environment version only when it
        /// starts with the registry version.
        /// </summary>
        private string GetOsVersionPC()
        {
            if (string.IsNullOrEmpty(m_OsVersionPC))
            {
                string currentMajorVersion = Registry.GetValue(WINDOWS_CURRENT_VERSION_REG_KEY_PATH,
                    WINDOWS_CURRENT_MAJOR_VERSION_NUMBER_REG_KEY, string.Empty).ToString();
                string currentMinorVersion = Registry.GetValue(WINDOWS_CURRENT_VERSION_REG_KEY_PATH,
                    WINDOWS_CURRENT_MINOR_VERSION_NUMBER_REG_KEY, string.Empty).ToString();
                string currentVersion;
                // If either number is empty, the combined version value from the same key is used
                // instead.
                if (string.IsNullOrEmpty(currentMajorVersion) || string.IsNullOrEmpty(currentMinorVersion))
                {
                    currentVersion = Registry.GetValue(WINDOWS_CURRENT_VERSION_REG_KEY_PATH,
                        WINDOWS_CURRENT_VERSION_REG_KEY, string.Empty).ToString();
                }
                else
                {
                    currentVersion = string.Format("{0}.{1}", currentMajorVersion, currentMinorVersion);
                }

                var version = System.Environment.OSVersion.Version.ToString();
                
                if (!string.IsNullOrEmpty(currentVersion))
                {
                    if (version.StartsWith(currentVersion))
                    {
                        m_OsVersionPC = version;
                    }
                    else
                    {
                        // The build value defaults to "0" when it is missing, giving for example
                        // "7.1.0".
                        string currentBuild = Registry.GetValue(WINDOWS_CURRENT_VERSION_REG_KEY_PATH,
                           WINDOWS_CURRENT_BUILD_REG_KEY, "0").ToString();
                        m_OsVersionPC = string.Format("{0}.{1}", currentVersion, currentBuild);
                    }
                }
                else
                {
                    // Should Never Happens
                    m_OsVersionPC = version;
                }
                
            }
            return m_OsVersionPC;
        }
        #endregion GetServerInformation

        #region GetSummertimePeriods
        /// <summary>
        /// Builds an XML fragment once, holding the daylight-saving periods of this year and next
        /// year under one root, then caches its text in m_SummerTimePeriods and returns it. A later
        /// call rebuilds it only after InvalidateSummerTimePeriods has cleared the cache.
        /// </summary>
        private string GetSummerTimePeriods()
        {
            if (string.IsNullOrEmpty(m_SummerTimePeriods))
            {
                XmlDocument domDocument = new XmlDocument();
                XmlElement root = domDocument.CreateElement(TIMEZONEINFORMATION);
                domDocument.AppendChild(root);

                // Two entries are produced: one for the current local year and one for the
                // following year, in that order.
                DateTime currentUtcTime = DateTime.Now;
                XmlElement currentPeriode = GetSummerTimePeriod(domDocument, currentUtcTime.Year);
                XmlElement nextPeriode = GetSummerTimePeriod(domDocument, currentUtcTime.Year + 1);

                root.AppendChild(currentPeriode);
                root.AppendChild(nextPeriode);

                m_SummerTimePeriods = root.OuterXml;
            }
            return m_SummerTimePeriods;
        }

        /// <summary>
        /// Setting the cache to null makes the next GetSummerTimePeriods call rebuild the XML using
        /// the year current at that moment.
        /// </summary>
        private void InvalidateSummerTimePeriods()
        {
            m_SummerTimePeriods = null;
        }

        /// <summary>
        /// Example:
        /// <SummerTime year="2011" start="2011-03-27T02:00:00" end="2011-10-30T02:00:00" delta="60" />
        /// </summary>
        private XmlElement GetSummerTimePeriod(XmlDocument doc, int year)
        {
            // Daylight changes come from TimeZone.CurrentTimeZone for the local zone. All four
            // attributes are serialized with m_Serializer, and the delta is written as minutes.
            DaylightTime summerTimePeriod = TimeZone.CurrentTimeZone.GetDaylightChanges(year);
            XmlElement result = doc.CreateElement(SUMMERTIME);
            XmlAttribute aYear = doc.CreateAttribute(YEAR);
            aYear.InnerText = m_Serializer.Serialize(year);

            XmlAttribute aStart = doc.CreateAttribute(START);
            aStart.InnerText = m_Serializer.Serialize(summerTimePeriod.Start);
            XmlAttribute aEnd = doc.CreateAttribute(END);

            // The end is shifted back by the delta through ConvertToWinterTime, so an end of 03:00
            // with a 60-minute delta is written as 02:00.
            aEnd.InnerText = m_Serializer.Serialize(ConvertToWinterTime(summerTimePeriod.End, summerTimePeriod));
            XmlAttribute aDelta = doc.CreateAttribute(DELTA);
            aDelta.InnerText = m_Serializer.Serialize(summerTimePeriod.Delta.TotalMinutes);

            
            result.Attributes.Append(aYear);
            result.Attributes.Append(aStart);
            result.Attributes.Append(aEnd);
            result.Attributes.Append(aDelta);

            return result;
        }

        /// <summary>
        /// Subtracts the delta only when dateTime lies between Start and End inclusive. Since it is
        /// called with period.End, it shifts whenever End is not before Start and otherwise leaves
        /// the value unchanged.
        /// </summary>
        private static DateTime ConvertToWinterTime(DateTime dateTime, DaylightTime period)
        {
            DateTime result = dateTime;
            if ((dateTime >= period.Start) && (dateTime <= period.End))
            {
                result = result.Subtract(period.Delta);
            }
            return result;
        }
        #endregion GetSummertimePeriods

        #region Restart
        /// <summary>
        /// Logs at info level when that level is enabled, then asks the core to restart the
        /// service. Failures are logged and rethrown.
        /// </summary>
        public void Restart()
        {
            try
            {
                if (loggerSettings.IsInfoEnabled)
                {
                    loggerSettings.Info("Restarting Service ...");
                }
                m_Core.RestartService();
            }
            catch (Exception ex)
            {
                loggerSettings.Error("SettingsManager Restart", ex);
                throw ex;
            }
        }
        #endregion Restart

        #region SetEphemerideSettings
        public void SetEphemerideSettings(double longitude, double latitude, string cityName)
        {
            try
            {
                // Read the full server record first, because SetExDServer takes every one of these
                // fields. Only longitude, latitude and city receive new values; the rest are
                // copied back from the record just read.
                ServerBOV4 server = DALAccessor.Instance.DataLayer.GetExDServer();
                DALAccessor.Instance.DataLayer.SetExDServer(server.Name, longitude, latitude, cityName,
                    server.IsPublicationAutomatic, server.IsRemoteAccessActivated, server.CurrencySymbol,
                    server.SecurityGlobalCode, server.GasCoefficient);
            }
            catch (Exception ex)
            {
                logger.Error("SettingsManager SetEphemerideSettings", ex);
                throw ex;
            }
        }
        #endregion SetEphemerideSettings

        #region SetMaxCameraArchives
        public void SetMaxCameraArchives(int maxCam)
        {
            try
            {
                // Stores the new limit and then clears the existing camera archives. If the first
                // call throws, the clear is skipped.
                DALAccessor.Instance.DataLayer.SetExDServerMaxCamera(maxCam);
                DALAccessor.Instance.DataLayer.ClearCameraArchives();
            }
            catch (Exception ex)
            {
                logger.Error("SettingsManager SetMaxCameraArchives", ex);
                throw ex;
            }
        }
        #endregion SetMaxCameraArchives

        #region SetServerCurrencySymbol
        public void SetServerCurrencySymbol(string currencySymbol)
        {
            try
            {
                // Same read-then-write pattern as SetEphemerideSettings, with only the currency
                // symbol replaced.
                ServerBOV4 server = DALAccessor.Instance.DataLayer.GetExDServer();
                DALAccessor.Instance.DataLayer.SetExDServer(server.Name, server.Longitude, server.Latitude, server.CityName,
                    server.IsPublicationAutomatic, server.IsRemoteAccessActivated, currencySymbol,
                    server.SecurityGlobalCode, server.GasCoefficient);
            }
            catch (Exception ex)
            {
                logger.Error("SettingsManager SetServerCurrencySymbol", ex);
                throw ex;
            }
        }
        #endregion SetServerCurrencySymbol

        #region SetServerName
        public void SetServerName(string name)
        {
            try
            {
                // Same read-then-write pattern, with only the server name replaced.
                ServerBOV4 server = DALAccessor.Instance.DataLayer.GetExDServer();
                DALAccessor.Instance.DataLayer.SetExDServer(name, server.Longitude, server.Latitude, server.CityName,
                    server.IsPublicationAutomatic, server.IsRemoteAccessActivated, server.CurrencySymbol,
                    server.SecurityGlobalCode, server.GasCoefficient);
            }
            catch (Exception ex)
            {
                logger.Error("SettingsManager SetServerName", ex);
                throw ex;
            }
        }
        #endregion SetServerName


        #endregion ISettingsService Members

        #endregion IHomeServerDevice Members
    }
}
