/*
 * Holds a workflow step until its condition becomes true. Each time the condition finishes,
 * ConditionEvaluationDone either re-evaluates it (false or NOK), completes the step after
 * unsubscribing the condition's first operand when that operand is an event, or reports an error
 * after the same unsubscribe on timeout, failure or a missing result. The QueueEvent flag is read
 * from XML and exposed as a property. Subscribe and ListenToEvent do nothing, and Unsubscribe
 * forwards to the first event operand of the condition.
 */
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class EventPending : AControlFlow, ISequenceEvent, IVariableWorkflowElement, IVariableRequest
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");
        private bool m_QueueEvent;

        public bool QueueEvent
        {
            get { return m_QueueEvent; }
        }

        #region Constructors

        /// <summary>
        /// QueueEvent becomes true only for an exact "True" (bool.TrueString); "true" or "yes" give
        /// false, and a missing or empty attribute leaves the default false.
        /// </summary>
        public EventPending(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            // Get the queue attribute
            if (xmlNode != null && xmlNode.Attribute("QueueEvent") != null)
            {
                string tmpAttribute = xmlNode.Attribute("QueueEvent").Value;

                if (!string.IsNullOrEmpty(tmpAttribute))
                {
                    if (tmpAttribute == bool.TrueString)
                    {
                        m_QueueEvent = true;
                    }
                    else
                    {
                        m_QueueEvent = false;
                    }
                }
            }
        }
        #endregion
        #region Methods

        protected override void ConditionEvaluationDone(object sender)
        {
            switch (m_Condition.ReturnCode)
            {
                case WFElementReturnCode.Done:
                    if (m_Condition.DataModelResponse != null)
                    {
                        // The condition's value must be a boxed bool; any other type throws
                        // InvalidCastException.
                        bool conditionResult = (bool)m_Condition.DataModelResponse.Evaluate();
                        if (conditionResult == true)
                        {
                            // Completion needs a done callback and a first operand that is an
                            // event; when either is missing, a true condition leaves the step
                            // neither completed nor re-evaluated.
                            if (m_DoneEventCallback != null && m_Condition is ABaseOperation &&((ABaseOperation)m_Condition).Operands.Count>0 && ((ABaseOperation)m_Condition).Operands[0] != null && ((ABaseOperation)m_Condition).Operands[0] is ISequenceEvent)
                            {
                                ((ISequenceEvent)((ABaseOperation)m_Condition).Operands[0]).Unsubscribe();
                                ReturnCode = WFElementReturnCode.Done;
                                m_DoneEventCallback(this);
                            }
                        }
                        else
                        {
                            // A false result starts another evaluation, so the step keeps waiting
                            // until the condition turns true or ends in an error.
                            EvaluateCondition();
                        }
                    }
                    else
                    {
                        // A Done condition with no result value is handled as an error, like a
                        // timeout.
                        goto case WFElementReturnCode.TimeOut;
                    }

                    break;

                case WFElementReturnCode.TimeOut:
                case WFElementReturnCode.Failed:
                    if (logger.IsDebugEnabled == true)
                    {
                        logger.Debug("the EventPending is " + m_Condition.ReturnCode + " " + m_StateID);
                    }

                    // The first operand's event subscription is dropped before the error is
                    // reported.
                    if (m_Condition is ABaseOperation && ((ABaseOperation)m_Condition).Operands.Count > 0 && ((ABaseOperation)m_Condition).Operands[0] != null && ((ABaseOperation)m_Condition).Operands[0] is ISequenceEvent)
                    {
                        ((ISequenceEvent)((ABaseOperation)m_Condition).Operands[0]).Unsubscribe();
                    }

                    // When reached through the goto from Done, the code is replaced by
                    // GENERIC_ERROR; TimeOut and Failed are kept as they are.
                    StateErrorInitialize(m_Condition.ReturnCode == WFElementReturnCode.Done ? WFElementReturnCode.GENERIC_ERROR : m_Condition.ReturnCode);
                    m_DoneEventCallback(this);

                    break;

                // NOK is treated like a false result and the condition is evaluated again; other
                // return codes are ignored.
                case WFElementReturnCode.NOK:
                    EvaluateCondition();
                    break;
            }
        }

        #endregion

        #region Properties

        public IVariable DataModelResponse
        {
            // Always null: this step yields no value to elements that read it.
            get { return null; }
        }
        #endregion
        #region ISequenceEvent Members

        public void Subscribe()
        {
        }

        /// <summary>
        /// Only the first event operand of the condition is unsubscribed (the middle one of a
        /// three-operand threshold). Other operands are left as they are.
        /// </summary>
        public void Unsubscribe()
        {
            if (m_Condition != null && m_Condition is ABaseOperation && ((ABaseOperation)m_Condition).Operands != null)
            {
                foreach (IVariableWorkflowElement operand in ((ABaseOperation)m_Condition).Operands)
                {
                    if (operand is ISequenceEvent)
                    {
                        ((ISequenceEvent)operand).Unsubscribe();
                        break;
                    }
                }
            }
        }

        public void ListenToEvent()
        {
        }
        #endregion
    }
}
