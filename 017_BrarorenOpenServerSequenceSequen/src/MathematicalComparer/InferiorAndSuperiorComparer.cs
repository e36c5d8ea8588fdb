/*
 * Reports whether the middle of three values lies outside the range set by the first and third.
 * With [10, 5, 20] the result is true because 5 is below 10; with [10, 15, 20] or [10, 20, 20] it
 * is false, since the bounds count as inside. Fewer than three values give false.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    public class InferiorAndSuperiorComparer: IMathematicalComparer
    {

        public InferiorAndSuperiorComparer()
            : base()
        {
        }

        public bool compare(List<object> variables)
        {
            bool result = false;

            if (variables.Count > 2)
            {
                int resultComparatorMinValue = MathematicalComparers.Compare(variables[1], variables[0]);
                int resultComparatorMaxValue = MathematicalComparers.Compare(variables[1], variables[2]);

                bool isLower = (resultComparatorMinValue < 0);
                bool isHigher = (resultComparatorMaxValue > 0);

                if (isLower == false)
                {
                    result = isHigher;
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }
    }
}
