/*
 * Reports whether the middle of three values lies strictly between the first and third: [10, 15,
 * 20] gives true, while [10, 10, 20] or [10, 20, 20] gives false. Fewer than three values give
 * false.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    public class SuperiorAndInferiorComparer : IMathematicalComparer
    {
        public SuperiorAndInferiorComparer()
            : base()
        {
        }

        public bool compare(List<object> variables)
        {
            bool result = false;

            if (variables.Count > 2)
            {
                int resultComparatorMinValue = MathematicalComparers.Compare(variables[0], variables[1]);
                int resultComparatorMaxValue = MathematicalComparers.Compare(variables[1], variables[2]);

                // isHigher holds when the first value is below the middle one, and isLower when
                // the middle one is below the third.
                bool isHigher = resultComparatorMinValue < 0;
                bool isLower = resultComparatorMaxValue < 0;

                if (isHigher == true)
                {
                    result = isLower;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }
    }
}
