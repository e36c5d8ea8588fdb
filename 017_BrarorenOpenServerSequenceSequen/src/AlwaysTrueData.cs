/*
 * Supplies a workflow element whose data response is always a Boolean variable holding "True", and
 * which finishes as soon as it is processed. Both constructors build that same variable, so
 * DataModelVar and DataModelResponse return one shared object. ComparisonOperation recognises this
 * type among its operands and then skips its comparison, yielding true.
 */
using System;
using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class AlwaysTrueData : AWorkflowElement, IVariableWorkflowElement, IVariableRequest
    {
        #region Fields

        private static readonly log4net.ILog logger
          = log4net.LogManager.GetLogger("Server.Core.SequenceEngine");


        private IVariable m_RequestResponse;

        #endregion Fields

        #region Properties

        public IVariable DataModelVar
        {
            get { return m_RequestResponse; }
        }
        #endregion Properties

        #region Constructors

        public AlwaysTrueData(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            // Built through the two-argument DataModelVariable constructor, so it gets a fresh
            // GUID id and is not constant.
            m_RequestResponse = new DataModelVariable("Boolean", "True");
        }

        public AlwaysTrueData(IVariable variable)
            : base()
        {

            m_RequestResponse = new DataModelVariable("Boolean", "True");
        }
        #endregion Constructors

        #region Methods

        #region public methods

        /// <summary>
        /// Completes synchronously: no message is sent, and sendMessageCallback is ignored.
        /// </summary>
        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            if (doneCallback != null)
            {
                doneCallback(this);
            }
        }
        #endregion public methods

        #endregion Methods

        #region IVariableWorkflowElement Members

        public IVariable DataModelResponse
        {
            get { return m_RequestResponse; }
        }

        #endregion
    }
}
