/*
 * Applies one arithmetic function, chosen by the node's integer "type" attribute, to the values of
 * its operands and caches the outcome as a double variable. Evaluate gathers the operand values,
 * looks up the function, rounds the result to two decimals and stores its text form. It sets
 * ReturnCode to OK, or to KO if the function call or the rounding throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Mathematical operation
    /// </summary>
    public class MathematicalOperation : ABaseOperation
    {
        #region PROPERTIES
        /// <summary>
        /// Operation Type
        /// </summary>
        private MathematicalOperator m_OperationType;

        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sequenceId">Sequence identifier</param>
        /// <param name="xmlNode">Xml node description</param>
        public MathematicalOperation(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                XAttribute typeNode = xmlNode.Attribute("type");

                if (typeNode != null)
                {
                    // Non-numeric text makes this call throw from the constructor. An integer with
                    // no registered function surfaces only in Evaluate, where the null lookup
                    // fails and yields KO.
                    int typeValue = Int32.Parse(typeNode.Value, NumberFormatInfo.InvariantInfo);
                    m_OperationType = (MathematicalOperator)typeValue;
                }
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Evaluation of the Mathematical expression
        /// </summary>
        /// <returns>Variable containing the result</returns>
        protected override IVariable Evaluate()
        {
            // A cached result skips all work, so later operand changes are not seen and ReturnCode
            // keeps its earlier value. A failed run caches nothing, so the next call tries again.
            if (m_OperationResult == null)
            {
                List<object> variables = new List<object>();
                foreach (IVariableWorkflowElement variableElement in m_Operands)
                {
                    if (variableElement.DataModelResponse != null)
                    {
                        object variableValue = variableElement.DataModelResponse.Evaluate();
                        if (variableValue != null)
                        {
                            // Operands lacking a response or a value are dropped, which shifts
                            // later values forward, so for Div the next value can become the
                            // dividend.
                            variables.Add(variableValue);
                        }
                    }

                }

                double result = 0;
                try
                {
                    result = MathematicalFunctions.GetMathematicalFunction(m_OperationType).Calculate(variables);
                    // Math.Round uses round-half-to-even by default, so 9 / 8 = 1.125 becomes
                    // 1.12.
                    result = Math.Round(result, 2);
                }
                catch
                {
                    ReturnCode = WFElementReturnCode.KO;
                    return null;
                }

                m_OperationResult = new DataModelVariable(typeof(double).Name, ObjectConverter.ObjectDescriptor.GetConverter(typeof(double).Name).ConvertToString(result));
                ReturnCode = WFElementReturnCode.OK;

            }

            return m_OperationResult;
        }
        #endregion

    }
}
