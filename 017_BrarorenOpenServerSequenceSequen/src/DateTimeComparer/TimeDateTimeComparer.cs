/*
 * Compares two DateTime values by time of day at minute precision. Each override builds a TimeSpan
 * from the hour and minute of both sides, with seconds forced to zero, and applies the relational
 * operator to those spans. The date, the seconds and any smaller units never take part.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class TimeDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public TimeDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Hour stays within 0 to 23 and Minute within 0 to 59, so the span is always under one
            // day. As an example, 10:30:59 and 10:30:00 both become 10:30 and compare equal, and
            // 23:10 on an earlier day is superior to 08:00 on a later one.
            TimeSpan leftTime = new TimeSpan(dateLeft.Hour, dateLeft.Minute, 0);
            TimeSpan rightTime = new TimeSpan(dateRight.Hour, dateRight.Minute, 0);
            return (leftTime > rightTime);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            TimeSpan leftTime = new TimeSpan(dateLeft.Hour, dateLeft.Minute, 0);
            TimeSpan rightTime = new TimeSpan(dateRight.Hour, dateRight.Minute, 0);
            return (leftTime >= rightTime);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            TimeSpan leftTime = new TimeSpan(dateLeft.Hour, dateLeft.Minute, 0);
            TimeSpan rightTime = new TimeSpan(dateRight.Hour, dateRight.Minute, 0);
            return (leftTime < rightTime);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            TimeSpan leftTime = new TimeSpan(dateLeft.Hour, dateLeft.Minute, 0);
            TimeSpan rightTime = new TimeSpan(dateRight.Hour, dateRight.Minute, 0);
            return (leftTime <= rightTime);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            TimeSpan leftTime = new TimeSpan(dateLeft.Hour, dateLeft.Minute, 0);
            TimeSpan rightTime = new TimeSpan(dateRight.Hour, dateRight.Minute, 0);
            return (leftTime == rightTime);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            TimeSpan leftTime = new TimeSpan(dateLeft.Hour, dateLeft.Minute, 0);
            TimeSpan rightTime = new TimeSpan(dateRight.Hour, dateRight.Minute, 0);
            // Holds exactly when the hour or the minute differs.
            return !(leftTime == rightTime);
        }
        #endregion
    }
}
