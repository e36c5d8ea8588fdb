/*
 * Signature a workflow element is handed in Process and calls with itself when its processing is
 * done.
 */
namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    public delegate void DoneEventCallback(IWorkflowElement workflowElement);
}
