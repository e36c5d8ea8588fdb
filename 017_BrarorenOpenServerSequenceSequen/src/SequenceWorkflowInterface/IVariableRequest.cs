/*
 * Contract for requests that expose the variable holding the data model response.
 */
namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    public interface IVariableRequest
    {
        IVariable DataModelResponse { get; }
    }
}
