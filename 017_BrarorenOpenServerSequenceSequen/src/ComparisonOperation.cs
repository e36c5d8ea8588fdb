/*
 * Builds a Boolean result by comparing the evaluated values of its operands with one comparison
 * operator read from the XML node. The constructor takes the operator and an id from attributes.
 * Evaluate collects each operand's evaluated DataModelResponse in order and hands the list to the
 * comparer chosen for that operator. It then stores the outcome as a Boolean DataModelVariable in
 * the inherited m_OperationResult.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using System.Globalization;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class ComparisonOperation : ABaseOperation
    {
        #region Fields

        private ComparisonOperator m_ComparisonOperator;

        string m_ComparisonId;

        #endregion Fields

        #region Properties

        public string ComparisonId
        {
            get { return m_ComparisonId; }
        }

        #endregion Properties

        #region Constructors

        public ComparisonOperation(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                XAttribute attrOp = xmlNode.Attribute("type");
                if (attrOp != null)
                {
                    // The type attribute must be an integer, as a non-numeric value throws here;
                    // without the attribute the operator keeps its default enum value.
                    int intOp = int.Parse(attrOp.Value, NumberFormatInfo.InvariantInfo);
                    m_ComparisonOperator = (ComparisonOperator)intOp;
                }
                XAttribute attrId = xmlNode.Attribute("comparisonId");
                if (attrId != null)
                {
                    m_ComparisonId = attrId.Value;
                }
            }
        }

        #endregion Constructors

        #region Methods

        #region public methods

        protected override IVariable Evaluate()
        {
            // A result computed once is returned on later calls without reading the operands
            // again.
            if (m_OperationResult == null)
            {
                // With fewer than two operands nothing is computed and null is returned.
                if (m_Operands != null && m_Operands.Count > 1)
                {
                    List<object> values = new List<object>();
                    bool evaluate = true;
                    foreach (var operand in m_Operands)
                    {
                        if (operand.DataModelResponse != null)
                        {
                            // A single AlwaysTrueData operand forces the result to true. Operands
                            // with no response are skipped, so they add no entry to the compared
                            // list.
                            if (operand.GetType() == typeof(AlwaysTrueData))
                            {
                                evaluate = false;
                                break;
                            }
                            values.Add(operand.DataModelResponse.Evaluate());
                        }
                    }
                    bool isTrue = true;
                    if (evaluate)
                    {
                        isTrue = MathematicalComparer.MathematicalComparers.GetComparer(m_ComparisonOperator).compare(values);
                    }
                    m_OperationResult = new Data.DataModelVariable("Boolean", isTrue.ToString());
                }
            }
            return m_OperationResult;
        }


        #endregion public methods
        #endregion Methods
    }
}
