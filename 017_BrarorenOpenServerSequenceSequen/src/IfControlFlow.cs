/*
 * Branches a sequence on a finished condition: true goes to the "Then" node and false to "Else",
 * and a condition with no value goes to "Then" when it is marked Ignore. Otherwise a missing
 * value, a timeout or a failure records an error state. ActionDoneCB(null) is called after every
 * outcome, including return codes the switch does not handle.
 */
using System;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class IfControlFlow : AControlFlow
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        #region Constructors

        public IfControlFlow(string sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
        }

        #endregion Constructors

        protected override void ConditionEvaluationDone(Object sender)
        {
            switch (m_Condition.ReturnCode)
            {
                case WFElementReturnCode.Done:
                    if (m_Condition.DataModelResponse != null)
                    {
                        bool conditionResult = (bool)m_Condition.DataModelResponse.Evaluate();
                        if (conditionResult == true)
                        {
                            GotoNode("Then");
                        }
                        else
                        {
                            GotoNode("Else");
                        }

                        // ReturnCode is set to Done only when a value was read; the Ignore path
                        // leaves it unchanged.
                        ReturnCode = WFElementReturnCode.Done;
                    }
                    else if (m_Condition.Ignore == true)
                    {
                        GotoNode("Then");
                    }
                    else
                    {
                        goto case WFElementReturnCode.TimeOut;
                    }
                    break;

                case WFElementReturnCode.TimeOut:
                case WFElementReturnCode.Failed:
                    if (logger.IsDebugEnabled == true)
                    {
                        logger.Debug("the If is " + m_Condition.ReturnCode + " " + m_StateID);
                    }

                    // A Done code, reached through the goto when the value is missing, becomes
                    // GENERIC_ERROR.
                    StateErrorInitialize(m_Condition.ReturnCode == WFElementReturnCode.Done ? WFElementReturnCode.GENERIC_ERROR : m_Condition.ReturnCode);
                    break;
            }

            ActionDoneCB(null);
        }
    }
}
