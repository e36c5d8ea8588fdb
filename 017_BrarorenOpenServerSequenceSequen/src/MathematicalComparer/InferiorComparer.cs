/*
 * Reports whether the first value is strictly less than the second. Compare returns -1 for type
 * pairs it does not handle, so such pairs give true; fewer than two values give false.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    class InferiorComparer : IMathematicalComparer
    {
        public InferiorComparer()
            : base()
        {
        }

        public bool compare(List<object> variables)
        {
            bool result = false;

            if (variables.Count > 1)
            {
                int resultComparator = MathematicalComparers.Compare(variables[0], variables[1]);
                result = !(resultComparator >= 0);
            }

            return result;
        }

    }
}
