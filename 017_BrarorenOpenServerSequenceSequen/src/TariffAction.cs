/*
 * Sends a tariff message built from the node's first child and finishes either at once or when the
 * reply comes back. When isBlocking is set, Process sends with a bookmark tied to
 * TariffActionDone, and the state completes only when that callback fires. Otherwise the message
 * is sent without a bookmark and done is reported immediately. Both callbacks are stored in
 * inherited fields for the deferred completion.
 */
using System;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class TariffAction : State
    {
        #region Fields

        private static readonly log4net.ILog logger
           = log4net.LogManager.GetLogger("Server.Core.SequenceEngine");

        private Object m_ActionResponse;

        private bool m_IsBlocking;

        #endregion Fields

        #region Properties
        public Object ActionResponse
        {
            get { return m_ActionResponse; }
        }

        /// <summary>
        /// Can be changed after construction; Process reads the current value on each run.
        /// </summary>
        public bool IsBlocking
        {
            get
            {
                return m_IsBlocking;
            }
            set
            {
                m_IsBlocking = value;
            }
        }
        #endregion Properties

        #region Constructors

        public TariffAction(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                XAttribute attrNotification = xmlNode.Attribute("isBlocking");
                if (attrNotification != null)
                {
                    // A missing attribute leaves the action non-blocking.
                    m_IsBlocking = (bool)ObjectDescriptor.GetConverter(typeof(bool).Name).ConvertFromString(attrNotification.Value);
                }
                InitializeState(xmlNode);
            }
        }
        #endregion Constructors

        #region Methods

        #region public methods

        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {

            if (logger.IsDebugEnabled)
            {
                logger.Debug("Process Tariff Action " + m_SequenceId + " " + m_StateID);
            }
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;
            // The message is rebuilt on every Process call from the first child node, which must
            // be an element.
            IGatewayMessage messageToSend = MessageFactory.CreateMessage((XElement)m_WorkflowXml.FirstNode);
            if (m_IsBlocking)
            {
                if (m_SendMessageCallback != null)
                {
                    // The bookmark carries this sequence id and TariffActionDone as the method
                    // that completes the state.
                    Bookmark bookmark = new Bookmark(m_SequenceId, TariffActionDone);
                    sendMessageCallback(messageToSend, bookmark);
                }
                else
                {
                    // Without a send callback nothing is sent, and this state does not report
                    // done.
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("TariffAction Process SendMessageCallback null");
                    }
                }
            }
            else
            {
                if (m_DoneEventCallback != null)
                {
                    // Non-blocking path: the message is sent and done is reported in the same
                    // call, so no reply is examined.
                    sendMessageCallback(messageToSend, null);
                    m_DoneEventCallback(this);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("TariffAction Process DoneEventCallback null");
                    }
                }
            }
        }


        /// <summary>
        /// Receives the bookmark back and stores it as ActionResponse. A TimeOutMessage response
        /// marks the state with a TimeOut return code before done is reported.
        /// </summary>
        private void TariffActionDone(Object bookmark)
        {
            if (m_DoneEventCallback != null)
            {
                m_ActionResponse = bookmark;
                if (bookmark is IBookmark && ((IBookmark)bookmark).Response is TimeOutMessage)
                {
                    ReturnCode = WFElementReturnCode.TimeOut;
                }
                m_DoneEventCallback(this);
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("TariffAction Process DoneEventCallback null");
                }
            }
        }

        #endregion public methods

        #endregion Methods
    }
}
