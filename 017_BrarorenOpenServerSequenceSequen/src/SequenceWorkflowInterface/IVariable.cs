/*
 * Contract for a sequence variable: id, constant flag, type, subtype and string value, plus
 * Evaluate, which returns its value as an object.
 */
namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    public interface IVariable
    {
        bool Constant { get; }

        string Id { get; }

        object Evaluate();

        string VariableType { get; }

        int VariableSubType { get; }

        string VariableValue { get; }
    }
}
