using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    /// <summary>
    /// Compares a list of numeric operands and returns one Boolean.
    /// </summary>
    public interface IMathematicalComparer
    {
        /// <summary>
        /// Function that compares the list of object
        /// </summary>
        /// <param name="variables">the list of element to compare</param>
        /// <returns>the result of the comparison</returns>
        Boolean compare(List<Object> variables);
    }
}
