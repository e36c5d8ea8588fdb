/*
 * Tests whether the first of two values is at least the second, answering false when fewer than
 * two values are given.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    /// <summary>
    /// Represents the superior or equal comparer
    /// </summary>
    class SuperiorOrEqualComparer : IMathematicalComparer
    {

        #region CONSTRUCTOR


        #endregion

        public bool compare(List<Object> variables)
        {
            if (variables.Count > 1)
            {
                int result = MathematicalComparers.Compare(variables[0], variables[1]);
                // Zero or a positive result counts as true, so equal values pass; any items after
                // the second are ignored.
                if (result < 0)
                    return false;
                else
                    return true;
            }

            return false;
        }

    }
}
