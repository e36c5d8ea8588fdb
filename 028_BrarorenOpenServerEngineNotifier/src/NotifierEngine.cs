/*
 * Receives NotificationActionMessage items from the messaging layer and passes each one to all
 * registered notifier handlers. RegisterNotifier loads a handler's stored configuration from the
 * data layer, initializes the handler with FireMessage as its gateway callback, and subscribes to
 * its journal event. While the engine is started, a change to a stored notifier reinitializes the
 * handler with the same type. Stop halts every handler's sending thread and empties the list, so
 * handlers must be registered again after Stop or Restart.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using log4net;

namespace Braroren.Open.Server.Engine.NotifierEngine
{
    /// <summary>
    /// Notifier engine that permits to notify someone
    /// Wait NotificationMessage
    /// </summary>
    public class NotifierEngine : ASubscriber, IEngine, INotifier
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.NotifierEngine");

        public const String ENGINEID = "ExDNotifierEngine";

        #region Member's Declaration

        //Notifier handler's list
        private List<ANotifierHandler> m_NotificationHandlerList = new List<ANotifierHandler>();
        #endregion

        private bool m_IsRunning = false;

        /// <summary>
        /// Only NotificationActionMessage is added to the types this subscriber takes.
        /// </summary>
        public NotifierEngine()
        {            
           //Subscription to gateway message
            m_SubscribedTypeList.Add(typeof(NotificationActionMessage));
        }

        #region IEngine

        public void Initialize()
        {
            //Nothing to do in this engine
        }

        //Notifier changed
        private void DataLayer_OnNotifierChanged(ChangeActionEvent sourceEvent, NotifierBO source)
        {
            //Update notifer
            foreach (ANotifierHandler anotifier in m_NotificationHandlerList)
            {
                if (anotifier.NotifierType == source.NotifierType)
                {
                    anotifier.Initialize(source, new FireGatewayMessageCallback(FireMessage));
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on the handler's sending thread and publishes its journal items as gateway
        /// messages.
        /// </summary>
        private void OnAddJournalMessageEvent(AddEventActionMessage journalMessage)
        {
            if (journalMessage != null)
            {
                FireMessage(journalMessage);
            }
        }

        /// <summary>
        /// Calling this again for a handler already in the list reinitializes it; Contains keeps it
        /// from being listed or subscribed twice.
        /// </summary>
        public void RegisterNotifier(ANotifierHandler notificationHandler)
        {
            try
            {
                NotifierBO notifierBO = DALAccessor.Instance.DataLayer.GetNotifierByType(notificationHandler.NotifierType);
                //Is a notifier configuration exist for this notifier
                if (notifierBO != null)
                {
                    // Notifier configuration exist initilize it
                    if ((notifierBO.Configuration != null)
                        && (notificationHandler.NotifierType == notifierBO.NotifierType))
                    {
                        //Initialization of notifier
                        notificationHandler.Initialize(notifierBO, new FireGatewayMessageCallback(FireMessage));
                    }
                }
                else // No notifier configuration
                {
                    // Initialize notifier with default configuration
                    notificationHandler.Initialize(null, new FireGatewayMessageCallback(FireMessage));
                }

                //Registration in engine notification
                if (!(m_NotificationHandlerList.Contains(notificationHandler)))
                {
                    m_NotificationHandlerList.Add(notificationHandler);
                    notificationHandler.AddJournalMessageEvent += OnAddJournalMessageEvent;
                }
            }
            catch (Exception ex)
            {
                // A data layer error is logged and the handler is not added.
                logger.Error("ExDNotifer RegisterNotifier", ex);
            }
        }

        /// <summary>
        /// Removes only the first handler of that type and does not stop its sending thread.
        /// </summary>
        public void UnregisterNotifier(string notificationHandlerType)
        {
            //Unregister notifier
            foreach (ANotifierHandler notificationHandler in m_NotificationHandlerList)
            {
                 if (notificationHandler.NotifierType == notificationHandlerType)
                 {
                     m_NotificationHandlerList.Remove(notificationHandler);
                     notificationHandler.AddJournalMessageEvent -= OnAddJournalMessageEvent;

                     // Leaving the loop right after Remove is required, because continuing a
                     // foreach over a changed list would throw.
                     break;
                 }
            }
        }

        public bool Check()
        {
            //Nothing to do in this engine
            return true;
        }

        public void Start()
        {
            //subscription to CONFIGURATIONCHANGED event
            DALAccessor.Instance.DataLayer.NotifierChanged += new DataSourceChangedEventHandler<NotifierBO>(DataLayer_OnNotifierChanged);            

            //Start de treatment of MessageEvent
            m_IsRunning = true;
            // Started only after the NotifierChanged subscription, so configuration changes are
            // tracked before messages are handled.
            StartMessageProcessing();

            if (logger.IsInfoEnabled)
            {
                logger.Info("ExDNotifierEngine started");
            }
        }

        public void Stop()
        {
            //Unsuscribe to DataLayer event
            DALAccessor.Instance.DataLayer.NotifierChanged -= DataLayer_OnNotifierChanged;
            
            //Stop NotifierHandlers
            m_NotificationHandlerList.ForEach(notifier => 
            {
                // Signals each thread and does not wait for it to end.
                notifier.StopNotificationThread();
                notifier.AddJournalMessageEvent -= OnAddJournalMessageEvent;
            }
            );

            // Stop empties the list, so after Restart no handler is registered until
            // RegisterNotifier is called again.
            m_NotificationHandlerList.Clear();

            //Stop the MessageEvent             
            StopMessageProcessing();
            m_IsRunning = false;

            if (logger.IsInfoEnabled)
            {
                logger.Info("ExDNotifierEngine stopped");
            }
        }

        public void Restart()
        {
            // Restart runs a full Stop followed by Start.
            Stop();
            Start();
        }

        public string Description
        {
            get { return "domovea notifier engine, used to send mail, events, wsd events, ..."; }
        }

        public bool IsRunning
        {
            get { return m_IsRunning; }
        }

        #endregion

        #region ASubscriber
        /// <summary>
        /// Treat all messages received by the engine
        /// </summary>
        /// <param name="gatewayMessages">List of received messages</param>
        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            // Every message, including types this engine ignores, is passed to
            // MarkLastMessageTreat before and AckLastMessageTreat after.
            if (gatewayMessages != null)
            {
                foreach (IGatewayMessage message in gatewayMessages)
                {
                    MarkLastMessageTreat(message);

                    if (message is NotificationActionMessage)
                    {
                        TreatNotificationActionMessage((NotificationActionMessage)message);
                    }

                    AckLastMessageTreat();
                }
            }
        }       

        /// <summary>
        /// Treat NotificationActionMessage
        /// Notify eache notifier
        /// </summary>
        /// <param name="notificationActionMessage"></param>
        private void TreatNotificationActionMessage(NotificationActionMessage notificationActionMessage)
        {
            // One Notification object is shared by every handler. For example, when
            // NotificationTypes holds only "MAIL", only the mail handler buffers it.
            Notification notification = new Notification(notificationActionMessage);

            m_NotificationHandlerList.ForEach(notifier =>
                {
                    notifier.Notify(notification);
                }
            );
        }
        #endregion
    }
}
