/*
 * Compares two DateTime values by weekday only, ignoring date and time. For ordering, it casts the
 * DayOfWeek enum to its integer value.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class DayOfWeekDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public DayOfWeekDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // The DayOfWeek enum runs from Sunday = 0 to Saturday = 6. So a Sunday is inferior to
            // the Monday before it, and a Saturday is superior to every other weekday, whatever
            // weeks the values fall in.
            return ((int)dateLeft.DayOfWeek > (int)dateRight.DayOfWeek);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return ((int)dateLeft.DayOfWeek >= (int)dateRight.DayOfWeek);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return ((int)dateLeft.DayOfWeek < (int)dateRight.DayOfWeek);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return ((int)dateLeft.DayOfWeek <= (int)dateRight.DayOfWeek);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // Equality compares the enum values directly, because the integer cast only matters
            // for ordering.
            return (dateLeft.DayOfWeek == dateRight.DayOfWeek);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return !(dateLeft.DayOfWeek == dateRight.DayOfWeek);
        }
        #endregion
    }
}
