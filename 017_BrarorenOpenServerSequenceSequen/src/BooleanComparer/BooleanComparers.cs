using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.BooleanComparer
{
    /// <summary>
    /// Returns a IBooleanComparer implementation.
    /// Gives flexibility for adding other comparers during extensions.
    /// </summary>
    public class BooleanComparers
    {
        /// <summary>
        /// Dictionary consisting of all the available comparers.
        /// </summary>
        static Dictionary<BooleanOperator, IBooleanComparer> m_BooleanComparers;

        #region Constructors
        /// <summary>
        /// Static constructor which registers all the available comparers.
        /// </summary>
        static BooleanComparers()
        {
            // Each comparer is stateless, so one shared instance per operator serves all
            // operations.
            m_BooleanComparers = new Dictionary<BooleanOperator, IBooleanComparer>();
            m_BooleanComparers.Add(BooleanOperator.AND, new AndComparer());
            m_BooleanComparers.Add(BooleanOperator.OR, new OrComparer());
            m_BooleanComparers.Add(BooleanOperator.XOR, new XOrComparer());
            m_BooleanComparers.Add(BooleanOperator.NAND, new NAndComparer());
            m_BooleanComparers.Add(BooleanOperator.NOR, new NOrComparer());
            m_BooleanComparers.Add(BooleanOperator.XNOR, new XNOrComparer());
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Returns the IBooleanComparer instance based on the BooleanOperator requested.
        /// </summary>
        /// <param name="boolOperator">The Boolean Operator for which the comparer is required.</param>
        /// <returns>The required IBooleanComparer.</returns>
        static public IBooleanComparer GetComparer(BooleanOperator boolOperator)
        {
            // Unregistered operator values return null; callers must check before calling Compare.
            IBooleanComparer returnComparer = null;
            m_BooleanComparers.TryGetValue(boolOperator, out returnComparer);
            return returnComparer;
        }
        #endregion Public Methods
    }
}
