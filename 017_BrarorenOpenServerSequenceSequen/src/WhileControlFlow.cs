using System;
using System.Xml.Linq;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Represent a block of control flow element
    /// </summary>
    public class WhileControlFlow : AControlFlow
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Constructor that intialize the while element
        /// <param name="sequenceId">The sequence id the element belongs to</param>
        /// <param name="xmlNode">The XML element describing this element</param>
        /// </summary>
        public WhileControlFlow(String sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
        }

        /// <summary>
        /// Event triggered when the condition of the while element is evaluated
        /// </summary>
        /// <param name="sender">the evaluated condition</param>
        protected override void ConditionEvaluationDone(object sender)
        {
            switch (m_Condition.ReturnCode)
            {
                case WFElementReturnCode.OK:
                    if (m_Condition.DataModelResponse == null)
                    {
                        // A missing response counts as a generic error.
                        goto case WFElementReturnCode.GENERIC_ERROR;
                    }

                    bool result = (Boolean)m_Condition.DataModelResponse.Evaluate();
                    if (result)
                    {
                        // True goes back to the Loop node, which re-evaluates the condition after
                        // the body.
                        GotoNode("Loop");
                    }
                    else
                    {
                        if (m_WorkflowXml != null)
                        {
                            // Only the first Transition child is used; without one StateTransition
                            // keeps its earlier value.
                            XElement transitionNode = m_WorkflowXml.Element("Transition");
                            // only one transition node
                            if (transitionNode != null)
                            {
                                StateTransition = new Transition(transitionNode);
                            }
                        }
                    }
                    ReturnCode = WFElementReturnCode.OK;
                    break;
                case WFElementReturnCode.GENERIC_ERROR:
                case WFElementReturnCode.OTHER_ERROR:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("the While is " + m_Condition.ReturnCode + " " + m_StateID);
                    }
                    StateErrorInitialize(m_Condition.ReturnCode == WFElementReturnCode.OK ? WFElementReturnCode.GENERIC_ERROR : m_Condition.ReturnCode);
                    break;
                default:
                    break;
            }

            // Called on every path, errors and unknown return codes included, so the workflow
            // always moves on.
            ActionDoneCB(null);
        }
    }
}
