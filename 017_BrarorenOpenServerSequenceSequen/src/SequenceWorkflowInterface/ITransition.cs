namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    /// <summary>
    /// Workflow element which indicates a transition to another Activity or ControlFlow
    /// </summary>
    public interface ITransition
    {
        /// <summary>
        /// Id of the Activity or ControlFlow this transition leads to.
        /// </summary>
        string TargetId { get; }
        string TargetType { get; }
    }
}
