namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    /// <summary>
    /// A workflow element that yields a value: once processed, its result is in DataModelResponse.
    /// </summary>
    public interface IVariableWorkflowElement : IWorkflowElement
    {
        IVariable DataModelResponse { get; }
    }
}
