/*
 * Reports whether the first value is strictly greater than the second; GreaterThan uses this same
 * instance. Unsupported type pairs compare as -1 and give false, as do lists with fewer than two
 * values.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    class SuperiorComparer : IMathematicalComparer
    {
        public SuperiorComparer()
            : base()
        {
        }

        public bool compare(List<object> variables)
        {
            bool result = false;

            if (variables.Count > 1)
            {
                int resultComparator = MathematicalComparers.Compare(variables[0], variables[1]);
                result = (resultComparator > 0);
            }

            return result;
        }        

    }
}
