using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
    /// Class for performing XOR boolean logic operation 
    /// </summary>
    class XOrComparer : IBooleanComparer
    {
        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public XOrComparer()
        { }

        /// <summary>
        /// This method performs the actual compare and restults the Boolean result.
        /// </summary>
        /// <param name="elementToCompare">The elements to compare in List form.</param>
        /// <returns>The result of the comparison in boolean.</returns>
        public bool Compare(List<bool> elementToCompare)
        {
            bool retValue = false;

            if (elementToCompare.Count > 0)
            {
                // Chained XOR is true when an odd number of values are true, for example [true,
                // true, true] gives true, not "exactly one".
                retValue = elementToCompare[0];
                for (int index = 1; index < elementToCompare.Count; index++)
                {
                    retValue = retValue ^ elementToCompare[index];
                }
            }

            return retValue;
        }
    }
}
