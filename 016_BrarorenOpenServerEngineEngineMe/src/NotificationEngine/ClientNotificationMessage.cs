using System;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.EngineMessage.NotificationEngine
{
    /// <summary>
    /// Message type to notify a pop-up to client
    /// </summary>
    public class ClientNotificationMessage : AGatewayMessageBase, INotificationMessage
    {
        #region Miembros

        /// <summary>
        /// Récupère le datetime de la notification
        /// </summary>
        private DateTime m_NotificationDateTime;

        /// <summary>
        /// Récupère le titre de la notification
        /// </summary>
        private String m_NotificationTitle;

        /// <summary>
        /// Récupère le message de la notification
        /// </summary>
        private String m_NotificationMessage;

        /// <summary>
        /// Récupère l'urn de la caméra associée sur la notification
        /// </summary>
        private String m_NotificationCameraUrn;

        /// <summary>
        /// Récupère le timeout de la notification
        /// </summary>
        private TimeSpan m_NotificationTimeOut;
        
           /// <summary>
        /// Get severity to notify
        /// </summary>
        private Severity m_Severity;
        #endregion 

        #region Accessors
        /// <summary>
        /// Récupère le datetime de la notification
        /// </summary>
        public DateTime NotificationDateTime
        {
            get { return m_NotificationDateTime; }
        }

        /// <summary>
        /// Récupère le titre de la notification
        /// </summary>
        public String NotificationTitle
        {
            get { return m_NotificationTitle; }
        }

        /// <summary>
        /// Récupère le message de la notification
        /// </summary>
        public String NotificationMessage
        {
            get { return m_NotificationMessage; }
        }

        /// <summary>
        /// Récupère l'urn de la caméra associée sur la notification
        /// </summary>
        public String NotificationCameraUrn
        {
            get { return m_NotificationCameraUrn; }
        }

        /// <summary>
        /// Récupère le timeout de la notification
        /// </summary>
        public TimeSpan NotificationTimeOut
        {
            get { return m_NotificationTimeOut; }
        }
        /// <summary>
        /// Get severity
        /// </summary>
        public Severity Severity
        {
            get { return m_Severity; }
        }
        #endregion Accessors

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="notificationDateTime"></param>
        /// <param name="notificationTitle"></param>
        /// <param name="notificationMessage"></param>
        /// <param name="notificationCameraUrn"></param>
        /// <param name="notificationTimeOut"></param>
        /// <param name="severity"></param>
        public ClientNotificationMessage(DateTime notificationDateTime, String notificationTitle,
            String notificationMessage, String notificationCameraUrn, TimeSpan notificationTimeOut, Severity severity)
        {
            m_NotificationDateTime = notificationDateTime;
            m_NotificationTitle = notificationTitle;
            m_NotificationMessage = notificationMessage;
            m_NotificationCameraUrn = notificationCameraUrn;
            m_NotificationTimeOut = notificationTimeOut;
            m_Severity = severity;
        }
        #endregion Constructeurs
    }
}
