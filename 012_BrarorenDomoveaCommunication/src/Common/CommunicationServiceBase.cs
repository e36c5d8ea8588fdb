/*
 * Gives communication services one place to react to session state: the constructor binds virtual
 * hooks to the session connected, disconnected and lost events, server closing, user connection
 * changes and resource-cleaning requests. The hooks do nothing here, so subclasses override only
 * those they need, and IsConnected keeps the last user connection state received.
 */
namespace Braroren.Domovea.Communication.Common
{
    #region

    using Braroren.Domovea.Infrastructure.Common.Services;
    using Braroren.Domovea.Infrastructure.Events.Connexion;
    using Braroren.Domovea.Infrastructure.Events.Session;

    #endregion

    /// <summary>
    /// This class factorize code to manage communication connection status  
    /// </summary>
    public class CommunicationServiceBase : BrarorenServiceBase
    {
        public CommunicationServiceBase()
        {
            // Because the subscriptions happen in the base constructor, each subclass is wired
            // without extra calls, and the delegates dispatch to the subclass overrides.
            this.EventAggregator.GetEvent<SessionCommunicationConnectedEvent>().Subscribe(this.OnCommunicationConnected);
            this.EventAggregator.GetEvent<SessionCommunicationDisconnectedEvent>().Subscribe(this.OnCommunicationDisconnected);
            this.EventAggregator.GetEvent<SessionCommunicationLostEvent>().Subscribe(this.OnCommunicationLost);
            this.EventAggregator.GetEvent<ServerClosingEvent>().Subscribe(this.OnServerClosing);

            this.EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(this.OnUserConnexionStateChangedEvent);
            this.EventAggregator.GetEvent<CleanResourcesRequestEvent>().Subscribe(this.OnCleanResourcesRequestEvent);
        }

        /// <summary>
        /// Starts false and changes only in OnUserConnexionStateChangedEvent, so an override of
        /// that method must call the base to keep it current.
        /// </summary>
        protected bool IsConnected { get; private set; }

        protected virtual void OnServerClosing(object sender)
        {
        }

        protected virtual void OnCommunicationLost(object sender)
        {
        }

        protected virtual void OnCommunicationDisconnected(object sender)
        {
        }

        protected virtual void OnCommunicationConnected(object sender)
        {
        }
        protected virtual void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            this.IsConnected = isConnected;
        }

        protected virtual void OnCleanResourcesRequestEvent(bool isFinalCleaning)
        {
        }
    }
}
