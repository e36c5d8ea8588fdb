/*
 * Delivers notifications to connected clients by turning each buffered notification into a
 * ClientNotificationMessage and handing it to the gateway callback set by Initialize. The sending
 * thread sleeps on the base class event, copies and empties the shared buffer under the lock, and
 * then publishes the copy outside it. Only the first camera's URN, if there is one, travels with
 * the message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.Engine.NotifierEngine
{
    /// <summary>
    /// Notifier handler that permits to send message in ExDomus UI
    /// </summary>
    public class ClientNotifierHandler: ANotifierHandler
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.NotifierEngine");

        /// <summary>
        /// This type string is what Notify looks for in each notification's handler IDs.
        /// </summary>
        public ClientNotifierHandler(): base("EXDOMUSNOTIFIER")
        { 
        }
                
        public override void SendNotificationThread()
        {
            //declaration's variable
            List<Notification> tmpList;

            //Treatment
            try
            {
                //Execute the Thread while the Stop command isn't send
                while (m_Run)
                {
                    // Blocks until Notify or StopNotificationThread signals.
                    m_RaiseSendingThread.WaitOne();

                    tmpList = null;

                    // Copying and clearing under the same lock means an item added by Notify is
                    // either in this copy or left for the next pass, never lost or sent twice.
                    lock (((ICollection)m_NotificationBuffer).SyncRoot)
                    {
                        //Duplicate the list to do not have to keep the locks during sending of mail
                        tmpList = new List<Notification>(m_NotificationBuffer);
                        m_NotificationBuffer.Clear();
                    }
                    if ((tmpList != null) && (tmpList.Count != 0))
                    {
                        tmpList.ForEach(notification => 
                            {
                                string cameraUrn = "";
                                // Later cameras are ignored, and with no camera the URN stays an
                                // empty string.
                                if (notification.CamerasBO.Count > 0)
                                {
                                    cameraUrn = notification.CamerasBO[0].Urn;
                                }
                                // The timestamp is taken when the message is sent, not when the
                                // notification was created.
                                ClientNotificationMessage gatewayMessage = new ClientNotificationMessage(
                                        System.DateTime.Now,
                                        notification.Title,
                                        notification.Message,
                                        cameraUrn,
                                        notification.TimeOut,
                                        notification.NotificationSeverity);
                                // With no callback, which happens when Initialize never ran, the
                                // message is dropped.
                                if (m_FireGatweyMessageCallback != null)
                                {
                                    m_FireGatweyMessageCallback(gatewayMessage);
                                }
                            }
                        );
                        if (tmpList != null)
                        {
                            tmpList.Clear();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and the thread; the next Notify sees the finished
                // thread and starts a new one.
                logger.Error("ExDomusNotifierHandler SendNotificationThread", ex);
            }
        }
    }
}
