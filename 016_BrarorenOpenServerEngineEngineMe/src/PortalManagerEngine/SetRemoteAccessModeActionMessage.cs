using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using log4net;


namespace Braroren.Open.Server.Engine.EngineMessage.PortalManagerEngine
{
    /// <summary>
    /// This message conveys a command destinated to the VPN Portal Manager Engine in order to dispatch the portal's Mode changement 
    /// </summary>
    public class SetRemoteAccessModeActionMessage : AGatewayMessageBase, IPortalManagerMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        private bool m_RemoteAccessMode;

        #region variables
        public bool RemoteAccessMode
        {
            get { return m_RemoteAccessMode; }
        } 
        #endregion variables

        #region constructor
        /// <summary>
        /// True or false gives the remote access mode to dispatch to the portal manager.
        /// </summary>
        public SetRemoteAccessModeActionMessage(bool remoteAccessMode)
        {
            m_RemoteAccessMode = remoteAccessMode;
        } 
        #endregion constructor
    }
}
