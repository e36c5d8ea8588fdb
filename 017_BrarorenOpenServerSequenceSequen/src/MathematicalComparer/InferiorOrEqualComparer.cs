/*
 * Fewer than two values give false. Compare returns -1 for type pairs it does not handle, such as
 * a long with an int, so those pairs give true.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    /// <summary>
    /// True when variables[0] &lt;= variables[1].
    /// </summary>
    class InferiorOrEqualComparer : IMathematicalComparer
    {
        public InferiorOrEqualComparer()
            : base()
        {
        }

        public bool compare(List<object> variables)
        {
            bool result = false;

            if (variables.Count > 1)
            {
                int resultComparator = MathematicalComparers.Compare(variables[0], variables[1]);
                result = (resultComparator <= 0);
            }

            return result;
        }

    }
}
