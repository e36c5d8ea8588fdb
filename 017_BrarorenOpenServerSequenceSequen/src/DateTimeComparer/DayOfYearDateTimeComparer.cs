/*
 * Orders two DateTime values by their position within their own year, through DateTime.DayOfYear,
 * ignoring the year itself and the time of day.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    class DayOfYearDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public DayOfYearDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // DayOfYear runs from 1 to 365, or 366 in a leap year. The same calendar day after
            // February is one higher in a leap year: 1 March is 60 in a common year but 61 in a
            // leap year, so those two values compare unequal.
            return (dateLeft.DayOfYear > dateRight.DayOfYear);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.DayOfYear >= dateRight.DayOfYear);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.DayOfYear < dateRight.DayOfYear);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.DayOfYear <= dateRight.DayOfYear);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.DayOfYear == dateRight.DayOfYear);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return !(dateLeft.DayOfYear == dateRight.DayOfYear);
        }
        #endregion
    }
}
