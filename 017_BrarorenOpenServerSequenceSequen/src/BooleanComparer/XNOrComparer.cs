using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
    /// Class for performing XNOR boolean logic operation 
    /// </summary>
    class XNOrComparer : IBooleanComparer
    {
        IBooleanComparer m_XOrComparer;

        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public XNOrComparer()
        {
            m_XOrComparer = new XOrComparer();
        }

        /// <summary>
        /// This method performs the actual compare and restults the Boolean result.
        /// </summary>
        /// <param name="elementToCompare">The elements to compare in List form.</param>
        /// <returns>The result of the comparison in boolean.</returns>
        public bool Compare(List<bool> elementToCompare)
        {
            // XOR chains act as parity, so this is true when an even number of values are true;
            // for example [true, true] gives true.
            return !m_XOrComparer.Compare(elementToCompare);
        }
    }
}
