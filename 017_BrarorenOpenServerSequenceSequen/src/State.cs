using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;
using System;
using System.Xml.Linq;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Base class for all state of the iCP sequence workflow.
    /// </summary>
    public class State : AWorkflowElement
    {
        #region Private Members

        // Log4net used for this class.
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Stores the state's outgoing transition.
        /// </summary>
        private ITransition m_Transition = null;

        /// <summary>
        /// Stores the error transition of the state.
        /// </summary>
        private ITransition m_ErrorTransition = null;
        #endregion

        #region Protected Members

        /// <summary>
        /// Returns the outgoing transition of the state
        /// </summary>
        protected ITransition StateTransition
        {
            get { return m_Transition; }
            set { m_Transition = value; }
        }

        /// <summary>
        /// Stores the error transition
        /// </summary>
        protected ITransition ErrorTransition
        {
            get { return m_ErrorTransition; }
            set { m_ErrorTransition = value; }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the id of the next element
        /// </summary>
        public override string NextId
        {
            get
            {
                // Null rather than empty means the state has no outgoing transition, which differs
                // from the base class default.
                if (m_Transition != null)
                    return m_Transition.TargetId;

                return null;
            }
        }

        /// <summary>
        /// Returns the type of the next element
        /// </summary>
        public override string NextType
        {
            get
            {
                if (m_Transition != null)
                    return m_Transition.TargetType;

                return null;
            }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sequenceId">the sequence id in which this State belongs</param>
        /// <param name="xmlNode">
        /// This node contains the element identifier? (state, event..) and the Action and Transition node.
        ///	<State id="Next_Sample_Reactionslot_State">
        ///		<Action type="1">
        ///		   <DataModelLocation location="State.index_rotate_3_2.IsProcessing"/>
        ///			<ConstParam type="7" value="True"/>
        ///		</Action>
        ///		<Transition>
        ///			<Target id="Sample_Reactionslot_Next_Position_Operation"/>
        ///		</Transition>
        ///	</State>
        /// </param>
        public State(string sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
            InitializeState(xmlNode);
        }


        /// <summary>
        /// Initialize the current instance of the State object.
        /// </summary>
        /// <param name="xmlNode">xmlNode containing the current state or parent class</param>
        protected void InitializeState(XElement xmlNode)
        {
            if (xmlNode != null)
            {
                // get the transition element
                XElement transitionElement = xmlNode.Element("Transition");
                if (transitionElement != null)
                {
                    // The normal transition may later be replaced by the error transition or by a
                    // control-flow branch, so NextId reflects the last decision made.
                    m_Transition = new Transition(transitionElement);
                }

                // get the error transition element
                XElement errorTransitionElement = xmlNode.Element("ErrorTransition");
                if (errorTransitionElement != null)
                {
                    m_ErrorTransition = new Transition(errorTransitionElement);
                }
            }
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Process method implementation.
        /// </summary>
        /// <param name="doneCallback">The done callback.</param>        
        public override void Process(DoneEventCallback doneCallback,
                                     SendMessageCallback sendMessageCallback)
        {
            // A plain state only records the callbacks and never signals completion; derived
            // states must call ActionDoneCB themselves.
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;            
        }
        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Basically it's an callback method when an action is done (success or failure).
        /// </summary>
        /// <param name="sender">The sender.</param>
        protected virtual void ActionDoneCB(Object sender)
        {
            if (logger.IsDebugEnabled)
                logger.Debug("Action Done " + m_StateID);            

            // A null sender or an OK result leaves the state's own return code unchanged.
            if (sender != null && ((IWorkflowElement)sender).ReturnCode!= WFElementReturnCode.OK)
            {
                StateErrorInitialize(((IWorkflowElement)sender).ReturnCode );               
            }

            if (logger.IsDebugEnabled)
                logger.Debug("On Exit Done " + m_StateID);

            if (logger.IsDebugEnabled)
                logger.Debug("Stop Processing " + m_StateID);

            // The done callback fires on success and on failure alike; the outcome is carried by
            // ReturnCode and NextId.
            if (m_DoneEventCallback != null)
            {
                m_DoneEventCallback(this);
            }
            else
            {
                if (logger.IsDebugEnabled)
                    logger.Debug("State ActionDoneCB DoneEventCallback null");
            }
        }

        /// <summary>
        /// This method initializes the error transition of a state if one is given
        /// Else the error code is transmitted to the parament state
        /// </summary>
        /// <param name="receivedReturnCode">The return code to check</param>
        protected virtual void StateErrorInitialize(WFElementReturnCode receivedReturnCode)
        {
            // With an error transition the failure is absorbed: the state continues on that path
            // and reports OK to its parent.
            if (m_ErrorTransition != null)
            {
                // set the transition according to the error handling
                m_Transition = m_ErrorTransition;
                // Return to OK if the error is well handled
                ReturnCode = WFElementReturnCode.OK;
            }
            else
            {
                //Simply give the code to the parent state of the action
                ReturnCode = receivedReturnCode;
            }
        }
        #endregion Protected Methods
    }
}
