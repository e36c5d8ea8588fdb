/*
 * Contract for control flow whose condition is given as a variable workflow element.
 */
namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    public interface IControlFlow
    {
        IVariableWorkflowElement Condition { get; }
    }
}
