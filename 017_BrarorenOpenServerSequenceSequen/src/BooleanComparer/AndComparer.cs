using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
    /// Class for performing AND boolean logic operation. 
    /// Negation of this operation is also performed using the same class in a different way.
    /// </summary>
    class AndComparer : IBooleanComparer
    {
        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public AndComparer()
        { }

        /// <summary>
        /// This method performs the actual compare and restults the Boolean result.
        /// </summary>
        /// <param name="elementToCompare">The elements to compare in List form.</param>
        /// <returns>The result of the comparison in boolean.</returns>
        public bool Compare(List<bool> elementToCompare)
        {
            bool retValue = false;

            // An empty list yields false, and a single value is returned unchanged.
            if (elementToCompare.Count > 0)
            {
                retValue = elementToCompare[0];
                for (int index = 1; index < elementToCompare.Count; index++)
                {
                    // Example: [true, true, false] gives false.
                    retValue = retValue && elementToCompare[index];
                }
            }
            return retValue;
        }
    }
}
