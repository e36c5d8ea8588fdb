using System.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Base class for all event element of the iCP sequence workflow.
    /// </summary>
    public abstract class ASequenceEvent : AWorkflowElement, ISequenceEvent, IVariableWorkflowElement
    {
        #region Private Members

        // Log4net used for this class.
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        #endregion Private Members

        #region Protected Members

        /// <summary>
        /// Defining variable to keep the read value from device engine e.g SensorValue, GpioValue, MotorPosition..
        /// </summary>
        protected IVariable m_DeviceValue;
        /// <summary>
        /// Know whether a subscription for an event from an another component is pending.
        /// </summary>
        protected bool m_IsSubscriptionDone = false;

        /// <summary>
        /// The gateway message that needs to be send to the receiver.
        /// </summary>
        protected IGatewayMessage m_SubscriptionMessage;

        #endregion Protected Members

        #region Public Properties
        ///<summary>
        /// Gets the data model response.
        ///</summary>
        ///<returns>
        ///The value of the action.
        ///</returns>
        public IVariable DataModelResponse
        {
            get { return m_DeviceValue; }
        }      
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Constructor for the ASequenceEvent.
        /// </summary>
        /// <param name="sequenceId">the sequence id in which this State belongs</param>
        /// <param name="xmlNode"></param>
        protected ASequenceEvent(string sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
            //Not implemented
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Process method implementation.
        /// </summary>
        /// <param name="doneCallback">The done callback.</param>
        public override void Process(DoneEventCallback doneCallback,
                                     SendMessageCallback sendMessageCallback)
        {
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;

            // After the first subscription, later runs re-register with the stored message instead
            // of building a new one from the XML.
            if (m_IsSubscriptionDone)
            {
                ListenToEvent();
            }
            else
            {
                Subscribe();
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Callback is executed when an event would be raised.
        /// </summary>
        /// <param name="bookmark">The bookmark.</param>
        protected virtual void EventReceived(object bookmark)
        {
            if (bookmark != null && bookmark is IBookmark)
            {
                if(((IBookmark)bookmark).Response != null && ((IBookmark)bookmark).Response is IGatewayMessage)
                {
                    IGatewayMessage receivedMessage = (IGatewayMessage)((IBookmark)bookmark).Response;
                    object objValue = null;
                    object type = null;
                    if (receivedMessage.Parameters != null && receivedMessage.Parameters.TryGetValue("value", out objValue) &&
                        receivedMessage.Parameters.TryGetValue("type", out type))
                    {
                        // Known whether value is coming from device engine or interface engine.
                        bool directlyFromEngine = false;
                        object messageFromSource = null;
                        if (receivedMessage.Parameters.TryGetValue("MessageType", out messageFromSource))
                        {
                            // A CACHED message type marks a value that was not read live, so the
                            // value is stored but the element reports NoRealTimeData.
                            if ((messageFromSource is FieldBusMessageType) && (FieldBusMessageType)messageFromSource == FieldBusMessageType.CACHED)
                            {
                                directlyFromEngine = true;
                            }
                        }

                        // The value and type are kept as strings; a later Evaluate interprets them
                        // by the type name.
                        m_DeviceValue = new DataModelVariable(type.ToString(), objValue.ToString());

                        if (directlyFromEngine)
                            ReturnCode = WFElementReturnCode.NoRealTimeData;
                        else
                            ReturnCode = WFElementReturnCode.OK;
                    }
                    else if(receivedMessage.GetType() == typeof(TimeOutMessage))
                    {
                        ReturnCode = WFElementReturnCode.TimeOut;
                    }
                    else if(receivedMessage.GetType() == typeof(DeviceNotFoundMessage))
                    {
                        ReturnCode = WFElementReturnCode.DeviceNotFound;
                    }
                }                

                // Inform the consumer that the transaction is complete.
                if (m_DoneEventCallback != null)
                {                    
                    m_DoneEventCallback(this);
                }
            }
        }

        /// <summary>
        /// Subscribe method for events to the engine.
        /// </summary>
        public virtual void Subscribe()
        {
            m_SubscriptionMessage = MessageFactory.CreateMessage(m_WorkflowXml);            

            if (m_SendMessageCallback != null)
            {
                // The flag is set only when the send callback exists, so a failed first attempt
                // still subscribes afresh next time.
                m_IsSubscriptionDone = true;

                // Create the bookmark and messgage with payload. Call the DoneEventCallback when we receive
                // the event message
                Bookmark bookmark = new Bookmark(m_SequenceId, EventReceived);
                // Store the Xml Id string in the bookmark payload for reference.
                bookmark.Payload = this.Id;

                m_SendMessageCallback(m_SubscriptionMessage, bookmark);
            }
            else
            {
                if (logger.IsDebugEnabled)
                    logger.Debug("EventPending Process SendMessageCallback null");
            }
        }

        /// <summary>
        /// Re-subscribes for an Event with the same message and bookmark values as the previous one .
        /// If this element is called and a subscription to this element's event is pending,
        /// this element will just re-register for the same event.
        /// </summary>
        public virtual void ListenToEvent()
        {
            if (m_SendMessageCallback != null)
            {
                m_IsSubscriptionDone = true;

                // Create the bookmark and messgage with payload. Call the DoneEventCallback when we receive
                // the event message
                Bookmark bookmark = new Bookmark(m_SequenceId, EventReceived);
                // Take the send message from the previous subscription message & bookmark
                // Store the message id in the bookmark payload for reference.
                bookmark.Payload = m_SubscriptionMessage.Id;       

                m_SendMessageCallback(m_SubscriptionMessage, bookmark);
            }
            else
            {
                if (logger.IsDebugEnabled)
                    logger.Debug("EventPending Process SendMessageCallback null");
            }
        }   
        /// <summary>
        /// Unsubscribe method for an all the events of an sequence. 
        /// </summary>
        public abstract void Unsubscribe();   
             
        #endregion Protected Methods
    }
}
