/*
 * Walks a sequence defined in XML one state at a time, starting from the Start node that matches
 * its status. Each ProcessStep call either creates the start state, or follows the current state's
 * NextId and NextType to the next node, builds it through SequenceObjectFactory and runs it with
 * the workflow's own callbacks. Those callbacks, SendMessageToGateway and OnDone, track whether
 * the sequence waits on a gateway reply and relay messages to the callbacks given to the
 * constructor. A first failure switches the status to Error so the next step restarts at the
 * ErrorSequence; a second failure or a final state finishes the run.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceMessage;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class Workflow : AWorkflowElement
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        #region Member variables

        
        #region Events
	    /// <summary>
	    /// Raised with Processing when a run leaves its start while the status is Initialize.
	    /// </summary>
	    public event Action<SequenceStatus> ChangeWorkflowStatus;
	    #endregion

        /// <summary>
        /// Member to signal to another service that the sequence has finished processing or ready to recieve messages
        /// </summary>
        protected bool m_IsBookmarked;

        /// <summary>
        /// Selects which Start node GetStartElement uses, and ErrorManagement writes it directly.
        /// </summary>
        protected SequenceStatus m_CurrentStatus;

        #region Callbacks
        /// <summary>
        /// Workflow done event callback
        /// </summary>
        private DoneEventCallback m_workflowDoneEventCallback;

        /// <summary>
        /// Write to dm event callback
        /// </summary>
        private SendMessageCallback m_workflowSendMessageCallback;
        #endregion

        /// <summary>
        /// Current process element, to know where we are in the process
        /// </summary>
        protected IWorkflowElement m_currentWFItem;

        #endregion

        public bool IsBookmarked
        {
            get { return m_IsBookmarked; }
            set { m_IsBookmarked = value; }
        }

        /// <summary>
        /// The getter reads under a lock on this instance. The setter here stores nothing, so
        /// assignments such as those in FinishWorkflow and OnDone change the status only through an
        /// override.
        /// </summary>
        public virtual SequenceStatus CurrentStatus
        {
            get
            {
                lock (this)
                {
                    return m_CurrentStatus;
                }

            }
            set { }
        }

        #region Constructor

        public Workflow(string sequenceId, XElement xmlNode, DoneEventCallback doneEventCallback, SendMessageCallback sendMessageCallback)
            : base(sequenceId, xmlNode)
        {
            m_DoneEventCallback = doneEventCallback;
            m_SendMessageCallback = sendMessageCallback;
            // Elements never see the constructor's callbacks, because their done and send calls go
            // through OnDone and SendMessageToGateway first.
            m_workflowDoneEventCallback = OnDone;
            m_workflowSendMessageCallback = SendMessageToGateway;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Advances by at most one state per call, so an outside driver must keep calling it;
        /// OnDone does not trigger the next step.
        /// </summary>
        public void ProcessStep()
        {
            XElement startPoint;
            if (m_currentWFItem == null)
            {
                startPoint = GetStartElement(m_CurrentStatus);
                if (startPoint != null)
                {
                    m_currentWFItem = new StartState(m_SequenceId, startPoint);
                    // A run leaving its start reports the sequence as Processing.
                    if ((m_CurrentStatus == SequenceStatus.Initialize) && (ChangeWorkflowStatus != null))
                    {
                        ChangeWorkflowStatus(SequenceStatus.Processing);
                    }
                    // The start state is only created here. It is checked and left on the next
                    // call.
                    return;
                }
                // With no Start node for the current status the run ends, for example an Error
                // status with no ErrorSequence Start.
                FinishWorkflow();
            }
            else
            {
                // some error management
                if (m_currentWFItem.ReturnCode != WFElementReturnCode.Success)
                {
                    ErrorManagement();
                    return;
                }

                // error  
                if (m_currentWFItem.NextId == null)
                {
                    ErrorManagement();
                    return;
                }

                // we have the next Id
                XElement defArray = XmlSequenceReader.FindNodeByID(m_WorkflowXml, m_currentWFItem.NextId, m_currentWFItem.NextType);
                if (defArray != null)
                {
                    // we have the xml node
                    m_currentWFItem = SequenceObjectFactory.CreateObject(m_SequenceId, defArray);
                    if (m_currentWFItem != null)
                    {
                        // end of worflow
                        if (m_currentWFItem.GetType() == typeof(FinalState))
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("FinalState found " + m_currentWFItem.Id);
                            }
                            FinishWorkflow();
                        }
                        else
                        {
                            // Reaching a StartState through NextId while the status is still
                            // Initialize also reports Processing.
                            if ((m_CurrentStatus == SequenceStatus.Initialize) && (ChangeWorkflowStatus != null) &&
                                (m_currentWFItem.GetType() == typeof(StartState)))
                            {
                                ChangeWorkflowStatus(SequenceStatus.Processing);
                            }

                            // Processing may finish synchronously or later; either way, the next
                            // ProcessStep call inspects this element's ReturnCode and NextId.
                            m_currentWFItem.Process(m_workflowDoneEventCallback, m_workflowSendMessageCallback);
                        }
                    }
                    else
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("The sequence is in error mode the next state can't be create !");    
                        }
                        ErrorManagement();
                    }
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("The sequence is in error mode the next state can't be found !");
                    }
                    ErrorManagement();
                }
            }
        }

        /// <summary>
        /// Manage an error with a panic button
        /// </summary>
        private void ErrorManagement()
        {
            // Errors are handled in two stages. The first failure switches to Error and clears the
            // current item, so the next step starts the ErrorSequence. A failure while already in
            // Error finishes the run.
            if (m_CurrentStatus != SequenceStatus.Error)
            {
                m_CurrentStatus = SequenceStatus.Error;
                m_currentWFItem = null;
            }
            else
            {
                FinishWorkflow();
            }
        }


        /// <summary>
        /// Return the start xml element according to the status of the workflow
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private XElement GetStartElement(SequenceStatus status)
        {
            XElement startPoint = null;
            switch (status)
            {
                // Initialization uses the InitializationSequence Start unless it is typed Final,
                // which counts as having no start.
                case SequenceStatus.Initialization:
                    startPoint = m_WorkflowXml
                        .Descendants()
                        .Where(item => ((item.Name.LocalName == "Start") && (item.Parent.Name.LocalName == "InitializationSequence")))
                        .FirstOrDefault();

                    if (startPoint != null)
                    {
                        XAttribute stype = startPoint.Attribute("type");
                        if ((stype != null) && (stype.Value == "Final"))
                        {
                            startPoint = null;
                        }
                    }
                    break;

                // Initialize prefers the AutomaticSequence Start and falls back to the
                // ManualSequence one.
                case SequenceStatus.Initialize:
                    startPoint = m_WorkflowXml
                        .Descendants()
                        .Where(item => ((item.Name.LocalName == "Start") && (item.Parent.Name.LocalName == "AutomaticSequence")))
                        .FirstOrDefault();

                    if (startPoint == null)
                    {
                        startPoint = m_WorkflowXml
                            .Descendants()
                            .Where(item => ((item.Name.LocalName == "Start") && (item.Parent.Name.LocalName == "ManualSequence")))
                            .FirstOrDefault();
                    }
                    break;

                case SequenceStatus.Processing:
                    startPoint = m_WorkflowXml
                        .Descendants()
                        .Where(item => ((item.Name.LocalName == "Start") && (item.Parent.Name.LocalName == "ManualSequence")))
                        .FirstOrDefault();
                    break;
                
                case SequenceStatus.Error:
                    startPoint = m_WorkflowXml
                        .Descendants()
                        .Where(item => ((item.Name.LocalName == "Start") && (item.Parent.Name.LocalName == "ErrorSequence")))
                        .FirstOrDefault();
                    break;
            }
            // Statuses without a case, such as Done or Failed, return null, which makes
            // ProcessStep finish the run.
            return startPoint;
        }

        private void FinishOnTimeoutOrError(IWorkflowElement element)
        {
            if (element.ReturnCode == WFElementReturnCode.Timeout)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("The sequence finished on a timeout return code " + element.Id);
                }
                
            }
            else if (element.ReturnCode == WFElementReturnCode.Error)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("The sequence finished on an error return code " + element.Id);
                }
            }

            FinishWorkflow();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="gatewayMessage"></param>
        /// <param name="bookmark"></param>
        private void SendMessageToGateway(IGatewayMessage gatewayMessage, IBookmark bookmark)
        {
            // A message marks the sequence as waiting only if it has a bookmark and is not a data
            // model read or write, a sequence action, or exactly a HouseStatusReadMessage;
            // subclasses of HouseStatusReadMessage still count.
            if ((bookmark != null) && (gatewayMessage != null) && !(gatewayMessage is ReadDataModelMessage) && !(gatewayMessage is WriteDataModelMessage) && 
                !(gatewayMessage is SequenceActionMessage) && (gatewayMessage.GetType() != typeof(HouseStatusReadMessage)))
            {
                m_IsBookmarked = true;
            }

            if (m_SendMessageCallback != null)
            {
                m_SendMessageCallback(gatewayMessage, bookmark);
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("Sequence OnDone SendMessageCallback null");
                }
            }
        }

        /// <summary>
        /// Acts only while a bookmarked message is pending: it clears the flag and marks the
        /// sequence Failed when the finishing element did not succeed.
        /// </summary>
        private void OnDone(object param)
        {
            if (m_IsBookmarked)
            {
                m_IsBookmarked = false;
                if (((IWorkflowElement) param).ReturnCode != WFElementReturnCode.Success)
                {
                    CurrentStatus = SequenceStatus.Failed;
                }
            }
        }

        protected void FinishWorkflow()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("################# Stop processing sequence " + m_StateID + "#################");
            }
            // Clearing the waiting flag and the current item means a later ProcessStep looks for a
            // Start node again.
            m_IsBookmarked = false;
            m_currentWFItem = null;
            CurrentStatus = SequenceStatus.Done;
        }

        /// <summary>
        /// Tells whether an ErrorSequence Start exists with a type attribute other than Final; a
        /// Start with no type attribute yields false. As a side effect, the current item is
        /// cleared.
        /// </summary>
        public bool NeedRollBack()
        {
            // Matches Start elements by a name with no namespace, so namespaced XML finds nothing
            // here, unlike GetStartElement, which compares local names.
            XElement errorEntryState = m_WorkflowXml.Descendants("Start").Where(c => (c.Parent.Name == "ErrorSequence")).FirstOrDefault();
            m_currentWFItem = null;
            if ((errorEntryState != null) && (errorEntryState.Attribute("type") != null) &&
                   (errorEntryState.Attribute("type").Value != "Final"))
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
