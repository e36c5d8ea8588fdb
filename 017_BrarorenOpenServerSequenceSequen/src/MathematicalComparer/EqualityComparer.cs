/*
 * Reports whether the first two values compare as equal under MathematicalComparers.Compare, so 1
 * and true match as 1.0; lists with fewer than two values give false.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    class EqualityComparer : IMathematicalComparer
    {
        public EqualityComparer()
            : base()
        {
        }

        public bool compare(List<object> variables)
        {
            bool result = false;

            if (variables.Count > 1)
            {
                int resultComparator = MathematicalComparers.Compare(variables[0], variables[1]);
                result = (resultComparator == 0);
            }

            return result;
        }
        
    }
}
