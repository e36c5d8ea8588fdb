using Braroren.Framework.Messaging;
using log4net;


namespace Braroren.Open.Server.Engine.EngineMessage.PortalManagerEngine
{
    /// <summary>
    /// This message conveys a command destinated to the VPN Portal Manager Engine in order to Change the state of VpnConnection  
    /// </summary>
    public class VPNConnectionActionMessage : AGatewayMessageBase, IPortalManagerMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        private VPNConnectionStatus m_ConnectionState;

        /// <summary>
        /// Récupère le statut associé au session VPN
        /// </summary>
        public VPNConnectionStatus ConnectionState
        {
            get { return m_ConnectionState; }
        }

        #region constructor
        /// <summary>
        /// Carries the requested VPN state. It does not report the current one.
        /// </summary>
        public VPNConnectionActionMessage(VPNConnectionStatus connectionState)
        {
            m_ConnectionState = connectionState;
        }
        #endregion constructor
    }
}
