using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
    /// Class for performing NOR boolean logic operation 
    /// </summary>
    class NOrComparer : IBooleanComparer
    {
        IBooleanComparer m_OrComparer;
        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public NOrComparer()
        {
            m_OrComparer = new OrComparer();
        }

        /// <summary>
        /// This method performs the actual compare and restults the Boolean result. 
        /// </summary>
        /// <param name="elementToCompare">The elements to compare in List form.</param>
        /// <returns>The result of the comparison in boolean.</returns>
        public bool Compare(List<bool> elementToCompare)
        {
            // An empty list gives true, because the OR of an empty list is false.
            return !m_OrComparer.Compare(elementToCompare);
        }
    }
}
