/*
 * Compares two DateTime values in full, down to the tick, by passing them straight to the built-in
 * relational operators without narrowing them to any component. DateTimeComparers registers it for
 * DateTimeComponent.Default.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public class DateTimeDateTimeComparer : ADateTimeComparer
    {
        #region Constructor
        public DateTimeDateTimeComparer()
        {

        }
        #endregion

        #region Overrided Methods
        public override bool IsSuperior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            // DateTime operators compare Ticks only and ignore Kind, so a UTC value and a local
            // value with the same ticks count as equal here.
            return (dateLeft > dateRight);
        }

        public override bool IsSuperiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft >= dateRight);
        }

        public override bool IsInferior(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft < dateRight);
        }

        public override bool IsInferiorOrEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft <= dateRight);
        }

        public override bool IsEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft == dateRight);
        }

        public override bool IsNotEqual(System.DateTime dateLeft, System.DateTime dateRight)
        {
            return (dateLeft != dateRight);
        }
        #endregion
    }
}
