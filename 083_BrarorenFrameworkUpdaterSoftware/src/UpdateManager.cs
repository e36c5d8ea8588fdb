using System;
using System.Collections.Generic;
using Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Xml;
using System.Reflection;
using log4net;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// This is the class in charge to manage a whole update
    /// </summary>
    public class UpdateManager
    {

        
        //timeout to wait when process the update decription msi
        private const int WAITING_MSI_TIMEOUT = 3 * 60 * 1000;
        //timeout to wait after a process has been killed
        private const int WAITING_AFTER_KILL_TIMEOUT = 2 * 1000;
        //number of steps during the update
        private const int NUMBER_OF_STEPS = 4;
        /// <summary>
        /// Progress is split into four equal parts of 25 percent, one for each NUMBER_OF_STEPS,
        /// ending at 100.
        /// </summary>
        private const int ONE_STEP_PROCESS = 25;
        //name of the configuration file
        public const string CONFIG_FILE_NAME = "UpdaterConfiguration.xml";
        //name of the updater thread
        private const string UPDATER_THREAD_NAME = "Updater";

        #region properties

        /// <summary>
        /// The parameter name of the item "MediaType".
        /// </summary>
        public const string PARAMETER_MEDIATYPE = "MediaType";
        /// <summary>
        /// The parameter name of the item "BaseTargetPath".
        /// </summary>
        public const string PARAMETER_BASE_TARGET_PATH = "BaseTargetPath";
        /// <summary>
        /// The parameter name of the item "LocalPath".
        /// </summary>
        public const string PARAMETER_LOCAL_PATH = "LocalPath";
        /// <summary>
        /// The parameter name of the item "GetFileTimeout".
        /// </summary>
        public const string PARAMETER_GET_FILE_TIMEOUT = "GetFileTimeout";
        /// <summary>
        /// The parameter name of the item "Username".
        /// </summary>
        public const string PARAMETER_USERNAME = "Username";
        /// <summary>
        /// The parameter name of the item "Password".
        /// </summary>
        public const string PARAMETER_PASSWORD = "Password";
        /// <summary>
        /// The parameter name of the item "ProductId".
        /// </summary>
        public const string PARAMETER_PRODUCT_ID = "ProductId";
        /// <summary>
        /// The parameter name of the item "CurrentVersion".
        /// </summary>
        public const string PARAMETER_CURRENT_VERSION = "CurrentVersion";
        /// <summary>
        /// The parameter name of the item "ManifestPath".
        /// </summary>
        public const string PARAMETER_MANIFEST_PATH = "ManifestPath";
        /// <summary>
        /// The parameter name of the item "ProcessStopped".
        /// </summary>
        public const string PARAMETER_PROCESS_STOPPED = "ProcessStopped";
        /// <summary>
        /// The parameter name of the item "ProcessToStart".
        /// </summary>
        public const string PARAMETER_PROCESS_TOLAUNCH = "ProcessToStart";
        /// <summary>
        /// The parameter name of the item "CultureInfo".
        /// </summary>
        public const string PARAMETER_CULTURE_INFO = "CultureInfo";

        /// <summary>
        /// The name of the parameter containing the value which specifies the path to the local file.
        /// The file name has to be added to the value of this parameter to specify
        /// the complete path of the file being used.
        /// </summary>
        public const string FILE_ACCESSOR_PARAM_PATH = "Path";
        /// <summary>
        /// The name of the parameter containing the value specifying the username to be used to
        /// access the file accessor's file.
        /// </summary>
        public const string FILE_ACCESSOR_PARAM_USERNAME = "Username";
        /// <summary>
        /// The name of the parameter containing the value specifying the password to be used to
        /// access the file accessor's file.
        /// </summary>
        public const string FILE_ACCESSOR_PARAM_PASSWORD = "Password";
        /// <summary>
        /// The name of the parameter containing the value specifying the timeout to be used to
        /// access the file accessor's file.
        /// </summary>
        public const string FILE_ACCESSOR_PARAM_TIMEOUT = "TimeOut";

        #endregion

        private Manifest m_Manifest;
        private IFileAccessor m_FileAccessor;
        private MSIManager m_MSIManager;
        private DownloadManager m_DownloadManager;
        private IManager m_CurrentManager;
        private UpdateConfiguration m_Configuration;
        /// <summary>
        /// Stays 0 when the product has at most one MSI, so the per-file callbacks then add
        /// nothing.
        /// </summary>
        private int m_OneFileProgressPercent;
        /// <summary>
        /// Guards m_CurrentManager, which the worker thread swaps per step while Cancel and Resume
        /// may run on the caller's thread.
        /// </summary>
        private readonly object m_CurrentManagerSyncLock = new object();
        private int m_CurrentProgressPercentage;

        ///CALL-BACK MEMBERS
        //called when the update is canceled by the user
        public Action UpdateCanceled;
        //called when there is a progress in the update
        public Action<ProgressStep, int> ProgressChanged;
        //called when the update has completed
        public Action<UpdateStepResult> UpdateCompleted;
        //Is called when a process has to be stopped before the update
        public Action<List<String>> ProcessMonitorPaused;
        //Is called when the update is paused.
        public Action<UpdateErrorType> UpdatePaused;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateManager"/> class with the updater configuration file.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public UpdateManager(UpdateConfiguration config)
        {
            // read parameters from UpdaterConfiguration.xml
            if (config != null)
            {
                // A non-null configuration always goes through the dictionary path, so its
                // dictionary must hold a parsable media type and timeout.
                this.Initialize(config.GetConfigurationParameters());
            }
            else
            {
                // Reads the configuration file next to the entry assembly; throws if it is
                // missing.
                InitializeWithoutParameter();
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateManager"/> class with the parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public UpdateManager(Dictionary<String, String> parameters)
        {
            // If no param is given read param from file "UpdaterConfiguration.xml
            if (parameters == null || parameters.Count==0)
            {
                InitializeWithoutParameter();
            }
            else
            {
                this.Initialize(parameters);
            }
        }

        /// <summary>
        /// Initializes the specified config.
        /// </summary>
        /// <param name="config">The config.</param>
        private void Initialize(SoftwareUpdaterConfiguration config)
        {
            if (config == null)
                throw new ArgumentException("config cannot be null");
            // A manifest in the configuration file is kept, so GetManifest then returns it without
            // fetching.
            this.m_Manifest = config.Manifest;
            this.m_Configuration = config.UpdateConfiguration;
            // The accessor is picked once at construction; later changes to the configuration do
            // not replace it.
            this.m_FileAccessor = FileAccessorFactory.CreateInstance(m_Configuration.MediaType, m_Configuration.BaseTargetPath);
        }

        /// <summary>
        /// Initializes the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        private void Initialize(Dictionary<String, String> parameters)
        {
            if (parameters == null || parameters.Count == 0)
                throw new ArgumentException("parameters cannot be null");

            this.m_Configuration = new UpdateConfiguration(parameters);
            this.m_FileAccessor = FileAccessorFactory.CreateInstance(
                m_Configuration.MediaType, m_Configuration.BaseTargetPath);
        }

        #region filesystem write methods

        /// <summary>
        /// Gets the culture info.
        /// </summary>
        private CultureInfo GetCultureInfo()
        {
            if (!String.IsNullOrEmpty(m_Configuration.CultureInfo))
            {
                try
                {
                    // Throws for an unknown culture name; that is caught below and the current
                    // culture is kept.
                    return CultureInfo.CreateSpecificCulture(m_Configuration.CultureInfo);
                }
                catch (Exception e)
                {
                    LOGGER.Warn("Cannot use the culture defined in the configuration (" + m_Configuration.CultureInfo + ") => using en", e);
                }
                // Falls back to the calling thread's culture, not to a fixed one.
                return Thread.CurrentThread.CurrentCulture;
            }
            return Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Invokes all the needed methods to update a product.
        /// </summary>
        public void Update()
        {
            // The update runs on its own thread; results reach the caller only through the
            // callbacks, which are invoked on that thread.
            Thread worker = new Thread(new ThreadStart(UpdateThread));
            worker.Name = UPDATER_THREAD_NAME;
            // The worker's culture is fixed before Start so messages from all steps use it.
            worker.CurrentCulture = this.GetCultureInfo();
            worker.CurrentUICulture = this.GetCultureInfo();
            worker.Start();
        }

        /// <summary>
        /// Invokes all the needed methods to update a product.
        /// </summary>
        private void UpdateThread()
        {
            UpdateStepResult result = null;
            
            //init progress
            this.m_CurrentProgressPercentage = 1;
            // Each step raises progress before it runs, so callers see the step about to begin.
            FireProgressChanged(ProgressStep.CheckingForRunningProcesses, m_CurrentProgressPercentage);

            try
            {
              result = this.CheckRunningProcesses();
                if (result.ErrorType == UpdateErrorType.NoError)
                {
                    m_CurrentProgressPercentage = ONE_STEP_PROCESS;
                    FireProgressChanged(ProgressStep.CheckingForUpdate, m_CurrentProgressPercentage);

                    // Returns the cached manifest if one exists, skipping the download.
                    ManifestResult manifestResult = GetManifest();
                    result = manifestResult.Result;
                    if (result.ErrorType == UpdateErrorType.NoError)
                    {
                        // Calculate percentage of progress for one file
                        Product p = m_Manifest.Products.Find(delegate(Product itemProd) { return new Guid(itemProd.Id) == new Guid(m_Configuration.ProductId); }); 
                        // The product id is compared as a Guid, so letter case and format
                        // differences in the id do not matter; both ids must parse as Guids or
                        // this throws.
                        if (p!= null && p.MSIs.Count > 1)
                        {
                            // Integer division, e.g. 3 MSIs give 8 percent each, so one step's
                            // increments can total less than 25.
                            m_OneFileProgressPercent = ONE_STEP_PROCESS / p.MSIs.Count;
                        }

                        // Also false when the product is missing from the manifest or the
                        // configured current version is null.
                        if (!IsUpdateAvailable())
                        {
                            result = new UpdateStepResult(UpdateErrorType.NoUpdateAvailable, null);
                        }
                        else
                        {
                            m_CurrentProgressPercentage = 2 * ONE_STEP_PROCESS;
                            FireProgressChanged(ProgressStep.DownloadingUpdate, m_CurrentProgressPercentage);
                            result = DownloadProduct();
                            if (result.ErrorType == UpdateErrorType.NoError)
                            {
                                m_CurrentProgressPercentage = 3 * ONE_STEP_PROCESS;
                                FireProgressChanged(ProgressStep.InstallingUpdate, m_CurrentProgressPercentage);
                                // Can get a null product only if the Guid lookup above failed,
                                // which IsUpdateAvailable already excludes.
                                result = ProcessMSIFiles(p);
                                if (result.ErrorType == UpdateErrorType.NoError)
                                {
                                    m_CurrentProgressPercentage = 4 * ONE_STEP_PROCESS;
                                    FireProgressChanged(ProgressStep.InstallingUpdate, m_CurrentProgressPercentage);
                                }
                            }
                            else
                            {
                                // The download is rolled back here and again in Rollback below, so
                                // DownloadManager.Rollback must tolerate a second call.
                                m_DownloadManager.Rollback();
                            }
                        }
                    }
                }

                // Also runs for NoUpdateAvailable and Canceled; each manager is rolled back only
                // if it was created.
                if (result.ErrorType != UpdateErrorType.NoError)
                {
                    // something got wrong, rollback!
                    this.Rollback();
                }
            }
            catch (Exception e)
            {
                LOGGER.Error("The update failed", e);
                result = new UpdateStepResult(UpdateErrorType.Canceled, null);
                try
                {
                    this.Rollback();
                }
                catch (Exception rollbackException)
                {
                    LOGGER.Error("The rollback failed", rollbackException);
                }
            }

            //if we arrive here with Canceled, then the update was canceled by the user or failed unexpectedly
            if(result.ErrorType == UpdateErrorType.Canceled)
                FireUpdateCanceled();
            else
                this.FireUpdateCompleted(result);

        }
        
        ///<summary>
        ///Checks the if an update is available
        ///</summary>
        ///<returns> True if an update is available</returns>
        private bool IsUpdateAvailable()
        {
            // A null result means no manifest or no matching product, which counts as no update.
            bool bRet = false;
            UpdateAvailability results = GetUpdateInfo();

            if (results != null && results.UpdateAvailable)
                bRet = true;
            
            return bRet;
        }

        /// <summary>
        /// Rollbacks the download and the msi processing.
        /// </summary>
        private void Rollback()
        {
            if (m_DownloadManager != null)
            {
                m_DownloadManager.Rollback();
            }
            if (m_MSIManager != null)
            {
                m_MSIManager.Rollback();
            }
        }

        private void OnMSIProcessed(MSI msi)
        {
            m_CurrentProgressPercentage += m_OneFileProgressPercent;
            FireProgressChanged(ProgressStep.InstallingUpdate, m_CurrentProgressPercentage);
        }
        private void OnFileDownloaded(MSI msi)
        {
            m_CurrentProgressPercentage += m_OneFileProgressPercent;
            FireProgressChanged(ProgressStep.DownloadingUpdate, m_CurrentProgressPercentage);
        }
        
        private void OnProcessManagerPaused(List<String> processes)
        {
            //transfers the event to the class listener
            FireProcessMonitorPaused(processes);
        }
        /// <summary>
        /// Pause causes other than an already running installer are not passed on.
        /// </summary>
        private void OnMSIProcessPaused(UpdateErrorType cause)
        {
            //if the cause of the update pause is because a msiexe.exe was already running
            //transfers the event to the class listener
            if (cause == UpdateErrorType.InstallerAlreadyRunning)
                FireUpdatePaused(cause);
        }

        #endregion
        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater");

        private void FireUpdateCanceled()
        {
            if (this.UpdateCanceled != null)
            {
                this.UpdateCanceled();
            }
        }

        private void FireProgressChanged(ProgressStep step, int percent)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(step,percent);
            }
        }

        private void FireUpdateCompleted(UpdateStepResult result)
        {
            if (this.UpdateCompleted != null)
            {
                this.UpdateCompleted(result);
            }
        }

        private void FireProcessMonitorPaused(List<string> processes)
        {
            if (this.ProcessMonitorPaused != null)
            {
                this.ProcessMonitorPaused(processes);
            }
        }
        private void FireUpdatePaused(UpdateErrorType cause)
        {
            if (this.UpdatePaused != null)
            {
                this.UpdatePaused(cause);
            }
        }

        /// <summary>
        /// Throws if there is no managed entry assembly, for example when hosted from unmanaged
        /// code.
        /// </summary>
        private void InitializeWithoutParameter()
        {
            //get dll path
            String strDllPath = System.IO.Path.GetDirectoryName(
                                System.Reflection.Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);

            String configFilePath = System.IO.Path.Combine(strDllPath, CONFIG_FILE_NAME);
            if (!File.Exists(configFilePath))
            {
                // Thrown from the constructor, so the manager can never exist without a
                // configuration.
                throw new ArgumentException("no parameter passed to updater");
            }
            
            //read Configuration File
            SoftwareUpdaterConfiguration configuration = null;
            XmlDocument doc = new XmlDocument();
            doc.Load(configFilePath);
            configuration = SoftwareUpdaterConfiguration.Deserialize(doc.InnerXml);

            this.Initialize(configuration);
        }

        private UpdateStepResult DownloadProduct()
        {
            // A new DownloadManager per call; the previous one, if any, is no longer rolled back.
            m_DownloadManager = new DownloadManager(m_FileAccessor, this.m_Manifest);
            m_DownloadManager.FileDownloaded += new Action<MSI>(OnFileDownloaded);
            // Published before the download starts so Cancel can reach it during the blocking
            // call.
            lock (m_CurrentManagerSyncLock)
            {
                m_CurrentManager = m_DownloadManager;
            }
            return m_DownloadManager.DownloadFiles(m_Configuration.ProductId, m_Configuration.LocalPath, m_Configuration.Username,
                m_Configuration.Password, m_Configuration.GetFileTimeout);
        }

        /// <summary>
        /// Runs the updated product.
        /// </summary>
        public void RunUpdatedProduct()
        {
            // Only callable after construction; the caller decides when, usually after
            // UpdateCompleted.
            if (!String.IsNullOrEmpty(m_Configuration.ProcessToStart))
            {
                ProcessManager.StartNewProcess(m_Configuration.ProcessToStart);
            }
		}

        /// <summary>
        /// An empty process list skips this step without creating a manager.
        /// </summary>
        private UpdateStepResult CheckRunningProcesses()
        {
            //if no process to monitor is specified, nothing to do
            if (String.IsNullOrEmpty(m_Configuration.ProcessStopped))
                return new UpdateStepResult(UpdateErrorType.NoError, null); ;

            //create the manager
            ProcessManager manager = new ProcessManager(m_Configuration.ProcessStopped,WAITING_AFTER_KILL_TIMEOUT);
            
            //register to the ProcessMonitorPaused event
            manager.ProcessPaused += this.OnProcessManagerPaused;
            // Set before the blocking call so Cancel and Resume reach the waiting manager.
            lock (m_CurrentManagerSyncLock)
            {
                m_CurrentManager = manager;
            }
            //let the manager listen to the running processes
            return manager.ProcessRunningProcesses();
        }

        /// <summary>
        /// Retrieves the update information from the update source as specified in the UpdateManager configuration.
        /// </summary>
        /// <returns>Returns an UpdateAvailability object containing update information who are therein defined.</returns>
        public UpdateAvailability GetUpdateInfo()
        {
            UpdateAvailability results = null;
            if (m_Manifest != null)
            {
                // Throws FormatException if a manifest id or the configured product id is not a
                // Guid.
                Product productToUpdate = m_Manifest.Products.Find(delegate(Product item) { return new Guid(item.Id) == new Guid(m_Configuration.ProductId); });
                if (productToUpdate != null)
                {
                    // Check if all files are OK
                    bool filesOK = true;
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    // The same dictionary is reused; only the path entry is overwritten per MSI.
                    parameters.Add(FILE_ACCESSOR_PARAM_PATH, string.Empty);
                    parameters.Add(FILE_ACCESSOR_PARAM_TIMEOUT, m_Configuration.GetFileTimeout.ToString());
                    parameters.Add(FILE_ACCESSOR_PARAM_USERNAME, m_Configuration.Username);
                    parameters.Add(FILE_ACCESSOR_PARAM_PASSWORD, m_Configuration.Password); 
                    foreach (MSI msi in productToUpdate.MSIs)
                    {
                        parameters[FILE_ACCESSOR_PARAM_PATH] = msi.Path;
                        // Stops at the first missing file; the other files are not checked.
                        if (!(m_FileAccessor.Exists(parameters)))
                        {
                            filesOK = false;
                            break;
                        }
                    }

                    // Throws if the configured or manifest version string is null or not a valid
                    // Version.
                    results = new UpdateAvailability(m_Configuration.ProductId, new Version(m_Configuration.CurrentVersion), new Version(productToUpdate.Version), filesOK);

                    if (!filesOK)
                    {
                        if (LOGGER.IsWarnEnabled)
                        {
                            LOGGER.Warn("According to the manifest, an update has been found but the files are not present. Maybe you forgot to plug the USB key on the server?");
                        }
                    }
                }
                else if (LOGGER.IsInfoEnabled)
                {
                    LOGGER.Info("No product found with the specified ID: " + m_Configuration.ProductId);
                }
            }
            return results;
        }
        
        /// <summary>
        /// Retrieves the update description from the update source as specified in the UpdateManager configuration.
        /// </summary>
        /// <returns>Returns an Manifest object containing update descriptions</returns>
        public ManifestResult GetManifest()
        {
            // A cached manifest is returned as success without asking the source again.
            if(m_Manifest!=null)
            {
                return new ManifestResult( new UpdateStepResult(UpdateErrorType.NoError,null),m_Manifest);
            }

            ManifestManager manager = new ManifestManager( m_FileAccessor);
            lock (m_CurrentManagerSyncLock)
            {
                m_CurrentManager = manager;
            }

            ManifestResult result = manager.GetManifest(
                    m_Configuration.ManifestPath, m_Configuration.Username,
                    m_Configuration.Password, m_Configuration.GetFileTimeout);

            // A failed fetch is not cached, so the next call tries again.
            if(result != null)
            {
                if(result.Result.ErrorType == UpdateErrorType.NoError)
                {
                    //keep manifest to avoid further requests
                    m_Manifest = result.Manifest;
                }
            }
            return result;
        }

        /// <summary>
        /// Cancels the current update task.
        /// </summary>
        public void Cancel()
        {
            // Affects only the manager of the step now running; a cancel before any step starts
            // reaches no manager.
            lock (m_CurrentManagerSyncLock)
            {
                if (m_CurrentManager != null)
                    m_CurrentManager.Cancel();
            }
        }

        /// <summary>
        /// Resumes the task which was previously paused.
        /// </summary>
        public void Resume()
        {
            // Resumes whichever manager is current; which step it paused in is not checked.
            lock(m_CurrentManagerSyncLock)
            {
                if (m_CurrentManager != null)
                    m_CurrentManager.Resume();
            }
        }

        /// <summary>
        /// Processes the MSI files of a product
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns> Error code</returns>
        private UpdateStepResult ProcessMSIFiles(Product product)
        {
            //create MSI manager
            m_MSIManager = new MSIManager(product, m_Configuration.ProductId,
                    m_Configuration.LocalPath, WAITING_MSI_TIMEOUT);

            //register to required events
            m_MSIManager.MSIProcessed += this.OnMSIProcessed;
            // Pauses other than an already running installer are ignored by the handler.
            m_MSIManager.MSIProcessPaused += this.OnMSIProcessPaused;

            // Published before PerformMSIActions blocks, so Cancel and Resume can reach it.
            lock (m_CurrentManagerSyncLock)
            {
                m_CurrentManager = m_MSIManager;
            }
            //process the MSI files
            return m_MSIManager.PerformMSIActions();
        }
    }
}
