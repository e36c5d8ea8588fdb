/*
 * Reports whether the first two values differ under MathematicalComparers.Compare. Unsupported
 * type pairs compare as -1 and so count as different; fewer than two values give false.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    class NotEqualityComparer : IMathematicalComparer
    {
        public NotEqualityComparer()
            : base()
        {
        }

        public bool compare(List<object> variables)
        {
            bool result = false;

            if (variables.Count > 1)
            {
                int resultComparator = MathematicalComparers.Compare(variables[0], variables[1]);
                result = (resultComparator != 0);
            }

            return result;
        }

    }
}
