/*
 * Marks the end of a sequence; Workflow finishes when the element it creates has exactly this
 * type.
 */
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class FinalState : AWorkflowElement
    {
        public FinalState(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
        }
    }
}
