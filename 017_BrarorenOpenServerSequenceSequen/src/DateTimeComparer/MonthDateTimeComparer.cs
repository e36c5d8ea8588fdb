/*
 * Compares two DateTime values by month number only, through DateTime.Month, ignoring the year,
 * the day and the time.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class MonthDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public MonthDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Month runs from 1 to 12. So a December value is superior to a January value from any
            // later year, and two March values from different years are equal.
            return (dateLeft.Month > dateRight.Month);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Month >= dateRight.Month);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Month < dateRight.Month);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Month <= dateRight.Month);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Month == dateRight.Month);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Holds exactly when the two month numbers differ.
            return !(dateLeft.Month == dateRight.Month);
        }
        #endregion
    }
}
