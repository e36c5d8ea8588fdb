/*
 * Compares two DateTime values by calendar year only, through DateTime.Year, ignoring everything
 * inside the year.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class YearDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public YearDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Year runs from 1 to 9999. The last moment of one year is inferior to the first
            // moment of the next, while the first and last moments of the same year are equal.
            return (dateLeft.Year > dateRight.Year);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Year >= dateRight.Year);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Year < dateRight.Year);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Year <= dateRight.Year);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight) 
        {
            return (dateLeft.Year == dateRight.Year);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Holds exactly when the two values fall in different years.
            return !(dateLeft.Year == dateRight.Year);
        }
        #endregion
    }
}
