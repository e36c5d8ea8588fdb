using System;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Runs one sequence as a workflow; status reads and writes lock on the instance so the engine
    /// and callback threads see a consistent status and current element.
    /// </summary>
    public class SequenceWorkflow : Workflow
    {
        #region Attributes

        #endregion

        #region Properties

        /// <summary>
        /// The status of the sequence
        /// </summary>
        public override SequenceStatus CurrentStatus
        {
            get
            {
                lock (this)
                {
                    return m_CurrentStatus;
                }
            }
            set
            {
                lock (this)
                {
                    // Only a real change clears the current element, so setting the same status
                    // twice keeps the element in place.
                    if (m_CurrentStatus != value)
                    {
                        m_CurrentStatus = value;
                        // The current wf element is no longer valid when the sequence is waiting for processing or terminated
                        if (m_CurrentStatus == SequenceStatus.WaitingForProcessing || m_CurrentStatus == SequenceStatus.Terminated)
                        {
                            // A sequence that is waiting or terminated has no element in progress;
                            // clearing it here stops a later resume from continuing at a stale
                            // step.
                            m_currentWFItem = null;
                        }
                    }
                }
            }
        }

        public XElement SequenceTriggers
        {
            get
            {
                XElement triggers = null;

                // Null when there is no workflow XML or no SequenceTriggers node; callers must
                // handle a missing trigger block.
                if (m_WorkflowXml != null)
                {
                    triggers = m_WorkflowXml.Descendants("SequenceTriggers").FirstOrDefault();
                }

                return triggers;
            }
        }

        public XElement AutomaticSequence
        {
            get
            {
                XElement element = null;
                if (m_WorkflowXml != null)
                {
                    // Takes the first AutomaticSequence node in document order, so any later ones
                    // are ignored.
                    element = m_WorkflowXml.Descendants("AutomaticSequence").FirstOrDefault();
                }

                return element;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor of the SequenceWorkflow
        /// </summary>
        /// <param name="sequenceId">the sequenceId</param>
        /// <param name="xmlNode">the workflow xml</param>
        /// <param name="doneEventCallback">the processing done callback</param>
        /// <param name="sendMessageCallback">the message callback</param>
        public SequenceWorkflow(String sequenceId, XElement xmlNode, DoneEventCallback doneEventCallback, SendMessageCallback sendMessageCallback) :
            base(sequenceId, xmlNode, doneEventCallback, sendMessageCallback)
        {
            // Initialize the SequenceWorkflow variables
            if (xmlNode != null && !String.IsNullOrEmpty(sequenceId))
            {
                // With a null XML node or an empty id the id and status are left unset, so the
                // instance never enters WaitingForProcessing.
                m_SequenceId = sequenceId;
                m_CurrentStatus = SequenceStatus.WaitingForProcessing;
            }
        }

        #endregion

        /// <summary>
        /// Process the sequence workflow
        /// </summary>
        /// <param name="sequenceProcessObject">An object used to call back the engine</param>
        public void Process(Object sequenceProcessObject)
        {
            // Takes a plain object so it can be used as a thread or pool start routine; any other
            // argument type is ignored without error.
            if (sequenceProcessObject != null && sequenceProcessObject is SequenceProcessObject)
            {
                Process(((SequenceProcessObject)sequenceProcessObject).DoneCb, ((SequenceProcessObject)sequenceProcessObject).SendMessageCb);
            }
        }
    }

}
