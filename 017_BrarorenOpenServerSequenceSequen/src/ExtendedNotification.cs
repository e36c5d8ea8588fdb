/*
 * Sends a notification that expects an answer and routes the sequence by that answer.
 * SendNotification sends the message with a bookmark pointing to NotificationDoneCB. The reply's
 * response text, or on timeout the "timeoutAction" attribute, is matched against the ids of
 * ButtonTransition children to set the next transition. A recognised reply also causes an
 * ExtendedNotificationDoneMessage carrying its correlation id to be sent back, and ActionDoneCB
 * ends the step in every case.
 */
using System;
using System.Xml.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class ExtendedNotification : Notification
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        #region Constructors

        public ExtendedNotification(string sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
            m_NotificationElement = xmlNode;
        }

        #endregion Constructors

        #region Methods

        protected override void SendNotification(IGatewayMessage messageToSend)
        {
            // Sending needs the message and both callbacks; if any is missing the step is marked
            // Failed and finished at once.
            if (messageToSend != null && m_DoneEventCallback != null && m_SendMessageCallback != null)
            {
                Bookmark bookmark = new Bookmark(m_SequenceId, NotificationDoneCB);
                m_SendMessageCallback(messageToSend, bookmark);
            }
            else
            {
                if (logger.IsDebugEnabled == true)
                {
                    logger.Debug("ExtendedNotification Process SendMessageCallback null");
                }

                StateErrorInitialize(WFElementReturnCode.Failed);
                m_DoneEventCallback(this);
            }
        }

        protected virtual void NotificationDoneCB(Object sender)
        {
            Guid correlationId = Guid.Empty;
            // The check is for the Bookmark class while the cast is to IBookmark; other IBookmark
            // types fall through and end as Failed.
            if (sender != null && sender is Bookmark)
            {
                IBookmark response = (IBookmark)sender;
                Type type = response.Response != null ? response.Response.GetType() : null;

                if (response.Response != null && type == typeof(ExtendedNotificationResponseMessage))
                {
                    ExtendedNotificationResponseMessage responseMessage = (ExtendedNotificationResponseMessage)response.Response;
                    // The reply's response text is the button id to look up: a response whose text
                    // is "OK" selects the ButtonTransition with id "OK".
                    IntializeTransition(responseMessage.Response.ToString());

                    correlationId = ((ExtendedNotificationResponseMessage)response.Response).CorrelationId;
                }
                else if (type == typeof(TimeOutMessage))
                {

                    XAttribute timeoutStateId = m_WorkflowXml.Attribute("timeoutAction");

                    if (timeoutStateId != null && !string.IsNullOrEmpty(timeoutStateId.Value))
                    {
                        // The timeout action value is looked up as a button id, so it must match a
                        // ButtonTransition id to set a transition.
                        IntializeTransition(timeoutStateId.Value);
                    }
                    else
                    {
                        StateErrorInitialize(WFElementReturnCode.TimeOut);
                    }

                    correlationId = ((TimeOutMessage)response.Response).CorrelationId;
                }
            }
            // An empty correlation id means no recognised reply arrived, so the step fails instead
            // of sending an acknowledgement.
            if (Guid.Empty != correlationId)
            {
                ExtendedNotificationDoneMessage doneMessage = new ExtendedNotificationDoneMessage(correlationId);
                m_SendMessageCallback(doneMessage, null);
            }
            else
            {
                StateErrorInitialize(WFElementReturnCode.Failed);
            }

            ActionDoneCB(this);
        }

        /// <summary>
        /// Scans only direct children, by local name so any namespace matches, and takes the first
        /// whose id equals buttonName. Its first child node must be an element, because it is cast
        /// to XElement. If no id matches, StateTransition is left unchanged.
        /// </summary>
        private void IntializeTransition(string buttonName)
        {
            foreach(XElement transition in m_WorkflowXml.Elements())
            {
                if (transition.Name.LocalName == "ButtonTransition")
                {
                    XAttribute tmpAttribute = transition.Attribute("id");
                    if (tmpAttribute != null && tmpAttribute.Value == buttonName)
                    {
                        StateTransition = new Transition((XElement) transition.FirstNode);
                        break;
                    }
                }
            }
        }

        #endregion Methods

    }

}
