using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Performs boolean operation on all the operands. Data model variables supplied should be of boolean type.
    /// </summary>
    public class BooleanOperation : ABaseOperation
    {
        #region Private Members
        /// <summary>
        /// The boolean operator of this operation.
        /// </summary>
        private BooleanOperator m_BooleanOperator;
        #endregion Private Members

        #region Constructors
        /// <summary>
        /// Constructor for the opertion.
        /// </summary>
        /// <param name="sequenceId">the sequence id in which this State belongs</param>
        /// <param name="xmlNode">
        /// This OP element contains the Boolean operation Type and the input variables.
        /// Operation type - possible default values are OR, AND, XOR, NOR, NAND, XNOR.
        /// 
        /// <Op type="2">
        /// 	<Op type="0">
        /// 		<Op type="-1" />
        /// 		<Op type="-1">
        /// 			<DataModelLocation location="State.IsFunctionalTestOk" />
        /// 		</Op>
        /// 	</Op>
        /// 	<Op type="0">
        /// 		<Op type="-1" />
        /// 		<Op type="-1">
        /// 			<DataModelLocation location="In.IsReferenceRead" />
        /// 		</Op>
        /// 	</Op>
        /// 	<Op type="0">
        /// 		<Op type="-1" />
        /// 		<Op type="2">
        /// 			<Op type="-1">
        /// 				<DataModelLocation location="State.Sample.IsPurging" />
        /// 			</Op>
        /// 			<Op type="0">
        /// 				<Op type="2">
        /// 					<Op type="-1">
        /// 						<DataModelLocation location="Device.CleaningArmDispVolume1.get_Status" />
        /// 					</Op>
        /// 					<Op type="-1">
        /// 						<ConstParam type="9" value="6" />
        /// 					</Op>
        /// 				</Op>
        /// 				<Op type="2">
        /// 					<Op type="-1">
        /// 						<DataModelLocation location="Device.SampleArmDispVolume1.get_Status" />
        /// 					</Op>
        /// 					<Op type="-1">
        /// 						<ConstParam type="9" value="9" />
        /// 					</Op>
        /// 				</Op>
        /// 			</Op>
        /// 		</Op>
        /// 	</Op>
        /// </Op>
        /// 
        /// The content of this Xml element is defining a boolean operation to be performed by its children. The "type" attribute is defining the type of boolean comparison (e.g. AND, OR, XOR..)It cans enum. 
        /// </param>
        public BooleanOperation(string sequenceId, XElement xmlNode) : base( sequenceId, xmlNode )
        {
            if (xmlNode != null)
            {
                XAttribute attribute = xmlNode.Attribute("type");
                if (attribute != null)
                {
                    // Int32.Parse throws on a non-numeric type; the invariant culture keeps
                    // parsing independent of the server locale.
                    Int32 boolOperator = Int32.Parse(attribute.Value, System.Globalization.NumberFormatInfo.InvariantInfo);
                    m_BooleanOperator = (BooleanOperator)boolOperator;
                }
            }
            // This rebuilds the list the base constructor already filled, so each operand element
            // is created twice and only this list is kept.
            m_Operands = new List<IVariableWorkflowElement>();
            if (!Ignore)
            {
                foreach (XElement element in xmlNode.Elements())
                {
                    // Variable workflow elements are always the firstNode of the Op node
                    IVariableWorkflowElement retElement = (IVariableWorkflowElement)SequenceObjectFactory.CreateObject(m_SequenceId, (XElement)element.FirstNode);
                    if (retElement != null)
                    {
                        if (!retElement.Ignore)
                            m_Operands.Add(retElement);
                        else
                            m_Operands.Add(new AlwaysTrueData(sequenceId, xmlNode));
                    }
                }
            }
        }
        #endregion Constructors

        #region Protected method implementations

        /// <summary>
        /// Performs boolean operation on all the operands.
        /// </summary>
        /// <returns>The evalution result.</returns>
        protected override IVariable Evaluate()
        {
            if (m_OperationResult == null)
            {
                List<Boolean> listBoolValue = new List<bool>();
                foreach (IVariableWorkflowElement element in m_Operands)
                {
                    IVariable retVariable = element.DataModelResponse;
                    // Non-Boolean or null operand values are skipped, so the comparer may see
                    // fewer values than there are operands.
                    if (retVariable != null && retVariable.VariableType == "Boolean")
                    {                        
                        listBoolValue.Add((Boolean)retVariable.Evaluate());
                    }
                }

                bool value = false;
                // No collected Boolean values (no operands, or operands that all yield non-Boolean
                // values) evaluates to true.
                if (listBoolValue.Count == 0) // Case when the condition evaluates to undefined values.
                {
                    value = true;
                }
                else
                {
                    IBooleanComparer boolComparer = BooleanComparers.GetComparer(m_BooleanOperator);
                    value = boolComparer.Compare(listBoolValue);
                }
                // The result is stored as a "Boolean" string variable so an enclosing
                // BooleanOperation can consume it as an operand.
                m_OperationResult = new DataModelVariable("Boolean", value.ToString());
            }
            return m_OperationResult;
        }
        #endregion
    }
}
