using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
    /// Class for performing NAND boolean logic operation. 
    /// </summary>
    class NAndComparer : IBooleanComparer
    {
        IBooleanComparer m_AndComparer;
        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public NAndComparer()
        {
            m_AndComparer = new AndComparer();
        }

        /// <summary>
        /// This method performs the actual compare and restults the Boolean result.
        /// </summary>
        /// <param name="elementToCompare">The elements to compare in List form.</param>
        /// <returns>The result of the comparison in boolean.</returns>
        public bool Compare(List<bool> elementToCompare)
        {
            // An empty list gives true, because the AND of an empty list is false.
            return !m_AndComparer.Compare(elementToCompare);
        }
    }
}
