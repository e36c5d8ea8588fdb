/*
 * Reports that a notification has finished, identified by a Guid set at construction. The
 * parameterless constructor leaves NotificationId as Guid.Empty, and nothing in this class sets it
 * afterwards.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.NotificationEngine
{
    public class ExtendedNotificationDoneMessage : AGatewayMessageBase
    {
        #region Miembros

        private Guid m_NotificationId;

        #endregion Miembros

        #region Accesors

        public Guid NotificationId
        {
            get { return m_NotificationId; }
        }


        #endregion Accesors

        #region Constructeurs

        public ExtendedNotificationDoneMessage()
        {
        }


        public ExtendedNotificationDoneMessage(Guid notificationId)
        {
            this.m_NotificationId = notificationId;
        }
        #endregion Constructeurs
    }
}
