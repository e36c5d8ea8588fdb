using System;
using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Entry element of a sequence; it only records where the transition on its own node leads.
    /// </summary>
    public class StartState : AWorkflowElement
    {
        /// <summary>
        /// the transition element of the start state
        /// </summary>
        private Transition m_Transition;
        /// <summary>
        /// The next element id
        /// </summary>
        public override String NextId { get { return m_Transition.TargetId; } }
        /// <summary>
        /// The next element type
        /// </summary>
        public override String NextType { get { return m_Transition.TargetType; } }

        /// <summary>
        /// the start state constructor
        /// </summary>
        /// <param name="sequenceId">The sequence id the state belongs to</param>
        /// <param name="xmlNode">the Xml string to create the start state</param>
        public StartState(String sequenceId, XElement xmlNode) : base(sequenceId, xmlNode)
        {
            // The target comes from the attributes of this same node, so a missing target
            // attribute makes NextId null.
            m_Transition = new Transition(xmlNode);
        }
    }
}
