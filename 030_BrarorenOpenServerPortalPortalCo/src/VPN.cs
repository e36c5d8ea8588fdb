using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using Braroren.Open.Server.Portal.PortalAddressResolution;
using System.Threading;
using Microsoft.Win32;
using Braroren.Framework.System;
using System.Net;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Portal.PortalConnection
{
    public class VPN
    {
        /// <summary>
        /// host to ping to check connection is ok  
        /// </summary>
        private static readonly string m_SecondaryHostToPing = "http://vpnconfig.portal.example";
        /// <summary>
        /// Vpn Mask address 
        /// </summary>
        private static readonly byte[] VPN_NETWORK_MASK = new byte[] { 255, 0, 0, 0 };
        /// <summary>
        /// computer address mask 
        /// </summary>
        private static readonly byte[] COMPUTER_MASK = new byte[] { 255, 255, 255, 255 };

        /// <summary>
        /// number of month before expiration to start using certificate persdistant
        /// </summary>
        private static int MONTH_BEFORE_EXPIRATION = 6;
        /// <summary>
        /// log service to use to log errors
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Portal.PortalConnection");
        /// <summary>
        /// log service to use to log events on the system accessible by other software (may be used by domovea)
        /// </summary>
        private static readonly ILog systemLogger = LogManager.GetLogger("SystemInfoLogger");
        /// <summary>
        /// name of the vpn connexion
        /// </summary>
        private static string m_VPNEntryName = "domovea portal";
        /// <summary>
        /// number max of consecutive error to not disturb the customer
        /// When the desired error is reach we destroy the vpn line and we re-create it 
        /// </summary>
        private static int ERROR_COUNT = 10; 
        /// <summary>
        /// server restricted vpn route 
        /// </summary>
        private static readonly string VPN_ROUTE_DEST = "10.0.0.0";

        /// <summary>
        /// required server address
        /// </summary>
        private static readonly string m_restrictedVPNServerAddress = "vpnr.portal.example";


        /// <summary>
        ///full VPN endpoint address
        /// </summary>
        private static readonly string m_fullVPNServerAddress = "vpn.portal.example";

        /// <summary>
        /// pre-shared key used by the restricted connection
        /// </summary>
        private readonly string m_presharedKey = "<PRESHARED_KEY>";

        /// <summary>
        /// Domain of the VPN ie domovea
        /// </summary>

        private static readonly string m_VPNDomainName = Platform.VpnDomainName ?? "braroren.domovea"; 

        /// <summary>
        /// Default delay before loop check		
        /// </summary>
        private static readonly int DEFAULT_LOOP_DELAY = 20000; // 20 seconds 

        /// <summary>
        /// Cycle delay for each reset
        /// </summary>
        private static readonly int[] CYCLE_DELAYS = { 60000, 120000, 240000, 480000, 960000 }; //60 seconds, 2min, 4min, 8min, 16min

        /// <summary>
        /// Maximum delay before loop when no way to reset the connection	
        /// </summary>
        private static readonly int MAX_LOOP_DELAY = 960000; // 16 minutes 

        /// <summary>
        /// Number of connection attempt except giving up.	
        /// </summary>
        private static readonly int NUMBER_OF_CONNECTION_ATTEMPT = 10;

        /// <summary>
        /// the number of sucessive vpn error which can be tolerated, after this number we make an attempt to change the certificate by its reference
        /// </summary>
        private static readonly int MAX_NUMBER_OF_VPN_ERROR = 3;

        /// <summary>
        ///number of attempt to use another certificate, normaly there is'nt more than two certificates but we are carrefull 
        /// </summary>
        private static readonly int LIMIT_OF_VPN_TRIES = 10;

        /// <summary>
        /// Delay beetween two error
        /// to change the number of vpn_error counter
        /// </summary>
        private static readonly TimeSpan MAX_DELAY_BETWEEN_ERRORS = TimeSpan.FromMinutes(3);

        /// <summary>
        /// Ras Connection Handle
        /// </summary>
        private IntPtr m_vpnConnectionHandle;

        /// <summary>
        /// VPN user name
        /// </summary>
        private string m_PPPUserName;

        /// <summary>
        /// VPN password name
        /// </summary>
        private string m_PPPPassword;

        /// <summary>
        /// Error Counter in case of big problem with VPN
        /// </summary>
        private int m_ErrorCounter = 0;
        /// <summary>
        /// /// use to determine if the certificate has already been retrieved
        /// </summary>
        private bool m_CertificateAlreadyGetted = false;
        /// <summary>
        /// Vpn certificate manager
        /// </summary>
        private CertificateManager m_certificateManager;
        /// <summary>
        /// Vpn connection state
        /// </summary>
        private bool m_connecting;
        /// <summary>
        /// Vpn mode : true for full conenction mode false for restirected mode
        /// </summary>
        private bool m_currentMode;
        /// <summary>
        ///object to synchronize vpn conenction with main thread
        /// </summary>
        object m_connectionLock;
        /// <summary>
        /// Thread checking Vpn reconnection
        /// </summary>
        private Thread m_reconnectionTimer;
        /// <summary>
        /// Vpn connection attempt number
        /// </summary>
        private int m_VpnConnectionAttempt=0;
        /// <summary>
        /// connection test loop state
        /// </summary>
        private bool m_checkConnection;
        /// <summary>
        /// end the check loop
        /// </summary>
        private bool m_StopReconnectionTimer;
        /// <summary>
        /// the last date an error was thrown
        /// </summary>
        private DateTime m_LastErrorDate = DateTime.MinValue;
        /// <summary>
        /// The vpn error counter it indexes the cyrrent number of consecutive error which has occured
        /// </summary>
        private int m_VPNErrorCounter = 0;
        /// <summary>
        /// The number of tries to renew the certificate and to reconnect after an entry error
        /// </summary>
        private int m_NumberOfRenewTries = 0;
        /// <summary>
        /// the vpn errore list wich may lead to a certificate problem
        /// </summary>
        private List<uint> m_VPNErrorCodes = new List<uint>() { 619, 787 };
        /// <summary>
        /// it'a a flag to warn the programm to chek the current certificate validity or to delete it agianst portal adminitrator intention
        /// </summary>
        private bool m_CheckCertificateValidity = true;

        #region VPN events

        /// <summary>
        /// Event trigged when try connecting
        /// </summary>
        public event Action<DateTime> Connecting;
        /// <summary>
        /// Event trigged when is connected
        /// </summary>
        public event Action<DateTime, bool> Connected;
        /// <summary>
        /// Event trigged when is disconnected
        /// </summary>
        public event Action<DateTime, bool> Disconnected;
        /// <summary>
        /// Event trigged when connection failed
        /// </summary>
        public event Action<DateTime, Exception, bool, int> ConnectionFailed;

        #endregion

        public VPN(string PPPUserName, string PPPPassword)
        {
            if (String.IsNullOrEmpty(PPPUserName))
                throw new ArgumentNullException("PPPUserName", "VPN authentication user name must not be null or empty");

            if (String.IsNullOrEmpty(PPPPassword))
                throw new ArgumentNullException("PPPPassword", "VPN authentication password must not be null or empty");

            // init flags
            m_connecting = false;
            m_currentMode = false;

            // init vpn connection lock
            m_connectionLock = new object();

            // init thread to check connection
            m_reconnectionTimer = new Thread(Reconnect);
            // The thread starts before the credentials are stored. It does no work until
            // m_checkConnection is set, and its first action is a 20 s sleep.
            m_reconnectionTimer.Name = "VPN connection checkup";
            // As a background thread it does not keep the process alive at shutdown.
            m_reconnectionTimer.IsBackground = true;
            m_reconnectionTimer.Priority = ThreadPriority.Lowest;
            m_checkConnection = false;
            m_reconnectionTimer.Start();

            // store VPN account credentials
            this.m_PPPPassword = PPPPassword;
            this.m_PPPUserName = PPPUserName;

            // init certificate manager
            m_certificateManager = new CertificateManager(m_PPPUserName, m_PPPPassword);

            m_vpnConnectionHandle = IntPtr.Zero;
        }

        #region Reconnection management

        private void Reconnect()
        {
            while (!m_StopReconnectionTimer)
            {
                // Nothing is redialled until Connect has run at least once and left m_connecting
                // set. Disconnect clears m_checkConnection, which pauses this loop until the next
                // Connect.
                if (m_checkConnection && m_connecting)
                {
                    // The restricted line is only a transient step used to handle certificates. If
                    // the object is still in restricted mode, the line is always torn down and a
                    // fresh Connect is made to move to full mode or renew.
                    if (!m_currentMode)// restricted 
                    {
                        Disconnect();
                        Connect();
                    }
                    else if (!IsConnected())
                    {
                        #region Disconnected
                        if (Disconnected != null) Disconnected(DateTime.Now, m_currentMode);
                        Disconnect();

                        // reconnect
                        Connect();
                        #endregion
                    }



                }
                int loopDealy = DEFAULT_LOOP_DELAY;
                // Only exact multiples of NUMBER_OF_CONNECTION_ATTEMPT get a longer wait. Every
                // other pass, including attempt 0, sleeps DEFAULT_LOOP_DELAY.
                if (m_VpnConnectionAttempt != 0 && m_VpnConnectionAttempt % NUMBER_OF_CONNECTION_ATTEMPT == 0)
                {
                    // Each tenth failed attempt moves one step up the back-off table. Attempt 10
                    // gives cycle 0 (60 s), attempt 20 gives cycle 1 (120 s), and attempt 50 gives
                    // cycle 4 (960 s). An index past the table falls back to the first delay.
                    int cycleNumber = (m_VpnConnectionAttempt / NUMBER_OF_CONNECTION_ATTEMPT) - 1;

                    if (cycleNumber < CYCLE_DELAYS.Length) loopDealy = CYCLE_DELAYS[cycleNumber];
                    else loopDealy = CYCLE_DELAYS[0];

                    // Reaching the longest delay resets the attempt counter, so after the 16
                    // minute wait the sequence starts again from 20 s passes and a 60 s first
                    // cycle.
                    if (loopDealy >= MAX_LOOP_DELAY) m_VpnConnectionAttempt = 0;
                    // Re-arms the one-shot check on the portal's certificate removal request, so
                    // Connect asks the portal again only at each back-off boundary and not on
                    // every pass.
                    m_CheckCertificateValidity = true; // we can test the certificate validity, this flag is used to test one time only the state of the certificate 
                }

                if (logger.IsInfoEnabled) { logger.Info("Reconnect m_VpnConnectionAttempt = " + m_VpnConnectionAttempt + ", delay = " + loopDealy + " ms"); }

                // The stop flag is read only at the top of the loop, so the thread ends only after
                // the current sleep, which can be up to MAX_LOOP_DELAY.
                Thread.Sleep(loopDealy);


            }
        }

        public void StopReconnectionThread()
        {
            // Only requests the stop. The thread keeps running until its current sleep ends.
            m_StopReconnectionTimer = true;
        }

        /// <summary>
        /// Check whether the VPN line is connected
        /// </summary>
        /// <returns>True if the RAS connection is in connected state</returns>
        private bool IsConnected()
        {
            // A zero handle means no line was dialled or it was already hung up. That counts as
            // disconnected without calling RAS.
            if (m_vpnConnectionHandle != IntPtr.Zero)
            {
                RASAPI.RASCONNSTATUS vpnStatus = new RASAPI.RASCONNSTATUS();
                // RAS uses dwSize to tell which structure version the caller passes. It must be
                // set before every call.
                vpnStatus.dwSize = (uint)Marshal.SizeOf(vpnStatus);
                if (RASAPI.RasGetConnectStatus(m_vpnConnectionHandle, ref vpnStatus) == RasError.ERROR_SUCCESS)
                    return vpnStatus.rasConnState == RASAPI.RASCONNSTATE.RASCS_Connected;
            }
            return false;
        }

        /// <summary>
        /// Try to connect to the VPN
        /// </summary>
        /// <returns>True if the connection is established</returns>
        public bool Connect()
        {
            // Logged before taking the lock, so the time shown can be earlier than the moment the
            // connection work actually starts.
            if (logger.IsInfoEnabled) { logger.Info("Connect request start at " + DateTime.Now); } // used for debugging purpose only
            lock (m_connectionLock)
            {

                #region if a certifcate must be deleted due to a new portal setting
                // This removal check dials and hangs up the restricted line itself. It runs before
                // the m_connecting guard, so it can happen even when the call then returns early.
                if (m_CheckCertificateValidity)
                {
                    if (this.CheckIfCertificateHasToBeRemoved())
                    {
                        if (systemLogger.IsInfoEnabled) { systemLogger.Info("the certificate has been removed due to a portal request"); }
                    }
                }
                // Cleared whether or not the check ran or removed anything. Only the back-off
                // cycle in Reconnect sets it again.
                m_CheckCertificateValidity = false;
                #endregion


                // if already trying to connect, stop current thread
                if (m_connecting)
                    return false;

                if (Connecting != null) Connecting(DateTime.Now);

                // set flag to connecting state
                m_connecting = true;

                bool result = false;
                try
                {

                    // Any one of the three probes is enough to treat the network as reachable.
                    // Short-circuiting means the later probes run only when the earlier ones fail.
                    if (AddressResolver.PingPortal() || AddressResolver.Ping(m_SecondaryHostToPing) || AddressResolver.HttpPingRemoteHost()) // to be sure we have found the server, we use two hosts to test 
                    {
                        #region the network is ok

                        if (logger.IsInfoEnabled) { logger.Info("Ping ok"); }
                        // first action is to check if certificate is installed
                        if (!m_certificateManager.IsCertificateInstalled(m_PPPUserName).IsValid)
                        {
                            #region NO Certificate is installed
                            if (logger.IsInfoEnabled) { logger.Info("No certificate is installed"); }

                            // connect to restricted mode to retrieve new certificate
                            m_currentMode = false;
                            // result reflects only the restricted dial at this point. A failed
                            // fetch sets it back to false, but a failed full connection after a
                            // successful fetch does not change it.
                            result = ConnectRestrictedMode();

                            if (result)
                            {
                                // try to retrieve certificate
                                RetrieveCertificateResult retrieveResult = m_certificateManager.RetrieveNewCertificate(m_PPPUserName);
                                if (retrieveResult == RetrieveCertificateResult.Success)
                                {
                                    // Once set, this flag is never cleared in this class. Later
                                    // expired or near-expiry certificates are not renewed again by
                                    // Connect for the life of this object.
                                    m_CertificateAlreadyGetted = true;
                                    // disconnect restricted mode account
                                    DisconnectRestrictedMode();

                                    // valid the certificate is installed
                                    if (!m_certificateManager.IsCertificateInstalled(m_PPPUserName).IsValid)
                                        logger.Error("New retrieved certficate is not correctly installed!!");

                                    // valid the certificate is valid 
                                    else if (!m_certificateManager.IsCertificateValid(m_PPPUserName).IsValid)
                                        logger.Error("New retrieved certificate is invalid !!!");
                                    else
                                    {
                                        // Set before dialling so a later Disconnect picks the
                                        // full-access hang-up path.
                                        m_currentMode = true;

                                        // try to connect to full access mode 
                                        if (ConnectFullAccessMode())
                                        {
                                            if (logger.IsInfoEnabled) { logger.Info("Full access VPN is connected"); }
                                        }
                                        else
                                            logger.Error("Full Secure VPN connection cannot be established");
                                    }
                                }
                                else
                                {
                                    // The third argument is true only when the portal answered
                                    // AlreadyUsed. The last argument, 1, marks a certificate fetch
                                    // failure, while 2 is used for the ping failure.
                                    if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Failed to get new certficate to establish full access VPN connection"), retrieveResult == RetrieveCertificateResult.AlreadyUsed, 1);
                                    DisconnectRestrictedMode();
                                    result = false;
                                }
                            }
                            #endregion
                        }
                        else if (!m_certificateManager.IsCertificateValid(m_PPPUserName, DateTime.Now).IsValid)
                        // the current certificate is not valid yet
                        {
                            #region if current certificate is not valid yet

                            // Queried again to read the dates for logging and the start-date test
                            // below.
                            CertificateValidityInformation cvi = m_certificateManager.IsCertificateValid(m_PPPUserName, DateTime.Now);
                            if (logger.IsInfoEnabled) { logger.Info("Certificate is installed but is not valid creationDate = " + cvi.StartDate + " validityDate = " + cvi.EndDate); }

                            // overmatched certiicate not yet valid
                            if (cvi.StartDate > DateTime.Now)
                            {
                                logger.Warn("Certificate is not yet valid, please retry later");
                                result = false;

                            }
                            // certificate was not yet renewed, we try to get a new one
                            else if (!m_CertificateAlreadyGetted)
                            {
                                if (logger.IsInfoEnabled) { logger.Info("Get new certificate"); }

                                // connect restricted mode to renew certificate
                                m_currentMode = false;
                                if (ConnectRestrictedMode())
                                {
                                    RetrieveCertificateResult retrieveResult = m_certificateManager.RenewCertificate(m_PPPUserName, true);
                                    if (retrieveResult == RetrieveCertificateResult.Success)
                                    {
                                        if (logger.IsInfoEnabled) { logger.Info("New certificate retrieved"); }
                                        m_CertificateAlreadyGetted = true;

                                        // disconnect restricted mode account
                                        DisconnectRestrictedMode();

                                        // connect to ful access account adn test the certificate
                                        if (m_certificateManager.IsCertificateInstalled(m_PPPUserName).IsValid &&
                                            m_certificateManager.IsCertificateValid(m_PPPUserName).IsValid)
                                        {
                                            if (logger.IsInfoEnabled) { logger.Info("New certificate is valid connect to full access mode"); }
                                            // Full mode is dialled only when the renewed
                                            // certificate is both installed and valid now.
                                            // Otherwise result stays false and the next Reconnect
                                            // pass retries.
                                            result = ConnectFullAccessMode();
                                        }
                                    }
                                    else
                                    {
                                        DisconnectRestrictedMode();
                                        logger.Error("Failed to renew the certificate impossible to connect to restricted VPN");
                                    }
                                }
                            }
                            else // certificate has already been got warn server by logs
                            {
                                logger.Warn("Certificate is not valid, date is over and a certificate has been already retrieved");
                                result = false;
                            }

                            #endregion
                        }
                        // Certificate is really near of the limit and was not already retrieved
                        else if (!m_certificateManager.IsCertificateValid(m_PPPUserName, DateTime.Now.AddMonths(MONTH_BEFORE_EXPIRATION)).IsValid
                        && !m_CertificateAlreadyGetted)
                        {
                            #region Certificate is installed but is near of end date
                            if (logger.IsInfoEnabled) { logger.Info("Certificate is installed but is near of end date"); }

                            // connect restricted mode to renew certificate
                            m_currentMode = false;
                            result = ConnectRestrictedMode();
                            if (result)
                            {
                                RetrieveCertificateResult retrieveResult = m_certificateManager.RenewCertificate(m_PPPUserName, true);
                                if (retrieveResult != RetrieveCertificateResult.Success)
                                {
                                    logger.Error("Failed to renew the certificate");
                                }
                                else
                                {
                                    if (logger.IsInfoEnabled) { logger.Info("New certificate retrieved"); }
                                    m_CertificateAlreadyGetted = true;
                                }
                                // disconnect restricted mode account
                                DisconnectRestrictedMode();

                                // Deliberately false even when renewal succeeded. The next
                                // Reconnect pass dials full mode with the new certificate, because
                                // still being in restricted mode forces a redial.
                                result = false; // waiting for new vpn reconnection to use the new certificate
                            }
                            #endregion
                        }

                        else if (m_certificateManager.IsCertificateValid(m_PPPUserName).IsValid) // ok
                        // Certificate is installed and valid
                        {
                            #region Certificate is installed and valid
                            if (logger.IsInfoEnabled) { logger.Info("Certificate is installed and valid"); }

                            // set connection state
                            m_currentMode = true;

                            // connect to VPN
                            result = ConnectFullAccessMode();
                            if (!result) logger.Error("Cannot establish VPN in full access mode with the valid certificate - mode = " + result);
                            #endregion
                        }
                        else
                        {
                            #region Cannot connect
                            logger.Warn("Certificate is not yet valid, please retry later");
                            result = false;
                            #endregion
                        }
                        #endregion
                    }
                    else
                    {
                        #region cannot ping 
                        logger.Error("domovea web site can't be ping !");
                        // Resetting here means a host that cannot reach the portal never reaches
                        // the tenth-attempt back-off. The attempt is counted below, so the counter
                        // stays at 1 and the loop keeps the 20 s delay.
                        this.m_VpnConnectionAttempt = 0;
                        // The last argument, 2, marks a ping failure.
                        if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Can't ping remote host " + m_SecondaryHostToPing), false, 2);
                        #endregion
                    }
                }

                catch (Exception e)
                {
                    // Any exception from the certificate manager or the RAS calls ends up here.
                    // result keeps its last value, so a failure after a successful dial can still
                    // return true.
                    logger.Fatal("Cannot established a VPN connection", e);
                }


                // Set whatever the outcome, so the Reconnect loop starts retrying even after a
                // failed first attempt.
                m_checkConnection = true;       // we can check the VPN connection now that it is connected

                if (result)
                {
                    // re-init connection attempt if connection is OK
                    m_VpnConnectionAttempt = 0;
                }
                else
                {
                    // increment connection attempt
                    m_VpnConnectionAttempt++;
                }
                return result;
            }
        }

        /// <summary>
        /// Try to disconnect from the VPN
        /// </summary>
        public void Disconnect()
        {
            // Shares Connect's lock. Disconnect called from within Connect on the same thread
            // re-enters it, because the monitor is reentrant.
            lock (m_connectionLock)
            {

                // stop checking vpn
                m_checkConnection = false;

                // if not connected, stop
                if (!m_connecting)
                    return;

                try
                {
                    // m_currentMode chooses the teardown. Both paths hang up, delete the entry and
                    // reset the handle, and differ only in the event and log text.
                    if (m_currentMode)
                        DisconnectFullAccessMode();
                    else
                        DisconnectRestrictedMode();

                    // clear flag
                    m_connecting = false;
                }

                catch (Exception e)
                {
                    logger.Error("Cannot disconnect a VPN connection", e);
                }
            }
        }
        #endregion

        #region Connection mode management
        /// <summary>
        /// Try to connect to the restricted VPN
        /// </summary>
        /// <returns>True if the connection is established</returns>
        public bool ConnectRestrictedMode()
        {
            // on windows vista disable network location prompt
            if (Environment.OSVersion.Version.Major >= 6)
            {
                try
                {
                    // it prefix the key to disable the feature
                    Registry.LocalMachine.CreateSubKey("System\\CurrentControlSet\\Control\\Network\\NewNetworkWindowOff");
                }
                catch
                {
                    logger.Error("Unable to disable network location prompt for Windows Vista");
                }
            }

            try
            {
                // The entry is rebuilt on every dial, so the restricted and full settings
                // (pre-shared key, server address) never leak into each other.
                InitializeVPNEntry(true);

                // Define connection parameters
                RASAPI.RASDIALPARAMS connectionParameters = SetConnectionParameters(m_PPPUserName, m_PPPPassword);

                // if there is a previous existing handle, hang it up	
                if (m_vpnConnectionHandle != IntPtr.Zero)
                {
                    RASAPI.RasHangUp(m_vpnConnectionHandle);
                    Thread.Sleep(3000);
                    m_vpnConnectionHandle = IntPtr.Zero;
                }

                // dial phonebook entry 
                uint connectionReturn = RASAPI.RasDial(IntPtr.Zero, null, ref connectionParameters, 0, IntPtr.Zero, ref m_vpnConnectionHandle);

                // if connection attempt return a non zero result (error)
                if (connectionReturn != RasError.ERROR_SUCCESS)
                {
                    // Only the first failure in a run of ERROR_COUNT + 1 is logged as an error.
                    // The rest are logged at info level until the counter wraps back to 0, which
                    // keeps repeated dial failures from flooding the error log.
                    if (m_ErrorCounter == 0)
                    {
                        logger.Error("Big problem while connecting to VPN entry. Error #" + connectionReturn + ".");

                        m_ErrorCounter++;
                    }
                    else
                    {
                        logger.Info("Big problem while connecting to VPN entry. Error #" + connectionReturn + ".");

                        if (m_ErrorCounter == ERROR_COUNT)
                            m_ErrorCounter = 0;
                        else
                            m_ErrorCounter++;
                    }
                    // RAS can return a handle even when the dial fails. The status call recovers
                    // the real failure code from that handle.
                    if (m_vpnConnectionHandle != IntPtr.Zero)
                    {
                        // Get the restricted connection status
                        RASAPI.RASCONNSTATUS vpnStatus = new RASAPI.RASCONNSTATUS();
                        vpnStatus.dwSize = (uint)Marshal.SizeOf(vpnStatus);
                        uint dwRet = RASAPI.RasGetConnectStatus(m_vpnConnectionHandle, ref vpnStatus);
                        if (dwRet != 0)
                        {
                            if (m_ErrorCounter == 0)
                                logger.Error("Big problem while getting VPN connection status (return = " + dwRet + ")");
                            else
                                logger.Info("Big problem while getting VPN connection status (return = " + dwRet + ")");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to connect to restricted mode. Unknown error"), false, (int)dwRet);
                            DisconnectRestrictedMode();
                            this.ManageError(dwRet);
                            // Thrown after the error handling so the outer catch logs it. The
                            // method then returns IsConnected(), which is false because the handle
                            // was reset.
                            throw new Exception("RAS API result - can't access to RAS information!!!");
                        }

                        logger.Info("VPN connection status: ");
                        logger.Info("Connection mode = " + vpnStatus.rasConnState + " - result code  = " + vpnStatus.dwError);
                        // According to its log text, 691 is the authentication failure code. It
                        // gets its own event message.
                        if (vpnStatus.dwError == 691)
                        {
                            logger.Info("Connection refused due to Authentication result - wrong username or password");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to connect to restricted mode. Authentication error (bad username or password)."), false, (int)vpnStatus.dwError);
                        }
                        else
                        {
                            systemLogger.Info("VPN connection cannot be established");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to connect to restricted mode. System error #" + vpnStatus.dwError), false, (int)vpnStatus.dwError);
                        }
                        // The failed line is torn down before ManageError, because ManageError may
                        // dial the restricted line again to renew the certificate.
                        DisconnectRestrictedMode();

                        // Gestion du renouvellement automatique des certificats
                        this.ManageError(vpnStatus.dwError);
                    }

                }
                else // connection is established
                {
                    systemLogger.Info("Connected to VPN in restricted mode");
                    // Check state to be sure we are connected
                    if (m_vpnConnectionHandle != IntPtr.Zero)
                    {
                        // Get connection status
                        RASAPI.RASCONNSTATUS vpnStatus = new RASAPI.RASCONNSTATUS();
                        vpnStatus.dwSize = (uint)Marshal.SizeOf(vpnStatus);

                        // Get VPN connection status (return code ==0 if OK)
                        uint connectionStatusReturn = RASAPI.RasGetConnectStatus(m_vpnConnectionHandle, ref vpnStatus);

                        // If the handle is invalid or connection is dropped
                        if (connectionStatusReturn != 0)
                        {
                            logger.Error("Unable to get VPN connection status(return = " + connectionStatusReturn + ")");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to check connection to restricted mode. Unknown error"), false, (int)connectionStatusReturn);
                            DisconnectRestrictedMode();

                            // Gestion du renouvellement automatique des certificats
                            this.ManageError(connectionStatusReturn);
                            throw new Exception("RAS API result - can't get VPN connection status!");
                        }

                        logger.Info("VPN connection status: ");
                        logger.Info("Connection mode = " + vpnStatus.rasConnState + " - result code " + vpnStatus.dwError);

                        if (vpnStatus.rasConnState == RASAPI.RASCONNSTATE.RASCS_Connected)
                        {
                            // The certificate service is pointed at its restricted-line address
                            // only once the restricted line is really connected.
                            this.m_certificateManager.InitCertificateServiceServerURL(true);
                            if (Connected != null) Connected(DateTime.Now, false);
                        }
                        else
                        {
                            // A dial that succeeded but did not end in the connected state is
                            // reported as a disconnection.
                            if (Disconnected != null) Disconnected(DateTime.Now, false);
                            // Gestion du renouvellement automatique des certificats
                            this.ManageError(vpnStatus.dwError);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Fatal("Restricted VPN connection can't be established due to -", ex);
            }

            // The return value always comes from the live RAS state and not from the branch taken.
            // Swallowed exceptions and partial failures therefore still report false correctly.
            return IsConnected();
        }

        /// <summary>
        /// establish full access  vpn connection
        /// </summary>
        /// <returns>True if the connection is established</returns>
        public bool ConnectFullAccessMode()
        {

            // on windows vista disable network location prompt
            if (Environment.OSVersion.Version.Major >= 6)
            {
                try
                {
                    // it prefix the key to disable the feature
                    Registry.LocalMachine.CreateSubKey("System\\CurrentControlSet\\Control\\Network\\NewNetworkWindowOff");
                }
                catch
                {
                    logger.Error("Unable to disable network location prompt for Windows Vista");
                }
            }

            try
            {
                // False builds the entry without the pre-shared key and with the full-mode server
                // address and custom option.
                InitializeVPNEntry(false);

                // Define connection parameters
                RASAPI.RASDIALPARAMS connectionParameters = SetConnectionParameters(m_PPPUserName, m_PPPPassword);

                // if there is a previous existing handle, hang it up	
                if (m_vpnConnectionHandle != IntPtr.Zero)
                {
                    RASAPI.RasHangUp(m_vpnConnectionHandle);
                    Thread.Sleep(3000);
                    m_vpnConnectionHandle = IntPtr.Zero;
                }

                // dial phonebook entry 
                uint connectionReturn = RASAPI.RasDial(IntPtr.Zero, null, ref connectionParameters, 0, IntPtr.Zero, ref m_vpnConnectionHandle);

                // if connection attempt return a non zero result (error)
                if (connectionReturn != RasError.ERROR_SUCCESS)
                {
                    if (m_ErrorCounter == 0)
                    {
                        logger.Error("Big problem while connecting to VPN entry. Error #" + connectionReturn + ".");

                        m_ErrorCounter++;
                    }
                    else
                    {
                        logger.Info("Big problem while connecting to VPN entry. Error #" + connectionReturn + ".");

                        if (m_ErrorCounter == ERROR_COUNT)
                            m_ErrorCounter = 0;
                        else
                            m_ErrorCounter++;
                    }
                    if (m_vpnConnectionHandle != IntPtr.Zero)
                    {
                        // Get the restricted connection status
                        RASAPI.RASCONNSTATUS vpnStatus = new RASAPI.RASCONNSTATUS();
                        vpnStatus.dwSize = (uint)Marshal.SizeOf(vpnStatus);
                        uint dwRet = RASAPI.RasGetConnectStatus(m_vpnConnectionHandle, ref vpnStatus);
                        if (dwRet != 0)
                        {
                            if (m_ErrorCounter == 0)
                                logger.Error("Big problem while getting VPN connection status (return = " + dwRet + ")");
                            else
                                logger.Info("Big problem while getting VPN connection status (return = " + dwRet + ")");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to connect to full mode. Unknown error"), false, (int)dwRet);
                            DisconnectFullAccessMode();
                            this.ManageError(dwRet);
                            throw new Exception("RAS API result - can't access to RAS information!!!");
                        }

                        logger.Info("VPN connection status: ");
                        logger.Info("Connection mode = " + vpnStatus.rasConnState + " - result code " + vpnStatus.dwError);
                        if (vpnStatus.dwError == 691)
                        {
                            logger.Info("Connection refused due to Authentication result - wrong username or password");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to connect to full mode. Authentication error (bad username or password)."), false, (int)vpnStatus.dwError);
                        }
                        else
                        {
                            systemLogger.Info("VPN connection cannot be established");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to connect to full mode. System error #" + vpnStatus.dwError), false, (int)vpnStatus.dwError);
                        }
                        DisconnectFullAccessMode();

                        // Gestion du renouvellement automatique des certificats
                        this.ManageError(vpnStatus.dwError);
                    }

                }
                else // connection is established
                {
                    systemLogger.Info("Connected to VPN in full access mode");
                    // Check state to be sure we are connected
                    if (m_vpnConnectionHandle != IntPtr.Zero)
                    {
                        // Get connection status
                        RASAPI.RASCONNSTATUS vpnStatus = new RASAPI.RASCONNSTATUS();
                        vpnStatus.dwSize = (uint)Marshal.SizeOf(vpnStatus);

                        // Get connection information (return code ==0 if OK)
                        uint connectionStatusReturn = RASAPI.RasGetConnectStatus(m_vpnConnectionHandle, ref vpnStatus);

                        if (connectionStatusReturn != 0) // if return is "Not connected" error it may be that we are cut off
                        {
                            logger.Error("Unable to get VPN connection status(return = " + connectionStatusReturn + ")");
                            if (ConnectionFailed != null) ConnectionFailed(DateTime.Now, new Exception("Unable to check connection to full mode. Unknown error"), false, (int)connectionStatusReturn);
                            DisconnectFullAccessMode();

                            // Gestion du renouvellement automatique des certificats
                            this.ManageError(connectionStatusReturn);
                            throw new Exception("RAS API result - can't get VPN connection status!");
                        }

                        logger.Info("VPN connection status: ");
                        logger.Info("Connection mode =" + vpnStatus.rasConnState + " - result code " + vpnStatus.dwError);

                        if (vpnStatus.rasConnState == RASAPI.RASCONNSTATE.RASCS_Connected)
                        {

                            // Add routes to the web services through the tunnel
                            if (!AlterFirstDefaultRoute())
                            {
                                DisconnectFullAccessMode();
                                return false;
                            }

                            // The certificate service is switched to its full-line address only
                            // after routing is in place.
                            this.m_certificateManager.InitCertificateServiceServerURL(false);
                            if (Connected != null) Connected(DateTime.Now, true);
                        }
                        else
                        {
                            logger.Warn("Connection result (mode = " + vpnStatus.rasConnState + " ; ErrorCode = " + vpnStatus.dwError + " )");
                            if (Disconnected != null) Disconnected(DateTime.Now, true);

                            // Gestion du renouvellement automatique des certificats
                            this.ManageError(vpnStatus.dwError);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Fatal("EXCEPTION : can't establish full access connection to Web portal - ", ex);
            }

            // As in restricted mode, the live RAS state decides the result.
            return IsConnected();
        }


        /// <summary>
        /// Disconnect VPN in restricted mode 
        /// </summary>
        private void DisconnectRestrictedMode()
        {
            // hang connection up if RAS connection was established
            if (m_vpnConnectionHandle != IntPtr.Zero)
            {
                // Disconnected is raised only when the hang-up succeeds. A failed hang-up is
                // logged, and the entry is still deleted and the handle still cleared.
                if (RASAPI.RasHangUp(m_vpnConnectionHandle) != RasError.ERROR_SUCCESS)
                    logger.Error("Unable to close restricted VPN line.");
                else
                {
                    logger.Info("Restricted VPN line closed.");
                    if (Disconnected != null) Disconnected(DateTime.Now, false);
                }

                // Gives RAS time to release the line before the entry is deleted or a redial
                // follows.
                Thread.Sleep(3000);
            }
            else
                logger.Warn("No active restricted VPN line.");

            // Check existing VPN entry
            DeleteVPNEntry();

            // Reset RAS connection handle
            m_vpnConnectionHandle = IntPtr.Zero;

            // in windows vista remove network location prompt disabling
            if (Environment.OSVersion.Version.Major >= 6)
            {
                try
                {
                    // it suffix the key to disable the feature
                    Registry.LocalMachine.DeleteSubKey("System\\CurrentControlSet\\Control\\Network\\NewNetworkWindowOff");
                }
                catch
                {
                    logger.Error("Unable to re-enable network location prompt for Windows Vista");
                }
            }
        }

        /// <summary>
        /// Disconnect VPN in  full access mode
        /// </summary>
        private void DisconnectFullAccessMode()
        {
            // hang connection up if RAS connection was established
            if (m_vpnConnectionHandle != IntPtr.Zero)
            {
                if (RASAPI.RasHangUp(m_vpnConnectionHandle) != RasError.ERROR_SUCCESS)
                    logger.Error("Unable to close full access VPN  line.");
                else
                {
                    logger.Info("Full access VPN line Closed.");
                    // The true argument marks a full-mode line, which lets subscribers tell it
                    // apart from the restricted one.
                    if (Disconnected != null) Disconnected(DateTime.Now, true);
                }
                Thread.Sleep(3000);
            }
            else
                logger.Warn("No active full access VPN line.");

            // Check existing VPN entry
            DeleteVPNEntry();

            // Reset RAS connection handle
            m_vpnConnectionHandle = IntPtr.Zero;

            // in windows vista remove network location prompt disabling
            if (Environment.OSVersion.Version.Major >= 6)
            {
                try
                {
                    // it suffix the key to disable the feature
                    Registry.LocalMachine.DeleteSubKey("System\\CurrentControlSet\\Control\\Network\\NewNetworkWindowOff");
                }
                catch
                {
                    logger.Error("Unable to re-enable network location prompt for Windows Vista");
                }
            }
        }


        /// <summary>
        /// Initializes VPN entry
        /// If an entry with the same name already exists, delete it and re-create a new one.
        /// If no entry with this name exist, create a new entry.
        /// </summary>
        /// <param name="restrictedConnection">use to know if the connection is restricted</param>
        private void InitializeVPNEntry(bool restrictedConnection)
        {
            // Get VPN entry properties
            RASAPI.RASENTRY entry = new RASAPI.RASENTRY();
            entry.dwSize = (uint)Marshal.SizeOf(entry);
            // The entry size is passed in and out. Only the call's success or failure is used to
            // decide whether the entry exists.
            uint entrySize = entry.dwSize;
            uint bytes = 0;

            try
            {

                // If phone book entry name NOT found
                if (RASAPI.RasGetEntryProperties(null, m_VPNEntryName, ref entry, ref entrySize, IntPtr.Zero, ref bytes) != RasError.ERROR_SUCCESS)
                {
                    logger.Info("Unable to find existing VPN entry.");

                    CreateVPNEntry(restrictedConnection);

                }
                else // phone book entry name FOUND
                {
                    logger.Info("Found VPN entry. We delete it to be sure having good parameters.");

                    // if there is a previous existing handle, hang it up	
                    if (m_vpnConnectionHandle != IntPtr.Zero)
                    {

                        // ERROR_NOT_CONNECTED counts as already closed. Any other result leaves
                        // the line up and aborts entry setup with an exception.
                        switch (RASAPI.RasHangUp(m_vpnConnectionHandle))
                        {
                            case RasError.ERROR_SUCCESS:
                            case RasError.ERROR_NOT_CONNECTED:

                                logger.Info("VPN line Closed.");

                                //Delete entry to be sure having new VPN server parameters.
                                DeleteVPNEntry();

                                // Reset RAS connection handle
                                m_vpnConnectionHandle = IntPtr.Zero;
                                break;

                            default:
                                logger.Error("Unable to close restricted VPN  line.");
                                throw new Exception("Can't Hang up the VPN line!!");
                        }
                    }

                    // Check existing VPN entry and re-create one
                    CreateVPNEntry(restrictedConnection);
                }
            }
            catch (Exception ex)
            {
                logger.Fatal("VPN entry cannot be initialized", ex);
                // Rethrown so the dial is not attempted with a stale or half-built entry. The
                // caller's catch turns it into a false return.
                throw;
            }
        }

        /// <summary>
        /// Create a VPN phone book entry
        /// </summary>
        /// <param name="restrictedConnection">use to know if the connection is restricted</param>
        private void CreateVPNEntry(bool restrictedConnection)
        {
            // RAS connection structure
            RASAPI.RASENTRY entry = new RASAPI.RASENTRY();
            entry.dwSize = (uint)Marshal.SizeOf(entry);

            // Determine OS version
            if (Environment.OSVersion.Version < new Version(6, 0))
            {
                // does not have VISTA-win2008 DWORD
                entry.dwSize -= (uint)(Marshal.SizeOf(typeof(RASAPI.RASIPV6ADDR)) * 2 + sizeof(uint) + sizeof(uint));

                if (Environment.OSVersion.Version < new Version(5, 1))
                {
                    // does not have win2003 DWORD
                    entry.dwSize -= (uint)(sizeof(uint) + sizeof(uint) + 256 * Marshal.SystemDefaultCharSize + sizeof(uint) + 260 * Marshal.SystemDefaultCharSize + 257 * Marshal.SystemDefaultCharSize + sizeof(uint) + sizeof(uint));

                    if (Environment.OSVersion.Version < new Version(5, 0))
                    {
                        // does not have win2000-ME DWORD
                        entry.dwSize -= (uint)(3 * sizeof(uint) + Marshal.SizeOf(typeof(RASAPI.GUID)) + 260 * Marshal.SystemDefaultCharSize + sizeof(uint));
                    }
                }
            }

            // set VPN entry options
            entry.dwfOptions = RASAPI.RASEO.RASEO_IpHeaderCompression | RASAPI.RASEO.RASEO_SwCompression | RASAPI.RASEO.RASEO_RequireDataEncryption         // default settings with phonebook gui + data encryption
                                | RASAPI.RASEO.RASEO_SecureLocalFiles | RASAPI.RASEO.RASEO_RequireMsCHAP2;              // settings mandatory with new certificate authentication

            // The full connection also sets RASEO_Custom, while the restricted one does not.
            if (!restrictedConnection)        // if full access mode add connection with custom settings mandatory if win7 or win8
                entry.dwfOptions |= RASAPI.RASEO.RASEO_Custom;


            entry.dwCountryID = 0;
            entry.dwCountryCode = 0;
            entry.szAreaCode = "";
            // Also advances the shared address rotation counter, so each entry rebuild can target
            // a different server.
            entry.szLocalPhoneNumber = GetVPNAddress(restrictedConnection);
            entry.dwAlternatesOffset = 0;
            entry.ipaddr = new RASAPI.RASIPADDR();
            entry.ipaddrDns = new RASAPI.RASIPADDR();
            entry.ipaddrDnsAlt = new RASAPI.RASIPADDR();
            entry.ipaddrWins = new RASAPI.RASIPADDR();
            entry.ipaddrWinsAlt = new RASAPI.RASIPADDR();
            entry.dwFrameSize = 0;
            entry.dwfNetProtocols = RASAPI.RASNP.RASNP_Ip;
            entry.dwFramingProtocol = RASAPI.RASFP.RASFP_Ppp;
            entry.szScript = "";
            entry.szAutoDialDll = "";
            entry.szAutoDialFunc = "";
            entry.szDeviceType = RASAPI.RASDT.RASDT_Vpn;
            // The device name must match the local L2TP miniport for RasDial to pick the VPN
            // device.
            entry.szDeviceName = "L2TP Line 0";
            entry.szX25PadType = "";
            entry.szX25Address = "";
            entry.szX25Facilities = "";
            entry.szX25UserData = "";
            entry.dwChannels = 0;
            entry.dwReserved1 = 0;
            entry.dwReserved2 = 0;
            entry.dwCustomAuthKey = 0;
            entry.dwDialMode = 0;
            entry.dwDialExtraPercent = 0;
            entry.dwDialExtraSampleSeconds = 0;
            entry.dwHangUpExtraPercent = 0;
            entry.dwHangUpExtraSampleSeconds = 0;
            // uint.MaxValue keeps the tunnel from being dropped for idleness.
            entry.dwIdleDisconnectSeconds = uint.MaxValue;
            entry.dwType = RASAPI.RASET.RASET_Vpn;
            entry.dwEncryptionType = RASAPI.ET.ET_RequireMax;
            entry.guidId = new RASAPI.GUID();
            entry.szCustomDialDll = "";
            // Limits the entry to L2TP, so the server's certificate or pre-shared key is used for
            // IPsec and no other tunnel type is tried.
            entry.dwVpnStrategy = RASAPI.VS.VS_L2tpOnly;
            entry.dwfOptions2 = RASAPI.RASEO2.RASEO2_SecureFileAndPrint | RASAPI.RASEO2.RASEO2_SecureClientForMSNet
                                | RASAPI.RASEO2.RASEO2_DisableNbtOverIP;      // default settings with phonebook gui

            // Only the restricted line authenticates IPsec with the pre-shared key. The full line
            // relies on the installed client certificate.
            if (restrictedConnection)
                entry.dwfOptions2 |= RASAPI.RASEO2.RASEO2_UsePreSharedKey;

            entry.dwfOptions3 = 0;
            entry.szDnsSuffix = "";
            entry.dwTcpWindowSize = 0;
            entry.szPrerequisitePbk = "";
            entry.szPrerequisiteEntry = "";
            entry.dwRedialCount = 0;
            entry.dwRedialPause = 0;
            entry.ipv6addrDns = new RASAPI.RASIPV6ADDR();
            entry.ipv6addrDnsAlt = new RASAPI.RASIPV6ADDR();
            entry.dwIPv4InterfaceMetric = 0;
            entry.dwIPv6InterfaceMetric = 0;

            // Write entry properties to create one
            uint connectionReturn = RASAPI.RasSetEntryProperties(null, m_VPNEntryName, ref entry, entry.dwSize, IntPtr.Zero, 0);

            // if it is a restricted connection, credential must be set for pre configured credentials
            if (restrictedConnection)
            {
                // Structure to read and write user name, password, and domain 
                RASAPI.RASCREDENTIALS vpnCredentials = new RASAPI.RASCREDENTIALS();
                vpnCredentials.dwSize = (uint)Marshal.SizeOf(vpnCredentials);
                // Only the pre-shared key field is written. The user name, password and domain
                // stay as they are in the entry.
                vpnCredentials.dwMask = RASAPI.RASCM.RASCM_PreSharedKey;       // only pre shared key option is checked
                vpnCredentials.szUserName = "";
                vpnCredentials.szPassword = m_presharedKey;
                vpnCredentials.szDomain = "";

                //Write to the credential structure
                connectionReturn = RASAPI.RasSetCredentials(null, m_VPNEntryName, ref vpnCredentials, 0);
                if (connectionReturn != 0)
                {
                    logger.Error("Error : Unable to set up VPN credentials - error #" + connectionReturn);
                    throw new Exception("Unable to set up VPN credentials - error #" + connectionReturn);
                }
            }

            // If error notify user and exit
            if (connectionReturn != RasError.ERROR_SUCCESS)
            {
                logger.Error("ERROR : Unable to create VPN entry (result: " + connectionReturn + ").");
                throw new Exception("Unable to create VPN entry.");
            }

            logger.Info("INFO : VPN entry created.");
        }


        /// <summary>
        /// Delete VPN phone book entry
        /// </summary>
        private void DeleteVPNEntry()
        {
            uint ret = RASAPI.RasDeleteEntry(null, m_VPNEntryName);

            // ignore "entry already deleted" return code
            if (ret != 0)
            {
                logger.Warn("ERROR : Unable to delete VPN entry. Error #" + ret + ".");
                return;
            }

            logger.Info("INFO : VPN entry deleted");
        }

        /// <summary>
        /// Set connection paramters
        /// </summary>
        /// <param name="userName">user name used to log in</param>
        /// <param name="password">user password</param>
        /// <returns></returns>
        private RASAPI.RASDIALPARAMS SetConnectionParameters(string userName, string password)
        {
            // set connection entry parameters
            RASAPI.RASDIALPARAMS connectionParameters = new RASAPI.RASDIALPARAMS();
            connectionParameters.dwSize = (uint)Marshal.SizeOf(connectionParameters);
            connectionParameters.szEntryName = m_VPNEntryName;          // VPN entry name	
            connectionParameters.szPhoneNumber = "";				    // empty phone number needed for VPN server
            connectionParameters.szCallbackNumber = "";				    // empty callback number
            var separatorIndex = m_VPNDomainName.IndexOf('.');

            if (!string.IsNullOrEmpty(m_VPNDomainName))
            {
                if (separatorIndex == -1)
                {
                    userName = m_VPNDomainName + @"\" + userName;
                }
                else
                {
                    userName = userName + @"@" + m_VPNDomainName;
                }
            }
            // The domain is already merged into szUserName, so this field stays empty.
            connectionParameters.szDomain = ""; // empty domain
            connectionParameters.szUserName = userName;	                            // VPN account user name
            connectionParameters.szPassword = password;	// VPN account password

            connectionParameters.dwSubEntry = 0; // phonebook entry index starts at 1; index 0 is used for default settings
            connectionParameters.dwCallbackId = IntPtr.Zero;  // empty callback id needed for VPN server

            return connectionParameters;

        }
        #endregion

        #region Default Route management

        /// <summary>
        /// Adds a route through the VPN tunnel for each web service address of the resolved VPN configuration
        /// </summary>
        /// <returns>true if the alteration is a success, false in other cases</returns>
        public static bool AlterFirstDefaultRoute()
        {
            List<string> wsAddresses = null;
            // Each level can be missing. In that case null is passed on and no host route is
            // added, but the table is still read.
            if (AddressResolver.Instance != null && AddressResolver.Instance.VpnAddresses != null
                && AddressResolver.Instance.VpnAddresses.Ws != null)
            {
                // Only the IP string of each web-service address is kept. Each must parse with
                // IPAddress.Parse when its route is added.
                wsAddresses = AddressResolver.Instance.VpnAddresses.Ws.ConvertAll(addr => addr.Ip);
            }
            return AlterFirstDefaultRoute(wsAddresses);
        }


        /// <summary>
        /// Looks up the route targeting the VPN network and adds a host route through its interface for each web service address.
        /// </summary>
        /// <returns>true if the route table could be read, false in other cases</returns>
        public static bool AlterFirstDefaultRoute(List<string> wsAddresses)
        {
            #region Retrieving the route table
            // Get the route table
            byte[] pIpRouteTable = new byte[0];
            uint pdwSize = 0;

            // Retrieve the size in bytes of the IP route table
            uint res = IPHelperAPI.GetIpForwardTable(pIpRouteTable, ref pdwSize, 1);
            // The sizing call must fail with ERROR_INSUFFICIENT_BUFFER. Any other result,
            // including success on an empty buffer, is treated as failure.
            if (res != IPHelperAPI.ERROR_INSUFFICIENT_BUFFER)
            {
                logger.Error("Unable to retrieve IP route table. Buffer size: needed = " + pdwSize + " bytes. System error #" + res);
                return false;
            }

            // The table is a 4-byte row count followed by fixed-size rows. For example, 4 + 3 × 56
            // = 172 bytes holds 3 routes when a row is 14 four-byte fields.
            if (logger.IsDebugEnabled) { logger.Debug(pdwSize + " bytes needed for MIB_IPFORWARDTABLE structure (enough to store " + ((pdwSize - 4) / Marshal.SizeOf(typeof(IPHelperAPI.MIB_IPFORWARDROW))) + " routes)"); }

            //Allocate memory for the table
            pIpRouteTable = new byte[pdwSize];

            // We can now get the table
            res = IPHelperAPI.GetIpForwardTable(pIpRouteTable, ref pdwSize, 1);
            if (res != RasError.ERROR_SUCCESS)
            {
                logger.Error("Unable to retrieve IP route table. Buffer size: needed = " + pdwSize + " bytes. System error #" + res);
                return false;
            }
            #endregion

            // Store number of entries contained in the MIB_IPFORWARDTABLE structure
            int ptr = 0;
            // The row count comes first. ptr then walks the rows field by field in the declared
            // MIB_IPFORWARDROW order, 4 bytes each.
            uint numberEntries = BitConverter.ToUInt32(pIpRouteTable, ptr);
            ptr += 4;

            // Create an array to store the MIB_IPFORWARDROWs 
            IPHelperAPI.MIB_IPFORWARDROW[] routeTable = new IPHelperAPI.MIB_IPFORWARDROW[numberEntries];

            if (logger.IsDebugEnabled) { logger.Debug(numberEntries + " routes: (each " + Marshal.SizeOf(typeof(IPHelperAPI.MIB_IPFORWARDROW)) + " bytes)"); }
            IPAddress tunnelEndpoint = null;
            int indexTunnelEndPont = -1;
            for (int i_route = 0; i_route < numberEntries; i_route++)
            {
                // Retrieve every MIB_IPFORWARDROWs structure from the byte array
                routeTable[i_route] = new IPHelperAPI.MIB_IPFORWARDROW();
                // Addresses stay in the byte order the table uses. new IPAddress(uint) reads them
                // back the same way, for both logging and the comparison below.
                routeTable[i_route].dwForwardDest = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardMask = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardPolicy = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardNextHop = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardIfIndex = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardType = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardProto = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardAge = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardNextHopAS = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardMetric1 = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardMetric2 = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardMetric3 = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardMetric4 = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;
                routeTable[i_route].dwForwardMetric5 = BitConverter.ToUInt32(pIpRouteTable, ptr);
                ptr += 4;

                if (logger.IsDebugEnabled) { logger.Debug("#" + i_route + ": " + new IPAddress(routeTable[i_route].dwForwardDest).ToString() + "/" + new IPAddress(routeTable[i_route].dwForwardMask).ToString() + " via " + new IPAddress(routeTable[i_route].dwForwardNextHop).ToString() + " on interface #" + routeTable[i_route].dwForwardIfIndex); }
                var ipAddress = new IPAddress(routeTable[i_route].dwForwardDest);
                if (ipAddress.ToString() == VPN_ROUTE_DEST)
                {
                    tunnelEndpoint = ipAddress;
                    indexTunnelEndPont = i_route;
                }
            }

            if (wsAddresses != null && indexTunnelEndPont == -1)
                logger.Error("No route found for VPN network " + VPN_ROUTE_DEST + ", web service routes not added.");
            else if (wsAddresses != null)
            {
                wsAddresses.ForEach(wsAddr =>
                {
                    // Adds a /32 host route for each web-service address. It goes through the
                    // tunnel route's interface, with that route's destination as next hop, and
                    // reuses the tunnel route's policy, protocol and metric.
                    AlterRoute(routeTable[indexTunnelEndPont].dwForwardIfIndex,
                        BitConverter.ToUInt32(COMPUTER_MASK, 0),
                        BitConverter.ToUInt32(tunnelEndpoint.GetAddressBytes(), 0),
                        BitConverter.ToUInt32(IPAddress.Parse(wsAddr).GetAddressBytes(), 0),
                        routeTable[indexTunnelEndPont].dwForwardPolicy,
                        routeTable[indexTunnelEndPont].dwForwardProto,
                        routeTable[indexTunnelEndPont].dwForwardMetric1);
                }
                );
            }

            // The result says only that the table was read. Failures to add individual routes are
            // logged and do not change it.
            return true;
        }

        /// <summary>
        /// Add a route with the specified parameters
        /// </summary>
        /// <param name="ifIndex">Gateway interface index</param>
        /// <param name="forwardMask">Mask of the added route</param>
        /// <param name="forwardNextHop">Gateway IP address</param>
        /// <param name="forwardDest">Destination of the route</param>
        /// <param name="forwardPolicy">Route policy</param>
        /// <param name="forwardProto">Route protocol</param>
        /// <param name="forwardMetric1">Route metric</param>
        private static void AlterRoute(uint ifIndex, uint forwardMask, uint forwardNextHop, uint forwardDest, uint forwardPolicy, uint forwardProto, uint forwardMetric1)
        {
            // Set MIB_IPFORWARDROW structure to desired parameters
            IPHelperAPI.MIB_IPFORWARDROW route = new IPHelperAPI.MIB_IPFORWARDROW();
            route.dwForwardIfIndex = ifIndex;
            // Callers pass a host mask, so only the one address goes through the tunnel.
            route.dwForwardMask = forwardMask; // trop important rend imossible de communiquer avec le serveur portal
            route.dwForwardNextHop = forwardNextHop;
            route.dwForwardDest = forwardDest;
            route.dwForwardPolicy = forwardPolicy;
            route.dwForwardProto = forwardProto;
            route.dwForwardMetric1 = forwardMetric1;


            // Try to add route table to routes
            if (IPHelperAPI.CreateIpForwardEntry(ref route) != RasError.ERROR_SUCCESS)
                logger.Error("CreateIpForwardEntry Route " + new IPAddress(route.dwForwardDest) + "/" + new IPAddress(route.dwForwardMask) + " via " + new IPAddress(route.dwForwardNextHop) + " on interface #" + route.dwForwardIfIndex + " with Metric " + route.dwForwardMetric1 + " could not be created.");
            else
                if (logger.IsInfoEnabled) { logger.Info("Route " + new IPAddress(route.dwForwardDest).ToString() + "/" + new IPAddress(route.dwForwardMask).ToString() + " via " + new IPAddress(route.dwForwardNextHop).ToString() + " on interface #" + route.dwForwardIfIndex + " with Metric " + route.dwForwardMetric1 + " has been added."); }
        }
        #endregion

        #region IConnectionValidation membres
        /// <summary>
        /// use in order to suffix differrent vpn addresses
        /// </summary>
        private static int VPN_ADDRESS_COUNTER = 0;

        /// <summary>
        /// Returns the VPN server address to use
        /// </summary>
        /// <returns>VPN server address</returns>
        private string GetVPNAddress(bool isRestricted)
        {
            string vpnAddress = string.Empty;
            if (logger.IsInfoEnabled) { logger.Info("GetVPNAddress isRestricted =  " + isRestricted); }
            VpnConfigurationBO vpnConfig = AddressResolver.Instance.VpnAddresses;
            if (vpnConfig != null)
            {
                var vpnAddresses = isRestricted ? vpnConfig.VpnR : vpnConfig.VpnN;

                // The configured addresses rotate, and the built-in default comes after the last
                // one. With two addresses the sequence is A, B, default, A.
                if (vpnAddresses == null || VPN_ADDRESS_COUNTER >= vpnAddresses.Count)
                {
                    // The counter returns to 0 after the default, so the next call starts the list
                    // again.
                    vpnAddress = isRestricted ? m_restrictedVPNServerAddress : m_fullVPNServerAddress;
                    VPN_ADDRESS_COUNTER = 0;
                }
                else
                {
                    vpnAddress = vpnAddresses[VPN_ADDRESS_COUNTER];
                    VPN_ADDRESS_COUNTER++;
                }
            }
            else
            {
                if (logger.IsInfoEnabled) { logger.Info("No vpn configuration found"); }
                // With no resolved configuration, the built-in address is used and the rotation is
                // left untouched.
                vpnAddress = isRestricted ? m_restrictedVPNServerAddress : m_fullVPNServerAddress;
            }

            if (systemLogger.IsInfoEnabled) { systemLogger.Info("address used for VPN connection = " + vpnAddress); }
            return vpnAddress;
        }

        /// <summary>
        /// this method manages the error occured durring the vpn connection establishement in order to correct all error occured caused of a wrong certificate (expired or some else)
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        private bool ManageError(uint errorCode)
        {
            bool result = false;
            // Only the listed RAS codes count toward renewal. Once more than LIMIT_OF_VPN_TRIES
            // renewals have failed, errors stop triggering renewal until one succeeds.
            if (m_NumberOfRenewTries <= LIMIT_OF_VPN_TRIES && m_VPNErrorCodes.Contains(errorCode))
            {
                // An error more than three minutes after the previous counted one starts a new
                // run, so only bursts of errors lead to renewal.
                if (DateTime.Now - m_LastErrorDate > MAX_DELAY_BETWEEN_ERRORS)
                {
                    // if a certain duration using the certificate is by passed we consider that it works now and we begin a new convariance period
                    m_VPNErrorCounter = 0;
                }
                m_VPNErrorCounter++; // increment the number of error
                // The fourth counted error in a run (more than MAX_NUMBER_OF_VPN_ERROR) triggers
                // renewal.
                if (m_VPNErrorCounter > MAX_NUMBER_OF_VPN_ERROR)
                {
                    // we are arrived at the dangerous limit we must provide the new certificate for vpn connection
                    m_VPNErrorCounter = 0;
                    m_NumberOfRenewTries++;
                    logger.Error(MAX_NUMBER_OF_VPN_ERROR + " vpn errors have been reached the certificate will be renew.");
                    bool renewResult = this.RenewCertificateInRestrictedMode();
                    if (!renewResult)
                    {
                        logger.Error("An error occured during the renew certificate operation after error " + errorCode);
                    }
                    else
                    {
                        if (logger.IsInfoEnabled) { logger.Info("The certificate has been renew after an error : " + errorCode); }
                        // A successful renewal gives the error path its full budget of tries back.
                        m_NumberOfRenewTries = 0;
                    }
                }
                // Stamped after any renewal, so the three-minute window is measured from the end
                // of this error's handling.
                m_LastErrorDate = DateTime.Now;
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the restricted dial worked and the portal issued a new
        /// certificate. The restricted line is dropped either way once it was up.
        /// </summary>
        private bool RenewCertificateInRestrictedMode()
        {
            bool result = false;
            bool restrictedConnectionResult = this.ConnectRestrictedMode();
            if (restrictedConnectionResult)
            {
                RetrieveCertificateResult retrieveResult = m_certificateManager.RenewCertificate(m_PPPUserName, true);
                if (retrieveResult != RetrieveCertificateResult.Success)
                {
                    logger.Error("Failed to renew the certificate");
                }
                else
                {
                    result = true;
                    if (logger.IsInfoEnabled) { logger.Info("New certificate retrieved"); }
                }

                // disconnect restricted mode account
                DisconnectRestrictedMode();
            }
            return result;
        }
        /// <summary>
        /// return true if the certificate has to be removed
        /// </summary>
        /// <returns></returns>
        private bool GetCertificateStateInRestrictedMode()
        {
            bool result = false;
            if (logger.IsInfoEnabled) { logger.Info("GetCertificateStateInRestrictedMode connect to restricted VPN"); }
            bool restrictedConnectionResult = this.ConnectRestrictedMode();
            if (restrictedConnectionResult)
            {
                // The restricted-line address is set again right before the query, whatever the
                // last connection set it to.
                m_certificateManager.InitCertificateServiceServerURL(true);

                CertificatesServiceProxy.CertificatesStateResponse certificateStateResult = m_certificateManager.GetCertificateState(m_PPPUserName);
                if (certificateStateResult != null)
                {
                    result = certificateStateResult.CertificateToRemove;
                    if (result)
                    {
                        systemLogger.Info("Certificate has to be removed " + certificateStateResult.CertificateToRemove + " cause " + certificateStateResult.DeleteCause);
                    }
                }
                // disconnect restricted mode account
                if (logger.IsInfoEnabled) { logger.Info("GetCertificateStateInRestrictedMode disconnect from restricted VPN"); }
                DisconnectRestrictedMode();
            }
            return result;
        }

        /// <summary>
        /// it connect to restricted VPN in order to ask to the portal server if the current certificate it have to be removed
        /// </summary>
        /// <returns></returns>
        private bool CheckIfCertificateHasToBeRemoved()
        {
            if (logger.IsInfoEnabled) { logger.Info("CheckIfCertificateHasToBeRemoved"); }
            bool result = false;

            // Costs a full restricted dial and hang-up, so Connect calls this only when
            // m_CheckCertificateValidity is set.
            if (this.GetCertificateStateInRestrictedMode()) // use the certificate operation service service
            {
                if (logger.IsInfoEnabled) { logger.Info("Certificate has to be removed"); }
                // The result reflects the deletion itself. Connect only logs it and then finds no
                // certificate installed, so it fetches a new one.
                result = CertificateManager.DeleteCertificate(m_PPPUserName);
            }
            else
            {
                if (logger.IsInfoEnabled) { logger.Info("Certificate does not have to be removed"); }
            }

            return result;

        }
        #endregion
    }
}
