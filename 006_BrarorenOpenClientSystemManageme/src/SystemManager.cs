/*
 * Top-level manager that holds an energy sub-manager and, when network configuration is enabled, a
 * network sub-manager, and passes their errors on to its own listeners. The Instance property
 * builds one shared object with network disabled, subscribes it to events and then initializes it.
 * IsReady becomes true only after both of those steps. Network errors arrive through
 * OnNetworkErrorEvent and go to RaiseErrorEvent, which logs a formatted message and then
 * republishes the error on ErrorEvent. Once initialized, Dispose releases the sub-managers and
 * detaches the handler before the base disposal runs.
 */
using Braroren.Open.Client.SystemManagement.Common.Energy;
using Braroren.Open.Client.SystemManagement.Common.Network;
using log4net;
using System;

namespace Braroren.Open.Client.SystemManagement.Common
{
    /// <summary>
    /// Singleton manager class SystemManager
    /// </summary>
    public class SystemManager : AManager, IDisposable
    {
        /// <summary>
        /// Logger for Client.SystemManagement.Common namespace
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Client.SystemManagement.Common");

        /// <summary>
        /// Id of the manager
        /// </summary>
        public const string MANAGER_ID = "System";

        /// <summary>
        /// Protected and not readonly, so a subclass can assign it; Instance creates an object only
        /// while this field is null.
        /// </summary>
        protected static SystemManager INSTANCE = null;

        /// <summary>
        /// Singleton static access
        /// </summary>
        public static SystemManager Instance
        {
            get {
                
                // The first read builds the object with networkEnabled false, so this shared
                // instance has no Network and its Refresh never does any work.
                if (SystemManager.INSTANCE == null)
                {
                    SystemManager.INSTANCE = new SystemManager(false);
                    // Both this call and Init are needed before IsReady reports true.
                    SystemManager.INSTANCE.SubscribeToEvents();
                    SystemManager.INSTANCE.Init();
                }
                return SystemManager.INSTANCE;
            }
        }

        /// <summary>
        /// Id of the manager
        /// </summary>
        public override string ManagerId
        {
            get { return MANAGER_ID; }
        }

        /// <summary>
        /// Energy sub-manager
        /// </summary>
        public EnergyManager Energy
        {
            get { return m_Energy; }
            // The setters raise a change notification, but the constructor writes the fields
            // directly, so nothing is notified during construction.
            private set
            {
                m_Energy = value;
                NotifyPropertyChanged("Energy");
            }
        }
        private EnergyManager m_Energy;

        /// <summary>
        /// Flag to enable or disable ethernet configuration
        /// </summary>
        public bool NetworkEnabled
        {
            get { return m_NetworkEnabled; }
        }
        private bool m_NetworkEnabled;

        /// <summary>
        /// Network sub-manager
        /// </summary>
        public NetworkManager Network
        {
            get {
                return this.m_Network;
            }
            private set
            {
                m_Network = value;
                NotifyPropertyChanged("Network");
            }
        }
        private NetworkManager m_Network;
        
        /// <summary>
        /// Ready status (Initialized && SubscribedToEvents)
        /// </summary>
        public bool IsReady
        {
            get { return m_Initialized && m_SubscribedToEvents; }
        }

        protected SystemManager()
            : this(true)
        { }

        /// <summary>
        /// Network exists only when networkEnabled is true, and each use of m_Network inside this
        /// class checks m_NetworkEnabled first.
        /// </summary>
        protected SystemManager(bool networkEnabled)
        {
            m_NetworkEnabled = networkEnabled;
            if (m_NetworkEnabled)
            {
                m_Network = new NetworkManager();
            }
            // Holds whatever EnergyManager.Instance returns, and Dispose later disposes that
            // object.
            m_Energy = EnergyManager.Instance;
            m_SubscribedToEvents = false;
        }

        /// <summary>
        /// Initializes the network sub-manager first and then the base manager; the energy
        /// sub-manager is not initialized here.
        /// </summary>
        public override void Init()
        {
            if (m_NetworkEnabled)
            {
                m_Network.Init();
            }
            base.Init();
        }

        public override void Refresh()
        {
            // Does nothing until the manager is ready and network is enabled; when it runs, a
            // Network change notification follows the refresh so listeners read the new values.
            if (IsReady && m_NetworkEnabled)
            {
                this.m_Network.Refresh();
                NotifyPropertyChanged("Network");
            }
        }

        #region Events

        /// <summary>
        /// Warning event
        /// </summary>
        public event SystemManagerEventHandler Event;
        /// <summary>
        /// Error event
        /// </summary>
        public event SystemManagerErrorEventHandler ErrorEvent;

        /// <summary>
        /// Raise the warning event 
        /// </summary>
        /// <param name="eventSource"></param>
        protected void RaiseEvent(
            AManagerEventArgs eventSource
        )
        {
            // The debug text is built only when debug logging is on, and listeners receive the
            // original args wrapped in SystemManagerEventArgs.
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug(FormatEventMessage(eventSource));
            }
            if (Event != null)
            {
                Event(new SystemManagerEventArgs(eventSource));
            }
        }

        protected virtual string FormatEventMessage(AManagerEventArgs e)
        {
            return string.Format("Event from {0}Manager", e.Source);
        }

        /// <summary>
        /// Raise the error event
        /// </summary>
        /// <param name="eventSource"></param>
        protected void RaiseErrorEvent(
            AManagerErrorEventArgs eventSource
        )
        {
            // Logs at error level first, then notifies ErrorEvent subscribers with the original
            // args wrapped in SystemManagerErrorEventArgs.
            if (LOGGER.IsErrorEnabled)
            {
                LOGGER.Error(FormatErrorEventMessage(eventSource));
            }
            if (ErrorEvent != null)
            {
                ErrorEvent(new SystemManagerErrorEventArgs(eventSource));
            }
        }

        protected virtual string FormatErrorEventMessage(AManagerErrorEventArgs e)
        {
            string message = string.Empty;
            // Example: Source "Network", SourceFunctionName "SetIp", Message "failed" and code 70
            // give "ErrorEvent from NetworkManager.SetIp : failed, return code InvalidIpAddress";
            // a code with no enum member prints as its number.
            switch (e.Source)
            {
                case "Network":
                    NetworkManagerErrorEventArgs networkError = e as NetworkManagerErrorEventArgs;
                    string networkReturnCode = Enum.IsDefined(typeof(EWmiNetworkReturnCodes), networkError.NetworkReturnCode) ?
                                                         Enum.GetName(typeof(EWmiNetworkReturnCodes), networkError.NetworkReturnCode) :
                                                         networkError.NetworkReturnCode.ToString();
                    message = string.Format("ErrorEvent from NetworkManager.{0} : {1}, return code {2}", networkError.SourceFunctionName, e.Message, networkReturnCode);
                    break;
                // Any other source, such as "Energy" with message "x", gives "ErrorEvent from
                // EnergyManager : x".
                default:
                    message = string.Format("ErrorEvent from {0}Manager : {1}", e.Source, e.Message);
                    break;
            }
           return message;
        }

        #endregion

        #region init/dispose

        /// <summary>
        /// Subscribe to events
        /// </summary>
        public virtual void SubscribeToEvents()
        {
            // The m_SubscribedToEvents check means repeated calls add the handler only once; with
            // network disabled, this only sets the flag.
            if (!m_SubscribedToEvents)
            {
                if (m_NetworkEnabled)
                {
                    Network.ErrorEvent += OnNetworkErrorEvent;
                }
                m_SubscribedToEvents = true;
            }
        }

        /// <summary>
        /// Passes each NetworkManager error into this manager's error path, so it is logged and
        /// then republished on ErrorEvent.
        /// </summary>
        private void OnNetworkErrorEvent(Network.NetworkManagerErrorEventArgs e)
        {
            this.RaiseErrorEvent(e);
        }

        /// <summary>
        /// Unsubscribe to events
        /// </summary>
        public virtual void UnscribeFromEvents()
        {
            // Detaches only if previously subscribed, so calling it twice, or before
            // SubscribeToEvents, does nothing.
            if (m_SubscribedToEvents)
            {
                if (m_NetworkEnabled)
                {
                    Network.ErrorEvent -= OnNetworkErrorEvent;
                }
                m_SubscribedToEvents = false;
            }
        }

        /// <summary>
        /// True between SubscribeToEvents and UnscribeFromEvents, and one of the two conditions of
        /// IsReady.
        /// </summary>
        protected bool m_SubscribedToEvents;

        public override void Dispose()
        {
            // The sub-managers are disposed and the handler detached only when the manager was
            // initialized, while base.Dispose runs in every case.
            if (m_Initialized)
            {
                m_Energy.Dispose();   
                if (m_NetworkEnabled)
                {
                    m_Network.Dispose();   
                }
                UnscribeFromEvents();
            }
            
            base.Dispose();
        }

        #endregion
    }
}
