/*
 * Compares two DateTime values by hour of day only, through DateTime.Hour, so dates, minutes and
 * seconds play no part.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class HourDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public HourDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Hour runs from 0 to 23. So 23:05 on one day is superior to 09:50 on a later day, and
            // 14:00 and 14:59 on any days are equal.
            return (dateLeft.Hour > dateRight.Hour);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Hour >= dateRight.Hour);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Hour < dateRight.Hour);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Hour <= dateRight.Hour);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Hour == dateRight.Hour);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Negates the equality test, so it holds exactly when the two hours differ.
            return !(dateLeft.Hour == dateRight.Hour);
        }
        #endregion
    }
}
