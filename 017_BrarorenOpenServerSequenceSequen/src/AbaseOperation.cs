using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// This abstract class is basis for all operations (e.g device reads, data model writes, variable comparison..)
    /// </summary>
    /// <remarks>
    /// This example shows the workflow operator "Boolean comparison".
    /// 
    /// <Op type="2">
    ///	    <Op type="0">
    ///		    <Op type="-1" />
    ///		    <Op type="-1">
    ///			    <DataModelLocation location="State.IsFunctionalTestOk" />
    ///		    </Op>
    ///	    </Op>
    ///	    <Op type="0">
    ///		    <Op type="-1" />
    ///		    <Op type="-1">
    ///			    <DataModelLocation location="In.IsReferenceRead" />
    ///		    </Op>
    ///	    </Op>
    ///	    <Op type="0">
    ///		    <Op type="-1" />
    ///		    <Op type="2">
    ///			    <Op type="-1">
    ///				    <DataModelLocation location="State.Sample.IsPurging" />
    ///			    </Op>
    ///			    <Op type="0">
    ///				    <Op type="2">
    ///					    <Op type="-1">
    ///						    <DataModelLocation location="Device.PrimingValve.get_Status" />
    ///					    </Op>
    ///					    <Op type="-1">
    ///						    <ConstParam type="9" value="2" />
    ///					    </Op>
    ///				    </Op>
    ///				    <Op type="2">
    ///					    <Op type="-1">
    ///						    <DataModelLocation location="Device.DilutionValve1.get_Status" />
    ///					    </Op>
    ///					    <Op type="-1">
    ///						    <ConstParam type="9" value="3" />
    ///					    </Op>
    ///				    </Op>
    ///			    </Op>
    ///		    </Op>
    ///	    </Op>
    ///	    <Op type="0">
    ///		    <Op type="-1" />
    ///		    <Op type="2">
    ///			    <Op type="-1">
    ///				    <DataModelLocation location="State.Blank.IsPurging" />
    ///			    </Op>
    ///			    <Op type="0">
    ///				    <Op type="2">
    ///					    <Op type="-1">
    ///						    <DataModelLocation location="Device.PrimingValve.get_Status" />
    ///					    </Op>
    ///					    <Op type="-1">
    ///						    <ConstParam type="9" value="4" />
    ///					    </Op>
    ///				    </Op>
    ///				    <Op type="2">
    ///					    <Op type="-1">
    ///						    <DataModelLocation location="Device.DilutionValve2.get_Status" />
    ///					    </Op>
    ///					    <Op type="-1">
    ///						    <ConstParam type="9" value="5" />
    ///					    </Op>
    ///				    </Op>
    ///			    </Op>
    ///		    </Op>
    ///	    </Op>
    /// </Op>
    /// </remarks>
    public abstract class ABaseOperation : AWorkflowElement, IVariableWorkflowElement, IVariableRequest
    {
        #region Private Members

        // Log4net used for this class.
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// OperandCounter.
        /// </summary>
        private int m_OperandCounter = 0;
        #endregion Private Members

        #region Protected Members

        /// <summary>
        /// Operands list.
        /// </summary>
        /// <remarks>
        /// This list contains all provided operands as variable workflow elements.
        /// </remarks>
        protected List<IVariableWorkflowElement> m_Operands;

        /// <summary>
        /// Contains the operation result.
        /// </summary>
        protected IVariable m_OperationResult;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Gets the operands list.
        /// </summary>
        /// <value>
        /// The operands list.
        /// </value>
        /// <returns>
        /// The output of the workflow elements that are defined in the Op node.
        /// </returns>
        public List<IVariableWorkflowElement> Operands
        {
            get { return m_Operands; }
        }

        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sequenceId">Belonging sequence id</param>
        /// <param name="xmlNode">The xml node needs to be an "Op" element with attribute "type".
        /// The content of this Xml element is defining the operation. The "type" attribute is defining the sub class doing the work.
        /// </param>
        protected ABaseOperation(string sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
            // The list is always created, even for ignored operations, so Process and Evaluate can
            // rely on it being non-null.
            m_Operands = new List<IVariableWorkflowElement>();
            if (!Ignore)
            {
                // Each child is expected to wrap exactly one element as its first node; a child
                // whose first node is text or a comment fails the XElement cast.
                foreach (XElement element in xmlNode.Elements())
                {
                    // Variable workflow elements are always the firstNode of the Op node
                    IVariableWorkflowElement retElement = (IVariableWorkflowElement)SequenceObjectFactory.CreateObject(m_SequenceId, (XElement)element.FirstNode);
                    // Operands the factory cannot build, and operands flagged as ignored, are
                    // dropped, which lowers the count ProcessDone waits for.
                    if (retElement != null)
                    {
                        if (!retElement.Ignore)
                            m_Operands.Add(retElement);
                    }
                }
            }
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// This method is not expected to be called on this level. To be implemented in a sub class.
        /// </summary>
        /// <param name="doneCallback">Done callback.</param>
        /// <param name="sendMessageCallback">Send message callback.</param>
        /// <remarks>
        /// This method does not have to be implemented in sub classes. This simply will return a data model value
        /// without further action needs to be done.
        /// </remarks>
        public override void Process(DoneEventCallback doneCallback, 
                                     SendMessageCallback sendMessageCallback)
        {
            // Note the done callback
            m_DoneEventCallback = doneCallback;

            // Note the DataModel request callback
            m_SendMessageCallback = sendMessageCallback;

            // Resetting the cached result and counter lets the same operation be processed again,
            // for example when a state is re-entered.
            m_OperationResult = null;
            m_OperandCounter = 0;
            ReturnCode = WFElementReturnCode.OK;

            // With no operands the done callback fires synchronously, before Process returns.
            if (m_Operands.Count == 0)
            {
                // no further processing , done
                if (doneCallback != null)
                    doneCallback(this);
            }
            else
            {
                // Now evaluate the operands.
                foreach (IVariableWorkflowElement operand in m_Operands)
                {
                    // Operands may complete synchronously inside this call, so ProcessDone can
                    // reach the full count before the loop ends.
                    operand.Process(ProcessDone, m_SendMessageCallback);
                }
            }
        }

        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// Will be called after each operand processing is done.
        /// </summary>
        /// <param name="workflowElement">IWorkflowElement that is done</param>
        private void ProcessDone(IWorkflowElement workflowElement)
        {
            // Completion is detected by counting callbacks, so an operand that reports done twice,
            // or never, breaks the match with the operand count.
            m_OperandCounter++;

            if (m_OperandCounter == m_Operands.Count)
            {
                //Set based on the action performed on the operands
                if (m_DoneEventCallback != null)
                {
                    foreach (IVariableWorkflowElement operand in m_Operands)
                    {
                        // Only the first failing operand in list order sets the code; later
                        // failures are not reported.
                        if (operand.ReturnCode != WFElementReturnCode.OK)
                        {
                            ReturnCode = operand.ReturnCode;
                            break;
                        }
                    }
                    // The result is not computed here; it is produced lazily by Evaluate when
                    // DataModelResponse is first read.
                    m_DoneEventCallback(this);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("ABaseOperation ProcessDone DoneEventCallback null");
                }
            }
        }

        #endregion Private methods

        #region IVariableRequest implementation

        /// <summary>
        /// Gets the evaluated result of the operation.
        /// </summary>
        /// <value>
        /// The data model response.
        /// </value>
        /// <returns>
        /// Returns the data model variable.
        /// </returns>
        public IVariable DataModelResponse
        {
            get
            {
                // Each read calls Evaluate; subclasses cache the result in m_OperationResult,
                // which Process clears.
                return Evaluate();
            }
        }

        /// <summary>
        /// Template method evaluating the operation.
        /// </summary>
        /// <returns>
        /// The operation result or null.
        /// </returns>
        protected abstract IVariable Evaluate();

        #endregion IVariableRequest implementation
    }
}
