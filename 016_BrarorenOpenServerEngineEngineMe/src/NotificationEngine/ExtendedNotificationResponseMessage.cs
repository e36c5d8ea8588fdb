/*
 * Returns the button chosen in answer to a notification. The correlation identifier links the
 * response to the message being answered, and the choice is fixed at construction.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.NotificationEngine
{
    public class ExtendedNotificationResponseMessage : AGatewayMessageBase
    {
        #region Miembros

        private NotificationButton m_Response;

        #endregion Miembros

        #region Accesors

        public NotificationButton Response
        {
            get { return m_Response; }
        }


        #endregion Accesors

        #region Constructeurs

        public ExtendedNotificationResponseMessage(Guid correlationId, NotificationButton response)
        {
            this.CorrelationId = correlationId;
            this.m_Response = response;
        }

        #endregion Constructeurs
    }
}
