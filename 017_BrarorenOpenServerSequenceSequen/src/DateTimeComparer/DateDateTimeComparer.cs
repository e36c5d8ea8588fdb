/*
 * Compares two DateTime values by calendar day only. Each override strips the time of day through
 * DateTime.Date and then applies one relational operator, so all six ADateTimeComparer questions
 * are answered on whole days.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class DateDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public DateDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(DateTime dateLeft, DateTime dateRight)
        {
            // Date keeps the day and resets the time to midnight. So 23:59 on one day is inferior
            // to 00:01 on the next day, while 08:00 and 20:00 on the same day are equal.
            DateTime leftDate = dateLeft.Date;
            DateTime rightDate = dateRight.Date;
            return (leftDate > rightDate);
        }

        public override bool IsSuperiorOrEqual(DateTime dateLeft, DateTime dateRight)
        {
            DateTime leftDate = dateLeft.Date;
            DateTime rightDate = dateRight.Date;
            return (leftDate >= rightDate);
        }

        public override bool IsInferior(DateTime dateLeft, DateTime dateRight)
        {
            DateTime leftDate = dateLeft.Date;
            DateTime rightDate = dateRight.Date;
            return (leftDate < rightDate);
        }

        public override bool IsInferiorOrEqual(DateTime dateLeft, DateTime dateRight)
        {
            DateTime leftDate = dateLeft.Date;
            DateTime rightDate = dateRight.Date;
            return (leftDate <= rightDate);
        }

        public override bool IsEqual(DateTime dateLeft, DateTime dateRight)
        {
            DateTime leftDate = dateLeft.Date;
            DateTime rightDate = dateRight.Date;
            return (leftDate == rightDate);
        }

        public override bool IsNotEqual(DateTime dateLeft, DateTime dateRight)
        {
            // Holds exactly when the two values fall on different days, whatever their times.
            DateTime leftDate = dateLeft.Date;
            DateTime rightDate = dateRight.Date;
            return (leftDate != rightDate);
        }
        #endregion
    }
}
