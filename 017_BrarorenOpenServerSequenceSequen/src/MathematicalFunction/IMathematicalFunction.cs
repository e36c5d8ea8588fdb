/*
 * Contract for functions that compute a double from an untyped list of variables.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    public interface IMathematicalFunction
    {
        double Calculate(List<object> variables);
    }
}
