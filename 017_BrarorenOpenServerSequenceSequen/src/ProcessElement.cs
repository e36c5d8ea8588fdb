/*
 * Runs every child element of its XML node as one group and reports itself done once each child
 * has reported back. The constructor builds the children through SequenceObjectFactory and drops
 * nodes for which the factory returns null. Process starts all children in order with ProcessDone
 * as their done callback, and ProcessDone counts the completions against the child count.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Process element implementation, Obj of this class is created and processed by the workflow
    /// </summary>
    public class ProcessElement : AWorkflowElement
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Number of elements processed
        /// </summary>
        private int m_ProcessCounter;

        /// <summary>
        /// We are treating a list of workflow element
        /// </summary>
        private List<IWorkflowElement> m_ElementsToProcess;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sequenceId"></param>
        /// <param name="xmlNode"></param>
        public ProcessElement(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            m_ElementsToProcess = new List<IWorkflowElement>();
            foreach (var element in m_WorkflowXml.Elements())
            {
                // Children are created once here, so repeated Process calls reuse the same
                // objects.
                IWorkflowElement workflowElement = SequenceObjectFactory.CreateObject(m_SequenceId, element);
                if (workflowElement != null)
                {
                    m_ElementsToProcess.Add(workflowElement);
                }
            }
        }

        /// <summary>
        /// Process implementation
        /// </summary>
        /// <param name="doneCallback"></param>
        /// <param name="sendMessageCallback"></param>
        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("ProcessElement : " + m_SequenceId + " " + m_StateID);
            }
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;
            // Reset on each run so that counting starts from zero for the current set of children.
            m_ProcessCounter = 0;
            // With no children, done is reported at once, and a null done callback is then
            // silently skipped.
            if (m_ElementsToProcess.Count == 0)
            {
                if (doneCallback != null)
                {
                    doneCallback(this);
                }
            }
            else
            {
                foreach (IWorkflowElement workflowElement in m_ElementsToProcess)
                {
                    // Children share the parent's send callback, so their messages and bookmarks
                    // go out unchanged.
                    workflowElement.Process(ProcessDone, m_SendMessageCallback);
                }
            }
        }

        private void ProcessDone(IWorkflowElement workflowElement)
        {
            m_ProcessCounter++;
            // Example: with three children, the third call raises the counter to 3, which equals
            // the count, so the parent reports done; earlier calls only count.
            if (m_ProcessCounter == m_ElementsToProcess.Count)
            {
                if (m_DoneEventCallback != null)
                {
                    m_DoneEventCallback(this);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("ProcessElement ProcessDone DoneEventCallback null");
                    }
                }
            }
        }
    }
}
