using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
    /// Reduces a list of booleans to one result.
    /// </summary>
    public interface IBooleanComparer
    {
        /// <summary>
        /// The function that compares the boolean.
        /// </summary>
        /// <param name="elementToCompare">the list of boolean to compare</param>
        /// <returns>the result of the comparison</returns>
        Boolean Compare(List<Boolean> elementToCompare);
    }
}
