/*
 * Evaluates a workflow operation that compares two DateTime operands. The constructor reads the
 * operator and the component from the numeric type and component attributes of the XML node.
 * Evaluate collects the operands' DateTime values, takes the comparer for the component from
 * DateTimeComparers, and returns the outcome as a Boolean variable. The result is cached in
 * m_OperationResult after the first call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class DateTimeComparisonOperation : ABaseOperation
    {
        #region Private Attributes
        DateTimeComponent m_DateTimeComponent;
        ComparisonOperator m_ComparisonOperator;
        #endregion

        #region Constructor
        public DateTimeComparisonOperation(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                XAttribute typeAttribute = xmlNode.Attribute("type");
                XAttribute componentAttribute = xmlNode.Attribute("component");

                if (typeAttribute != null && componentAttribute != null)
                {
                    // int.Parse with the invariant format throws FormatException for a non-numeric
                    // attribute, and the cast that follows accepts any integer. When either
                    // attribute is absent, both fields keep the value zero.
                    int intType = int.Parse(typeAttribute.Value, NumberFormatInfo.InvariantInfo);

                    m_ComparisonOperator = (ComparisonOperator)intType;

                    int intComponentType = int.Parse(componentAttribute.Value, NumberFormatInfo.InvariantInfo);

                    m_DateTimeComponent = (DateTimeComponent)intComponentType;
                }
            }
        }
        #endregion

        #region Overrided methods
        protected override IVariable Evaluate()
        {
            if (m_OperationResult == null)
            {
                List<DateTime> results = new List<DateTime>();

                m_Operands.ForEach((IVariableWorkflowElement vWE) =>
                    {
                        IVariable dataModelVariable = vWE.DataModelResponse;

                        // Operands are skipped when their variable is null, is not typed
                        // "DateTime", or evaluates to null, so the list can end up shorter than
                        // the operand list.
                        if (dataModelVariable != null && dataModelVariable.VariableType == "DateTime")
                        {
                            Object evaluation = dataModelVariable.Evaluate();
                            if (evaluation != null)
                                results.Add((DateTime)evaluation);
                        }
                    });

                bool evaluation = false;

                // Exactly two values are needed, and the first operand in list order is the left
                // side. With any other count, ReturnCode becomes FAIL and the cached result is
                // "False", because bool.ToString yields "True" or "False".
                if (results != null && results.Count == 2)
                    evaluation = DateTimeComparers.GetComparer(m_DateTimeComponent).Compare(results[0], results[1], m_ComparisonOperator);
                else
                    ReturnCode = WFElementReturnCode.FAIL;

                m_OperationResult = new DataModelVariable("Boolean", evaluation.ToString());
            }
            return m_OperationResult;
        }
        #endregion
    }
}
