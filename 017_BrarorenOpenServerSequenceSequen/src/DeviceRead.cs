/*
 * Reads a value from a device as one workflow step. Process keeps both callbacks, builds a gateway
 * message from the element's XML and sends it with a bookmark whose handler is
 * ThreatDeviceResponse. That handler runs when the reply arrives, sets the return code and the
 * value, then calls the done callback. DataModelResponse exposes the value to any element that
 * reads this one as an operand, and stays null until a successful reply.
 */
using System;
using System.Xml.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class DeviceRead : AWorkflowElement, IVariableWorkflowElement, IVariableRequest
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");
        private IVariable m_DeviceValue;

        #region Constructors

        public DeviceRead(string sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
        }

        #endregion

        #region Methods

        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            // Both callbacks are stored before sending, because the reply handler uses the done
            // callback later.
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;

            if (m_SendMessageCallback != null)
            {
                IGatewayMessage messageToSend = MessageFactory.CreateMessage(m_WorkflowXml);
                // The bookmark ties the reply to this sequence id and routes it to
                // ThreatDeviceResponse.
                Bookmark bookmark = new Bookmark(m_SequenceId, ThreatDeviceResponse);

                m_SendMessageCallback.Invoke(messageToSend, bookmark);
            }
            else
            {
                // Without a send callback nothing is sent and the done callback is not invoked;
                // only a debug line is written.
                if (logger.IsDebugEnabled == true)
                {
                    logger.Debug("DeviceAction Process DoneEventCallback null");
                }
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Outcomes: an IDeviceMessage carrying both "value" and "type" parameters gives Done and a
        /// new variable; a DeviceNotFoundMessage without them gives Failed; a DataModelVariable is
        /// used as the value; a TimeOutMessage gives TimeOut; a null response gives Failed. Any
        /// other reply leaves ReturnCode unchanged, and the done callback runs in every case, even
        /// for an argument that is not a bookmark.
        /// </summary>
        protected virtual void ThreatDeviceResponse(Object bookmark)
        {
            if (bookmark != null && bookmark is IBookmark)
            {
                IBookmark response = (IBookmark)bookmark;
                if (response.Response != null)
                {
                    if (response.Response is IDeviceMessage)
                    {
                        IDeviceMessage deviceResponse = (IDeviceMessage)response.Response;
                        object deviceValue = null;
                        object deviceType = null;

                        if (deviceResponse.Parameters.TryGetValue("value", out deviceValue) && deviceResponse.Parameters.TryGetValue("type", out deviceType))
                        {
                            // Both parameters are turned into strings, the "type" text naming the
                            // variable type.
                            m_DeviceValue = new DataModelVariable(deviceType.ToString(), deviceValue.ToString());
                            ReturnCode = WFElementReturnCode.Done;
                        }
                        else if (response.Response.GetType() == typeof(DeviceNotFoundMessage))
                        {
                            // Exact type comparison: a subclass of DeviceNotFoundMessage is not
                            // treated as not-found, and the message must also be an IDeviceMessage
                            // to reach this check.
                            ReturnCode = WFElementReturnCode.Failed;
                        }
                    }
                    else if (response.Response.GetType() == typeof(DataModelVariable))
                    {
                        m_DeviceValue = (IVariable)response.Response;
                        ReturnCode = WFElementReturnCode.Done;
                    }
                    else if (response.Response.GetType() == typeof(TimeOutMessage))
                    {
                        ReturnCode = WFElementReturnCode.TimeOut;
                    }
                }
                else
                {
                    ReturnCode = WFElementReturnCode.Failed;
                }
            }

            if (m_DoneEventCallback != null)
            {
                m_DoneEventCallback(this);
            }
        }

        #endregion

        #region Properties

        public IVariable DataModelResponse
        {
            get { return m_DeviceValue; }
        }

        #endregion

    }
}
