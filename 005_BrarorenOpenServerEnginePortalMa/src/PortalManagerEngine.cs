using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Runtime.CompilerServices;
using log4net;                                          // logger
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.EngineInterface;          // IEngine & IPortalManager
using Braroren.Open.Server.Portal.Publisher;
using Braroren.Open.Server.Portal.KeepAlive;
using Braroren.Open.Server.Portal.Archive;

namespace Braroren.Open.Server.Engine.PortalManagerEngine
{
    /// <summary>
    /// The PortalManagerEngine class offers functionalities to initiate the server registration, to execute and supervise the
    /// communication with domovea portal (to publish modifications, to back up the database ...)
    /// </summary> 
    public class PortalManagerEngine : IEngine, IPortalManagerEngine
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.PortalManagerEngine");

        public const string ENGINEID = "PortalManagerEngine";

        #region Constantes

        /// <summary>
        /// Period between heartbeats.
        /// </summary>
        private const Int32 PM_TIMER_CHECK_INTERVAL = (5 * 60 * 1000);         // 5 minutes -- If we change this value don't forget to update the doxygen doc
        /// <summary>
        /// Delay before the first heartbeat after Start.
        /// </summary>
        private const Int32 PM_TIMER_DUE_TIME = (20 * 1000);                   // 20 seconds
        /// <summary>
        /// Number of consecutive failed heartbeats that raises KeepAliveFailure.
        /// </summary>
        private const Int32 PM_MAX_FAILED_KEEPALIVE = 3;
        #endregion

        #region Variables locales

        // This attribute indicates if the server is up and running
        private Boolean m_IsRunning;

        // Publication manager. Used to publish new elements on the portal
        private PublicationManager m_PublicationManager;
        // Keep alive manager. Used to inform the server platform it's alive
        private KeepAliveManager m_KeepAliveManager;
        // Database archive manager. INterface to communicate with the server platform
        private DatabaseArchive m_DatabaseArchive;

        // Periodic timer: attempts at sending periodic data to the server platform
        // Can trigger database export to zip file, and then database Archive, 
        // and can prepare manySensors and photos
        private Timer m_PeriodicSendToPortalTimer;

        // This read-only attribute indicates the connection state of the server to the server platform
        private VPNState m_VpnState;
        // This read-only attribute indicates the last error code
        private Int32 m_VpnErrorCode;
        // This read-only attribute indicates the connection date
        private DateTime m_ConnectionDate;
        #endregion

        #region Accesseurs
        /// <summary>
        /// Server/platform VPN connection state.
        /// </summary>
        public VPNState VpnState { get { return m_VpnState; } set { m_VpnState = value; } }
        /// <summary>
        /// Server/platform VPN connection error code.
        /// </summary>
        public Int32 VpnErrorCode { get { return m_VpnErrorCode; } set { m_VpnErrorCode = value; } }
        /// <summary>
        /// Server/platform last VPN connection date.
        /// </summary>
        public DateTime ConnectionDate { get { return m_ConnectionDate; } set { m_ConnectionDate = value; } }
        #endregion

        #region Constructeur et destructeur
        /// <summary>
        /// Initializes a new instance of a PortalManagerEngine
        /// </summary>
        public PortalManagerEngine()
        {
            var serverVersionAttribute = (AssemblyInformationalVersionAttribute[])Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
            // Uses the informational version when exactly one such attribute exists, otherwise
            // falls back to the assembly version; this string is sent with every heartbeat.
            m_ServerVersion = serverVersionAttribute.Length == 1 ? serverVersionAttribute[0].InformationalVersion : Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion

        #region Méthodes publiques

        public PublishState Publish(ElementTypeFlags elementsToPublish)
        {
            // Before Start or after Stop there is no manager; INPROGRESS is returned rather than
            // an error, so callers cannot tell this case from a real publication in progress.
            if (m_PublicationManager == null)
                return PublishState.INPROGRESS;

            return m_PublicationManager.Publish(elementsToPublish);
        }

        public BackupState BackupToPortal(string label, string comment, bool automatic, MemoryStream dbbStream)
        {
            // Each archive operation returns a failure value (FAILED, false or null) when the
            // engine is not started, instead of throwing.
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.Backup(label, comment, automatic, dbbStream));
            else
                return (BackupState.FAILED);           
        }

        public BackupState BackupToPortal(string label, string comment, bool automatic)
        {
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.Backup(label, comment, automatic));
            else
                return (BackupState.FAILED);      
        }

        public Boolean RestoreFromPortalArchive(string label)
        {
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.Restore(label));
            else
                return false;
        }

        public byte[] GetPortalArchive(string label)
        {
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.Export(label));
            else
                return null;
        }

        /// <summary>
        /// Null, not an empty list, means the engine is not started.
        /// </summary>
        public List<DatabaseArchiveData> GetPortalArchives()
        {
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.GetArchivesMetadataList());
            else
                return null;
        }

        public bool DeletePortalArchive(string label)
        {
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.Delete(label));
            else
                return false;
        }

        public bool SetPortalReferenceArchive(string label)
        {
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.SetReference(label));
            else
                return false;
        }

        public bool SetPortalArchiveComment(string label, string comment)
        {
            if (m_DatabaseArchive != null)
                return (m_DatabaseArchive.SetComment(label, comment));
            else
                return false;
        }
        #endregion

        /// <summary>
        /// Executes the KeepAlive process (called by an external thread - periodic task of the periodic task manager)
        /// </summary>
        public void HeartBeat()
        {
            try
            {
                // 1) read the activation parameters
                ActivationParametersBO activationParameters = DALAccessor.Instance.ActivationParametersAccessor.Read();

                // When activation parameters are missing or the engine is stopped, the beat is
                // skipped and the failure counter is left unchanged.
                if (activationParameters != null && m_KeepAliveManager != null)
                {
                    // 2) call the portal to update the status
                    if (!m_KeepAliveManager.HeartBeat(activationParameters.SerialNumber, m_ServerVersion))
                    {
                        // 3) an error occurs during the call; update the counter and log errors
                        m_KeepAliveFailures++;
                        // The event fires once per run of PM_MAX_FAILED_KEEPALIVE consecutive
                        // failures, then the counter restarts: with 3, failures 3, 6, 9 each raise
                        // it, not every failure after the third.
                        if (m_KeepAliveFailures >= PM_MAX_FAILED_KEEPALIVE)
                        {
                            if (logger.IsInfoEnabled) logger.Info("INFO : " + PM_MAX_FAILED_KEEPALIVE + " consecutive errors during calling of KeepAlive Heartbeat");

                            // raise the KeepAlive event
                            if (KeepAliveFailure != null)
                                KeepAliveFailure();

                            m_KeepAliveFailures = 0;
                        }
                    }
                    else
                    {
                        // Any successful heartbeat breaks the run, so only consecutive failures
                        // count toward the event.
                        m_KeepAliveFailures = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions, including those thrown by KeepAliveFailure handlers, are logged and
                // swallowed so the timer callback never propagates them; the counter is not
                // incremented for them.
                logger.Fatal("EXCEPTION : can't send KeepAlive informations!!", e);
            }
        }        

        public Boolean Check()
        {
            // Always reports healthy, whether or not the engine is running.
            return true;
        }

        /// <summary>
        /// Starts the IP VPN engine
        /// </summary>
        public void Start()
        {
            // Start is a no-op while running, so a second call does not create a second timer or
            // fresh managers.
            if (!m_IsRunning)
            {
                m_IsRunning = true;

                m_PublicationManager = new PublicationManager();
                m_DatabaseArchive = new DatabaseArchive();
                m_KeepAliveManager = new KeepAliveManager();
                // Must run after the three managers are created: it reads m_PublicationManager to
                // republish pending elements and starts the heartbeat timer, which uses
                // m_KeepAliveManager.
                SetSecureVPNConnectionMode(true);

                if (logger.IsInfoEnabled) logger.Info("PortalManagerEngine started");

                // changes done because VPN status is never initialized
                m_VpnState = VPNState.Connected;
                // Connection date is taken as the start time of the engine.
                m_ConnectionDate = DateTime.Now;
                m_VpnErrorCode = 0;
                m_KeepAliveFailures = 0;
            }
        }

        /// <summary>
        /// Stops the IP VPN engine
        /// </summary>
        public void Stop()
        {
            // The timer is disposed before the managers are nulled; a callback already in flight
            // still sees the null check in HeartBeat and skips the call.
            if (m_IsRunning)
            {
                // Destruction of the periodic timer
                if (m_PeriodicSendToPortalTimer != null)
                {
                    m_PeriodicSendToPortalTimer.Dispose();
                    m_PeriodicSendToPortalTimer = null;
                }
                m_PublicationManager = null;
                m_DatabaseArchive = null;
                m_KeepAliveManager = null;

                // Resetting the count here means failures from before a restart never combine with
                // failures after it.
                m_KeepAliveFailures = 0;
                m_IsRunning = false;

                if (logger.IsInfoEnabled) logger.Info("PortalManagerEngine stopped");

                // State becomes Disconnected only when the engine was running; the error code and
                // connection date are left as they were.
                m_VpnState = VPNState.Disconnected;              
            }
        }

        /// <summary>
        /// Restart the IP VPN engine.
        /// Calls stop() and start() consecutively
        /// </summary>
        public void Restart()
        {
            // Stop then Start rebuilds all managers and the timer and reruns the
            // pending-publication check.
            Stop();
            Start();
        }

        /// <summary>
        /// Returns the description of the engine
        /// </summary>
        public string Description
        {
            get { return "Portal manager engine, used to manage the network connection with domovea portal"; }
        }

        /// <summary>
        /// Returns the info about the execution of the engine
        /// </summary>
        public bool IsRunning
        {
            get { return m_IsRunning; }
        }

        /// <summary>
        /// Raised from the timer thread, so handlers must not assume the caller's thread.
        /// </summary>
        public event Action KeepAliveFailure;

        #region méthodes privées

        #region Version du serveur


        // Serveur IHM version
        private String m_ServerVersion;
        private int m_KeepAliveFailures;

        #endregion

        private void SetSecureVPNConnectionMode(bool connectionMode)
        {
            if (connectionMode == true)
            {
                if (logger.IsInfoEnabled) logger.Info("INFO : Full secure connection is up and remote access configured");
                // Si le serveur n'est pas ni publié ni paramétré, on republie tout les elements sur le domovea-portal
                if (m_PublicationManager != null && m_PublicationManager.IsPending)
                {
                    // Republishes every element type when a publication is still pending, so the
                    // portal catches up after a start or restart.
                    m_PublicationManager.Publish(ElementTypeFlags.ALL);
                }


                // Heartbeat runs on a thread-pool thread 20 s after start, then every 5 minutes;
                // it is also callable from outside, so m_KeepAliveFailures can be touched by two
                // threads without a lock.
                m_PeriodicSendToPortalTimer = new Timer(param => { HeartBeat(); }, null,
                            PM_TIMER_DUE_TIME, PM_TIMER_CHECK_INTERVAL);
            }
            else
            {
                if (logger.IsWarnEnabled) logger.Warn("WARNING : VPN connection is up but the server is not configured for remote access !!!");
            }
        }

        #endregion
    }
}
