/*
 * Holds one shared coordinator for importing Map-X and Txa100 XML configurations and for reset and
 * restart requests. An import call checks the XML, the installation id against any stored mapping
 * file and the format version on the caller's thread, then hands the real work to a low-priority
 * background thread and returns at once. The state field and a running flag, both guarded by
 * SYNC_ROOT, refuse a second import until the first thread finishes, and callers learn the outcome
 * by polling CheckValidity. Reset and Restart record a pending state and raise SendMessage, which
 * the web server engine forwards.
 */
using System;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;
using System.Threading;
using System.IO;
using System.Diagnostics;
using Braroren.Framework.Messaging;
using log4net;
using Braroren.Open.Server.Engine.EngineMessage.System;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
    internal sealed class MapXManager
    {
        #region Fields
        private const string MAPX_THREAD_NAME = "Map-X configuration processing thread";
        private const string TXA100_THREAD_NAME = "Txa100 configuration processing thread";
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
        /// <summary>
        /// Guards INSTANCE creation and the reads and writes of m_State and m_ImportRunning, so
        /// changes from caller threads and import threads do not interleave.
        /// </summary>
        private static readonly object SYNC_ROOT = new object();
        private static readonly Version SUPPORTED_MAPX_VERSION = new Version("1.0.0.0");
        private static readonly Version SUPPORTED_TXA100_VERSION = new Version("1.0.0.0");
        private static MapXManager INSTANCE = null;
        /// <summary>
        /// Starts as None, the enum default; moves to Pending while an import runs, then to None or
        /// LastOperationFailed, and Reset or Restart overwrite it with their pending states at any
        /// time.
        /// </summary>
        private MapXOperationState m_State;
        /// <summary>
        /// True while an import thread runs, even if a reset or restart replaced m_State; guarded by SYNC_ROOT.
        /// </summary>
        private bool m_ImportRunning;
        #endregion

        #region Events
        /// <summary>
        /// Raised with reset and restart server messages; the web server engine subscribes to it
        /// between its Start and Stop.
        /// </summary>
        public event Action<IGatewayMessage> SendMessage;
        #endregion

        #region Public Properties
        /// <summary>
        /// gets the single instance of <see cref="MapXManager"/>
        /// </summary>
        public static MapXManager Instance
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the instance exists,
                // and the inner test stops a thread that waited on the lock from building a second
                // instance.
                if(INSTANCE == null)
                {
                    lock(SYNC_ROOT)
                    {
                        if(INSTANCE == null)
                        {
                            INSTANCE = new MapXManager();
                        }
                    }
                }
                return INSTANCE;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default private constructor.
        /// Avoid creation of instances.
        /// </summary>
        private MapXManager() 
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// resets the server
        /// </summary>
        public void Reset()
        {
            if(LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug("Reset operation");
            }

            lock(SYNC_ROOT)
            {
                // A pending reset does not block a new import, because the import methods only
                // refuse while an import is pending or running.
                m_State = MapXOperationState.ResetPending;
            }
            // The event is raised outside the lock so subscribers run without holding SYNC_ROOT;
            // with no subscriber the state still changes but no message is sent.
            if (SendMessage != null)
            {
                SendMessage(new ResetServerMessage());
            }
        }

        /// <summary>
        /// restart the server
        /// </summary>
        public void Restart()
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug("Restart operation");
            }

            lock (SYNC_ROOT)
            {
                // Overwrites whatever state is current, including Pending during a running import;
                // m_ImportRunning still blocks new imports until that thread ends.
                m_State = MapXOperationState.RestartPending;
            }
            if (SendMessage != null)
            {
                SendMessage(new RestartServerMessage());
            }
        }

        /// <summary>
        /// Checks the map x validity
        /// </summary>
        public MapXOperationState CheckValidity()
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug("Check Validity status:" + m_State);
            }

            MapXOperationState state;

            lock(SYNC_ROOT)
            {
                // Copied under the lock to return a consistent snapshot; since imports finish on a
                // background thread, this is how callers see whether the last import ended as None
                // or LastOperationFailed.
                state = m_State;
            }

            return state;
        }

        /// <summary>
        /// gets the current mapping file
        /// </summary>
        /// <returns></returns>
        public byte[] GetMappingFile()
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug("Get Mapping File");
            }

            // Reads through MappingFile without taking SYNC_ROOT, so it can run while an import is
            // in progress.
            return MappingFile.GetFile();
        }

        /// <summary>
        /// Processes the txa-100 configuration.
        /// </summary>
        /// <param name="xmlConfiguration">The XML configuration.</param>
        public void ProcessTxa100Configuration(String xmlConfiguration)
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug("Process Send Txa100 Configuration");
            }

            lock (SYNC_ROOT)
            {
                // The test and the setting of both flags happen inside one lock, so of two
                // concurrent calls only one can start an import; m_ImportRunning keeps refusing
                // requests even after Reset or Restart has replaced Pending.
                if (m_State == MapXOperationState.Pending || m_ImportRunning)
                {
                    throw new MapXException(MapXErrorCode.RequestAlreadyPending, "A process operation is already pending");
                }
                else
                {
                    m_State = MapXOperationState.Pending;
                    m_ImportRunning = true;
                }
            }

            try
            {
                // do all the possible checks on the configuration to be sure that it's valid
                MapXConfigurationFile configuration = new MapXConfigurationFile(xmlConfiguration);

                // Rejects with BadXMLFormat before any thread is started; the catch below then
                // clears both flags.
                if (!configuration.IsValid)
                {
                    throw new MapXException(MapXErrorCode.BadXMLFormat, "The Txa100 ezt configuration is not valid");
                }

                MappingFile mappingFile = MappingFile.Load();
                // The installation id is compared only when a mapping file already exists; on a
                // first import there is none and any id is accepted.
                if (mappingFile != null && configuration.InstallationId != mappingFile.InstallationId)
                {
                    throw new MapXException(MapXErrorCode.ContractIDMismatch, string.Format("The contract id does not match the one in the mapping file {0}", mappingFile.InstallationId));
                }

                if (configuration.VersionNumber > SUPPORTED_TXA100_VERSION)
                {
                    throw new MapXException(MapXErrorCode.UnknownXMLVersion, string.Format("The version number of the Txa100 file is supperior to {0}, this version is not supported", SUPPORTED_TXA100_VERSION));
                }

                // As a background thread it does not keep the process alive, and lowest priority
                // lets other work run first; from here the thread itself clears m_ImportRunning
                // when it ends.
                new Thread(() => Txa100ProcessInstallation(configuration, mappingFile))
                {
                    Name = TXA100_THREAD_NAME,
                    IsBackground = true,
                    Priority = ThreadPriority.Lowest
                }
                .Start();
            }
            catch(MapXException e)
            {
                LOGGER.Error("An error occured during Txa100 configuration process", e);
                lock (SYNC_ROOT)
                {
                    // A rejected Txa100 request returns to None, unlike a rejected Map-X request,
                    // which leaves LastOperationFailed.
                    m_State = MapXOperationState.None;
                    m_ImportRunning = false;
                }
                 // A bare rethrow keeps the original MapXException, its code and its stack trace
                 // for the caller.
                 throw;
            }
            catch (Exception e)
            {
                LOGGER.Error("An error occured during Txa100 configuration process", e);
                lock (SYNC_ROOT)
                {
                    m_State = MapXOperationState.None;
                    m_ImportRunning = false;
                }
                // Any other exception reaches the caller as UnknownError carrying only the
                // original message.
                throw new MapXException(MapXErrorCode.UnknownError, e.Message);
            }
        }
        /// <summary>
        /// Processes the Map-X configuration
        /// </summary>
        /// <param name="xmlConfiguration">the XML configuration</param>
        public void ProcessConfiguration(String xmlConfiguration)
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug("Process Send Configuration");
            }

            lock (SYNC_ROOT)
            {
                // Same check-and-set as the Txa100 path; both paths share these flags, so a Map-X
                // and a Txa100 import never run at the same time.
                if (m_State == MapXOperationState.Pending || m_ImportRunning)
                {
                    throw new MapXException(MapXErrorCode.RequestAlreadyPending, "A process operation is already pending");
                }
                else
                {
                    m_State = MapXOperationState.Pending;
                    m_ImportRunning = true;
                }
            }

            try
            {
                // do all the possible checks on the configuration to be sure that it's valid

                MapXConfigurationFile configuration = new MapXConfigurationFile(xmlConfiguration);

                if (!configuration.IsValid)
                {
                    throw new MapXException(MapXErrorCode.BadXMLFormat, "The Map-X xml configuration is not valid");
                }

                MappingFile mappingFile = MappingFile.Load();
                if (mappingFile != null && configuration.InstallationId != mappingFile.InstallationId)
                {
                    throw new MapXException(MapXErrorCode.ContractIDMismatch, string.Format("The contract id does not match the one in the mapping file {0}", mappingFile.InstallationId));
                }

                if (configuration.VersionNumber > SUPPORTED_MAPX_VERSION)
                {
                    throw new MapXException(MapXErrorCode.UnknownXMLVersion, string.Format("The version number of the mapx file is supperior to {0}, this version is not supported", SUPPORTED_MAPX_VERSION));
                }

                // Only checked configurations reach this point; the thread reads and applies the
                // document after this method has returned.
                Thread t = new Thread(() => MapXProcessInstallation(configuration, mappingFile));
                t.Name = MAPX_THREAD_NAME;
                t.IsBackground = true;
                t.Priority = ThreadPriority.Lowest;
                t.Start();
            }
            catch (MapXException e)
            {
                LOGGER.Error("An error occured during Map-X configuration process", e);
                lock (SYNC_ROOT)
                {
                    // A rejected Map-X request leaves LastOperationFailed, which still allows a
                    // new request, since only a pending or running import is refused.
                    m_State = MapXOperationState.LastOperationFailed;
                    m_ImportRunning = false;
                }
                throw;
            }
            catch (Exception e)
            {
                LOGGER.Error("An error occured during Map-X configuration process", e);
                lock (SYNC_ROOT)
                {
                    m_State = MapXOperationState.LastOperationFailed;
                    m_ImportRunning = false;
                }
                // Exceptions other than MapXException are wrapped as UnknownError with their
                // message.
                throw new MapXException(MapXErrorCode.UnknownError, e.Message);
            }
        }
        #endregion

        #region Private Methods
        private void Txa100ProcessInstallation(MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            bool hasError = false;
            try
            {
                try
                {
                    // installationCreated marks that no mapping file was stored, and
                    // existinginstallation that a previous configuration was found; the first
                    // takes priority in the branch below.
                    bool installationCreated = false;
                    bool existinginstallation = false;
                    if (mappingFile == null)
                    {
                        mappingFile = new MappingFile(configuration.InstallationId);
                        installationCreated = true;
                    }
                    // Loads the previously saved configuration so the update branch can compare it
                    // with the new one.
                    MapXConfigurationFile existingConfiguration = MapXConfigurationFile.Load();
                    if (existingConfiguration != null)
                    {
                        existingConfiguration.ReadDocument();
                        existinginstallation = true;
                    }
                    configuration.ReadDocument();

                    // Three cases: no stored mapping builds groups then devices; a stored mapping
                    // plus a previous configuration updates groups and devices, then removes
                    // devices and groups no longer present; a stored mapping without a previous
                    // configuration only creates devices.
                    if (installationCreated)
                    {
                        try
                        {
                            // Group failures are logged and swallowed so device creation still
                            // runs; a device failure falls to the outer catch and marks the import
                            // as failed.
                            GroupsCreator.CreateGroups(configuration, mappingFile);
                        }
                        catch (Exception e)
                        {
                            LOGGER.Error("Some groups cannot be created during the TXA100 import", e);
                        }
                        Txa100DevicesCreator.CreateDevices(configuration, mappingFile);
                    }
                    else if (existinginstallation)
                    {
                        // update operation
                        GroupsCreator.UpdateGroups(configuration, mappingFile, existingConfiguration);
                        Txa100DevicesCreator.UpdateDevices(configuration, mappingFile, existingConfiguration);
                        // Removed devices are cleared before removed groups.
                        Txa100DevicesCreator.ClearSuppressedDevices(configuration, mappingFile, existingConfiguration);
                        GroupsCreator.ClearSuppressedGroups(configuration, mappingFile, existingConfiguration);
                    }
                    else
                    {
                        Txa100DevicesCreator.CreateDevices(configuration, mappingFile);
                    }
                }
                catch (Exception e)
                {
                    LOGGER.Error("An error occured while trying to process the Txa100 configuration", e);
                    // The error is only recorded here; callers see it as LastOperationFailed
                    // through CheckValidity.
                    hasError = true;
                }
            }
            finally
            {
                // Runs even after a failure, so whatever the mapping and the configuration hold at
                // that point is saved.
                MappingFile.Save(mappingFile);
                configuration.Save();

                lock (SYNC_ROOT)
                {
                    // Cleared whatever m_State now holds, so the next import is allowed.
                    m_ImportRunning = false;
                    // A reset or restart requested during the import keeps its state.
                    if (m_State == MapXOperationState.Pending)
                    {
                        // Example: an import that failed while still Pending ends as
                        // LastOperationFailed, whereas one during which Reset ran ends as
                        // ResetPending.
                        m_State = hasError ? MapXOperationState.LastOperationFailed : MapXOperationState.None;
                    }
                }
                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.Debug("End Process Txa100 Installation");
                }
            }
        }
        /// <summary>
        /// Map-X installation
        /// </summary>
        private void MapXProcessInstallation(MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            bool hasError = false;
            try
            {
                if(mappingFile == null)
                {
                    // A first Map-X import starts a new mapping file keyed by the configuration's
                    // installation id.
                    mappingFile = new MappingFile(configuration.InstallationId);
                }

                configuration.ReadDocument();

                if(LOGGER.IsDebugEnabled)
                {
                    LOGGER.Debug("Deleting groups");
                }
                // Groups are deleted then created before devices are deleted then created; an
                // exception at any step skips the remaining steps.
                GroupsCreator.DeleteGroups(configuration, mappingFile);
                
                if(LOGGER.IsDebugEnabled)
                {
                    LOGGER.Debug("Creating groups");
                }
                GroupsCreator.CreateGroups(configuration, mappingFile);

                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.Debug("Deleting devices");
                }
                DevicesCreator.DeleteDevices(configuration, mappingFile);
                
                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.Debug("Creating devices");
                }
                DevicesCreator.CreateDevices(configuration, mappingFile);

            }
            catch (Exception e)
            {
                LOGGER.Error("An error occured while trying to process the MapX configuration", e);
                hasError = true;
            }
            finally
            {
                // Only the mapping file is saved here, even after an error; unlike the Txa100
                // path, the configuration itself is not saved.
                MappingFile.Save(mappingFile);

                lock(SYNC_ROOT)
                {
                    // A failure here is reported through LastOperationFailed; a reset or restart
                    // requested during the import keeps its state.
                    m_ImportRunning = false;
                    if (m_State == MapXOperationState.Pending)
                    {
                        // With no error and no reset or restart in between, Pending becomes None,
                        // which CheckValidity then reports.
                        m_State = hasError ? MapXOperationState.LastOperationFailed : MapXOperationState.None;
                    }
                }
                if (LOGGER.IsDebugEnabled)
                {
                    LOGGER.Debug("End ProcessMapX Installation");
                }
            }
            
        }
        #endregion
    }
}
