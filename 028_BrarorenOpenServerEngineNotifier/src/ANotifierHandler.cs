/*
 * Provides the buffering and threading shared by notification handlers. Notify adds a notification
 * to a locked buffer when the notification names this handler's type, makes sure a background
 * sending thread is alive, and signals that thread through an AutoResetEvent. Subclasses implement
 * SendNotificationThread, which waits on the event, takes the whole buffer and delivers each item,
 * and they can report problems as journal messages through FireAddJournalItemEvent. Initialize
 * supplies the gateway callback and identity fields before sending, and StopNotificationThread
 * clears the run flag and wakes the thread so its loop can end.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using System.Collections;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Threading;
using EASendMail;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.Engine.NotifierEngine
{
    /// <summary>
    /// The engine hands this to Initialize, and handlers call it to publish each gateway message
    /// they build.
    /// </summary>
    public delegate void FireGatewayMessageCallback(Braroren.Framework.Messaging.IGatewayMessage gatewayMessage);

    /// <summary>
    /// Base class for notification handlers
    /// All concrete classes have to inherit this class
    /// See MailNotifierHandler as sample
    /// </summary>
    public abstract class ANotifierHandler
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.NotifierEngine");

        /// <summary>
        /// Copied from the NotifierBO in Initialize; they keep their earlier values when Initialize
        /// gets null.
        /// </summary>
        protected int m_ID;
        protected string m_Name;
        protected string m_Description;
        /// <summary>
        /// Set by the subclass constructor. Notify compares it with each notification's handler
        /// IDs, and the engine compares it with stored notifier configurations.
        /// </summary>
        protected string m_Type;
        /// <summary>
        /// Each WaitOne consumes one signal, so several Set calls made before the thread waits give
        /// only one wake-up; that is enough because each pass takes everything in the buffer.
        /// </summary>
        protected AutoResetEvent m_RaiseSendingThread = new AutoResetEvent(false);
        /// <summary>
        /// Shared by Notify and the sending thread; every access locks the collection's SyncRoot.
        /// </summary>
        protected List<Notification> m_NotificationBuffer = new List<Notification>();
        /// <summary>
        /// Tested by the sending loop on each pass; only StopNotificationThread sets it to false.
        /// </summary>
        protected bool m_Run = true;

        protected FireGatewayMessageCallback m_FireGatweyMessageCallback;
        /// <summary>
        /// Notify replaces it when it is null or its thread has ended.
        /// </summary>
        protected Thread m_SendingThread;

        #region Enginemessages

        /// <summary>
        /// The engine subscribes in RegisterNotifier and republishes each message through its
        /// FireMessage.
        /// </summary>
        public event Action<AddEventActionMessage> AddJournalMessageEvent;
        #endregion

        public ANotifierHandler(String notifierType)
        {
            m_Type = notifierType;
        }
        
        /// <summary>
        /// Subclass overrides call this first and then read their own settings; notifier may be
        /// null.
        /// </summary>
        public virtual void Initialize(NotifierBO notifier, FireGatewayMessageCallback fireGatewayMessage)
        {
            //If no notifier configuration exists,
            //the notifier is notify default properties
            //The children notifier have to test if notifier is null or if
            //notifier have a good configuration            
            if (notifier != null)
            {
                m_ID = notifier.ID;
                m_Name = notifier.Name;
                m_Description = notifier.Description;
            }            
            m_FireGatweyMessageCallback = fireGatewayMessage;
        }

        public abstract void SendNotificationThread();

        /// <summary>
        /// The engine calls this with one Notification object shared by all handlers; a handler
        /// whose type is not listed ignores it.
        /// </summary>
        public void Notify(Notification notification)
        {
            //Test if the notification targets this notifier
            if(notification.NotificationHandlersID.Contains(this.NotifierType))
            {
                // The item is added before the signal below, so the snapshot taken by the woken
                // thread includes it.
                lock (((ICollection)m_NotificationBuffer).SyncRoot)
                {
                    m_NotificationBuffer.Add(notification);
                }

                try
                {
                    //Creation of a thread that permits to send the notification (SMTP server connection have a timeout)
                    if ((m_SendingThread == null) || (m_SendingThread.Join(0)))
                    {
                        m_SendingThread = new Thread(new ThreadStart(SendNotificationThread));
                        // A background thread does not keep the process alive.
                        m_SendingThread.IsBackground = true;
                        m_SendingThread.Name = "Notification sending thread";
                        m_SendingThread.Start();
                    }
                    m_RaiseSendingThread.Set();
                }
                catch (Exception ex)
                {
                    logger.Error("NotifierHandler Notify", ex);
                }
            }
        }

        public int ID
        {
            get { return m_ID; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string Description
        {
            get { return m_Description; }
        }

        public string NotifierType
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Does not wait: the thread finishes its current pass, sending what it has taken, and then
        /// exits at the loop test.
        /// </summary>
        public void StopNotificationThread()
        {
            m_Run = false;
            m_RaiseSendingThread.Set();
        }

        /// <summary>
        /// Does nothing when the message is null or no one is subscribed.
        /// </summary>
        protected void FireAddJournalItemEvent(AddEventActionMessage msg)
        {
            if ((AddJournalMessageEvent != null) && (msg != null))
            {
                AddJournalMessageEvent(msg);
            }
        }
    }
}
