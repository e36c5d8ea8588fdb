using System;
using System.Xml.Linq;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Represent a element that as a pending needed to initiate the process
    /// </summary>
    public class ThresholdPending : EventPending
    {
        /// <summary>
        /// Fires only on a false-to-true crossing of its condition, not whenever the condition is
        /// true.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// The result of last evaluation
        /// </summary>
        private bool m_LastConditionResult = true;

        /// <summary>
        /// The constructor of a pending event element
        /// </summary>
        /// <param name="sequenceId">The sequence id the data belongs to</param>
        /// <param name="xmlNode">The XML definition of event</param>
        public ThresholdPending(String sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
        }

        /// <summary>
        /// Initialize the comparison element to remove invalid VariablesEvent with DeviceEvent/FieldBusEvent elements
        /// </summary>
        /// <param name="doneCallback"></param>
        /// <param name="sendMessageCallback"></param>
        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            base.Process(doneCallback, sendMessageCallback);
            if (m_Condition is ComparisonOperation)
            {
                ComparisonOperation operation = (ComparisonOperation)m_Condition;
                // Works on a copy of the comparison so the event operands in m_Condition stay
                // subscribed while the copy reads the present values.
                ComparisonOperation comp = new ComparisonOperation(m_SequenceId, operation.WorkflowXml);

                int index = 0;
                // With three operands the value to compare sits in the middle (index 1); otherwise
                // it is the first.
                if (comp.Operands.Count == 3)
                {
                    index = 1;
                }

                if (comp.Operands[index].GetType() == typeof(DeviceEvent))
                {
                    // Swaps the event operand for a read of the same device, built from its
                    // attributes and XML, so the first evaluation uses the stored value rather
                    // than waiting for an event.
                    XElement toRead = new XElement("DeviceRead",
                        comp.Operands[index].WorkflowXml.Attributes(),
                        comp.Operands[index].WorkflowXml);
                    comp.Operands[index] = new DeviceRead(m_SequenceId, toRead);
                }
                else if (comp.Operands[index].GetType() == typeof(FieldBusEvent))
                {
                    XElement toRead = new XElement("FieldBusRead",
                        comp.Operands[index].WorkflowXml.Attributes(),
                        comp.Operands[index].WorkflowXml);
                    comp.Operands[index] = new DeviceRead(m_SequenceId, toRead);
                }
                else if (comp.Operands[index].GetType() == typeof(VariableEvent))
                {
                    XElement toRead = new XElement("LocalData",
                        comp.Operands[index].WorkflowXml.Attributes(),
                        comp.Operands[index].WorkflowXml);
                    comp.Operands[index] = new ReadDataModel(m_SequenceId, toRead);
                }

                // Without a message callback no initial read takes place and the threshold loop
                // never starts.
                if (m_SendMessageCallback != null)
                {
                    comp.Process(ComparisonInitialization, m_SendMessageCallback);
                }
            }
        }

        /// <summary>
        /// Event triggered when the comparison operation to initialize has a threshold defined 
        /// </summary>
        /// <param name="sender">the comparaison operation with the threshold valued</param>
        private void ComparisonInitialization(object sender)
        {
            if (sender != null && sender is ComparisonOperation)
            {
                ComparisonOperation compOperation = (ComparisonOperation)sender;
                // Compare the values in the Data model before processing the threshold evaluation
                m_LastConditionResult = (Boolean)compOperation.DataModelResponse.Evaluate();
                ComparisonDone(this);
            }
        }

        /// <summary>
        /// Event triggered when the comparison operation is evaluated using the threshold value
        /// </summary>
        /// <param name="sender">the comparaison operation</param>
        private void ComparisonDone(object sender)
        {
            // Evaluates the real condition again; each finished evaluation either fires or calls
            // back here, which keeps the wait going.
            m_Condition.Process(ConditionEvaluationDone, m_SendMessageCallback);
        }

        /// <summary>
        /// Event triggered when the workflow element pending is done
        /// </summary>
        /// <param name="sender">the workflow element pending</param>
        protected override void ConditionEvaluationDone(object sender)
        {
            switch (m_Condition.ReturnCode)
            {
                case WFElementReturnCode.OK:
                    if (m_Condition.DataModelResponse == null)
                    {
                        goto case WFElementReturnCode.GENERIC_ERROR;
                    }

                    // Throws if the condition does not evaluate to a Boolean.
                    bool result = (Boolean)m_Condition.DataModelResponse.Evaluate();
                    
                    // The event has not been triggered due to the threshold and the pending is not active 
                    if (result && !m_LastConditionResult)
                    {
                        m_LastConditionResult = result;
                        if (m_DoneEventCallback != null
                                && m_Condition is ABaseOperation
                                && ((ABaseOperation)m_Condition).Operands.Count > 0)
                        {
                            // Unsubscribes only the first event operand it finds and reports done
                            // once, then leaves the loop.
                            foreach (IVariableWorkflowElement operand in ((ABaseOperation)m_Condition).Operands)
                            {
                                if (operand is ISequenceEvent)
                                {
                                    ((ISequenceEvent)operand).Unsubscribe();
                                    ReturnCode = WFElementReturnCode.OK;
                                    m_DoneEventCallback(this);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Remembers the result so the next evaluation can spot a rising edge.
                        m_LastConditionResult = result;
                        ComparisonDone(this);
                        break;
                    }
                    break;
                case WFElementReturnCode.VALUE_NOT_READ_FROM_DEVICE:
                    if (m_Condition.DataModelResponse == null)
                    {
                        goto case WFElementReturnCode.GENERIC_ERROR;
                    }

                    // A value the device could not give still updates the last result and keeps
                    // waiting, so the element does not fail.
                    m_LastConditionResult = (Boolean)m_Condition.DataModelResponse.Evaluate();
                    ComparisonDone(this);
                    break;
                case WFElementReturnCode.GENERIC_ERROR:
                case WFElementReturnCode.OTHER_ERROR:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("the ThresholdPending is " + m_Condition.ReturnCode + " " + m_StateID);
                    }
                    // Unsubscribe the generated variable events
                    if (m_Condition is ABaseOperation)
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

                    StateErrorInitialize(m_Condition.ReturnCode == WFElementReturnCode.OK ? WFElementReturnCode.GENERIC_ERROR : m_Condition.ReturnCode);
                    // Unlike the OK branch there is no null check on the done callback here.
                    m_DoneEventCallback(this);
                    break;
                default:
                    break;
            }
        }
    }
}
