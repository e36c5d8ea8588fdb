/*
 * Compares two DateTime values by the minute within the hour only, through DateTime.Minute,
 * discarding the date, the hour and the seconds.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class MinuteDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public MinuteDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Minute runs from 0 to 59 and the hour is ignored. So 10:45 is superior to 11:30, and
            // 08:20 equals 17:20.
            return (dateLeft.Minute > dateRight.Minute);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Minute >= dateRight.Minute);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Minute < dateRight.Minute);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft.Minute <= dateRight.Minute);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Seconds are not read: 12:07:01 and 12:07:59 are equal here, and so are 12:07 and
            // 18:07.
            return (dateLeft.Minute == dateRight.Minute);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return !(dateLeft.Minute == dateRight.Minute);
        }
        #endregion
    }
}
