using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Read data Local element implementation, Obj of this class is created and processed by the workflow
    /// </summary>
    public class ReadLocalData : AWorkflowElement, IVariableWorkflowElement, IVariableRequest
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Variable held by this element
        /// </summary>
        private IVariable m_RequestResponse;

        /// <summary>
        /// Return the local data variable
        /// </summary>
        public IVariable DataModelVar
        {
            get { return m_RequestResponse; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sequenceId"></param>
        /// <param name="xmlNode"></param>
        public ReadLocalData(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                m_RequestResponse = new DataModelVariable(xmlNode);
            }
            
        }

        public ReadLocalData(IVariable variable)
        {
            if (variable != null)
            {
                m_RequestResponse = variable;
            }
        }

        /// <summary>
        /// Read local data implementation
        /// </summary>
        /// <param name="doneCallback"></param>
        /// <param name="sendMessageCallback"></param>
        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            if (doneCallback != null)
            {
                doneCallback(this);
            }
        }

        /// <summary>
        /// Return the response of a data model request
        /// </summary>
        public IVariable DataModelResponse
        {
            get { return m_RequestResponse; }
        }
    }
}
