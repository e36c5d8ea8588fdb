/*
 * Sends one gateway message built from the state's XML, then either waits for its reply or moves
 * on at once. The constructor reads an optional isBlocking attribute and initializes the state
 * from the node. In blocking mode Process passes a bookmark whose callback, DeviceActionDone,
 * records the reply and reports completion. Otherwise the message is sent without a bookmark and
 * completion is reported in the same call.
 */
using System;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class DeviceAction : State
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// To return a verification of a devic action
        /// </summary>
        private object m_ActionResponse;

        /// <summary>
        /// To know if we will have to wait the response of a device action
        /// </summary>
        private bool m_IsBlocking;

        #region Property

        /// <summary>
        /// Holds the whole object passed to DeviceActionDone, not only its Response, and is null
        /// until a blocking reply arrives.
        /// </summary>
        public object ActionResponse
        {
            get { return m_ActionResponse; }
        }

        public bool IsBlocking
        {
            get { return m_IsBlocking; }
            set { m_IsBlocking = value; }
        }

        #endregion

        public DeviceAction(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            //Check if the message is blocking or not
            if (xmlNode != null)
            {
                XAttribute isBlocking = xmlNode.Attribute("isBlocking");
                if (isBlocking != null)
                {
                    // Without the attribute the state stays non-blocking, since the field defaults
                    // to false.
                    m_IsBlocking = (bool)(ObjectDescriptor.GetConverter(typeof(bool).Name).ConvertFromString(isBlocking.Value));
                }
                InitializeState(xmlNode);
            }
        }

        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Process Device Action " + m_SequenceId + " " + m_StateID);
            }
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;
            // The first child node of the workflow XML must be an element, and MessageFactory
            // turns it into the gateway message.
            var gatewayMessage = MessageFactory.CreateMessage((XElement)m_WorkflowXml.FirstNode);
            if (m_IsBlocking)
            {
                if (m_SendMessageCallback != null)
                {
                    var bookmark = new Bookmark(m_SequenceId, DeviceActionDone);
                    // Completion is deferred: DeviceActionDone calls the done callback when the
                    // reply comes back through the bookmark.
                    sendMessageCallback(gatewayMessage, bookmark);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("DeviceAction Process SendMessageCallback null");
                    }
                }

            }
            else
            {
                if (m_DoneEventCallback != null)
                {
                    // A null bookmark means no reply is awaited, so the done callback follows the
                    // send immediately. The send happens only when a done callback exists.
                    sendMessageCallback(gatewayMessage, null);
                    m_DoneEventCallback(this); 
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("DeviceAction Process DoneEventCallback null");
                    }
                }
            }
        }

        private void DeviceActionDone(object bookmark)
        {
            if (m_DoneEventCallback != null)
            {
                m_ActionResponse = bookmark;
                // A TimeOutMessage response marks the state Timeout, and any other response keeps
                // the current return code.
                if ((bookmark is IBookmark) && (((IBookmark)bookmark).Response is TimeOutMessage))
                {
                    ReturnCode = WFElementReturnCode.Timeout;
                }
                m_DoneEventCallback(this);
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("DeviceAction Process DoneEventCallback null");
                }
            }
        }
    }
}
