using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;
using System;
using System.Xml.Linq;
using System.Linq;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Base class for all control flow states of the iCP sequence workflow.
    /// </summary>
    public abstract class AControlFlow : State, IControlFlow
    {
        #region Protected Members

        /// <summary>
        /// The condition to be evaluated as IWorkflowElement.
        /// </summary>
        protected IVariableWorkflowElement m_Condition;
        #endregion Protected Members

        #region Public Member
        /// <summary>
        /// Gets the condition.
        /// </summary>
        public IVariableWorkflowElement Condition
        {
            get { return m_Condition; }
        }
        #endregion Public Member

        #region Constructors
        /// <summary>
        /// Constructor for the ControlFlowObject.
        /// </summary>
        /// <param name="sequenceId">the sequence id in which this State belongs</param>
        /// <param name="xmlNode">The xml element contains an condition to be evaluated.
        /// Mostly it's done by a boolean operation element.
        /// <State Id="1">
        ///     <Cond> <!-- The condition starts here -->
        ///	        <ConstParam type="7" value="False"/>
        ///     </Cond>  <!-- The condition ends here -->
        /// </State>
        /// </param>
        public AControlFlow(string sequenceId, XElement xmlNode): base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                // Only the first node inside the first Cond element is used; a Cond whose first
                // node is text fails the XElement cast.
                XElement condition = (XElement)xmlNode.Elements().Where(item => item.Name.LocalName == "Cond").Select(item => item.FirstNode).FirstOrDefault();

                // initialize the condition.
                if (condition != null)
                {
                    m_Condition = (IVariableWorkflowElement)SequenceObjectFactory.CreateObject(m_SequenceId, condition);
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
            // The callbacks must be stored before evaluation, because the condition may complete
            // synchronously and call back into this state.
            base.Process(doneCallback, sendMessageCallback);

            EvaluateCondition();
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Template for abstract method.
        /// </summary>
        /// <param name="sender">The sender.</param>
        protected abstract void ConditionEvaluationDone(Object sender);

        /// <summary>
        /// To evaluate the condition.
        /// </summary>
        protected void EvaluateCondition()
        {
            if (m_Condition != null)
            {
                m_Condition.Process(ConditionEvaluationDone, m_SendMessageCallback);
            }
            else
            {
                // No condition defined.
                StateErrorInitialize(WFElementReturnCode.DeviceNotFound);
                ActionDoneCB(this);
            }
        }

        /// <summary>
        /// This method allows to modify the actual "Op" node path and will be used for decision making.
        /// </summary>
        /// <param name="nodeName">The node name.</param>
        protected void GotoNode(string nodeName)
        {
            if (m_WorkflowXml != null)
            {
                XElement yesElement = m_WorkflowXml.Element(nodeName);
                if (yesElement != null)
                {
                    // The first node under the named branch must be a Transition element; if the
                    // branch is missing, the current transition is kept.
                    StateTransition = new Transition((XElement)yesElement.FirstNode);
                }
            }
        }
        #endregion Protected Methods
    }
}
