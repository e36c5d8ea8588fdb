using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
	/// Class for performing OR boolean logic operation.
    /// </summary>
    class OrComparer : IBooleanComparer
    {
        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public OrComparer()
        { }

        /// <summary>
        /// This method performs the actual compare and restults the Boolean result.
        /// </summary>
        /// <param name="elementToCompare">The value to be compared in List form.</param>
        /// <returns>The result of the comparison in boolean.</returns>
        public bool Compare(List<bool> elementToCompare)
        {
            bool retValue = false;

            if (elementToCompare.Count > 0)
            {
                // An empty list yields false.
                retValue = elementToCompare[0];
                for (int index = 1; index < elementToCompare.Count; index++)
                {
                    retValue = retValue || elementToCompare[index];
                }
            }

            return retValue;            
        }
    }
}
