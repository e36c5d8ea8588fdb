/*
 * Compares two DateTime values only by their day of the month, ignoring year, month and time of
 * day.
 */
using System;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    class DayOfMonthDateTimeComparer : ADateTimeComparer
    {
        #region Fields

        #endregion Fields

        #region Properties

        #endregion Properties

        #region Constructors

        public DayOfMonthDateTimeComparer()
            : base()
        {
        }

        #endregion Constructors

        #region Methods

        #region public methods

        public override bool IsSuperior(DateTime dateLeft, DateTime dateRight)
        {
            // Example: 31 January against 1 February gives true, since 31 > 1, even though the
            // left date is earlier.
            return dateLeft.Day > dateRight.Day;
        }

        public override bool IsSuperiorOrEqual(DateTime dateLeft, DateTime dateRight)
        {
            return dateLeft.Day >= dateRight.Day;
        }

        public override bool IsInferior(DateTime dateLeft, DateTime dateRight)
        {
            return dateLeft.Day < dateRight.Day;
        }

        public override bool IsInferiorOrEqual(DateTime dateLeft, DateTime dateRight)
        {
            return dateLeft.Day <= dateRight.Day;
        }

        public override bool IsEqual(DateTime dateLeft, DateTime dateRight)
        {
            // Dates in different months with the same day number, such as 5 March and 5 June,
            // count as equal here.
            return dateLeft.Day == dateRight.Day;
        }

        public override bool IsNotEqual(DateTime dateLeft, DateTime dateRight)
        {
            return dateLeft.Day != dateRight.Day;
        }

        #endregion public methods

        #endregion Methods

    }
}
