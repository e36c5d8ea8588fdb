/*
 * Compares two DateTime values only by their whole-seconds component, 0 to 59, so date, hour and
 * minute never affect the outcome. Compare in the base class selects which relation applies.
 */
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System;


namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    /// <summary>
    /// compare Seconds
    /// </summary>
    public class SecondDateTimeComparer : ADateTimeComparer
    {
        #region Constructors

        public SecondDateTimeComparer()
            : base()
        {
        }

        #endregion Constructors

        #region Methods

        #region public methods

        public override bool IsSuperior(DateTime dateLeft, DateTime dateRight)
        {
            // Example: 10:00:45 against 11:59:05 gives true because 45 > 5.
            return dateLeft.Second > dateRight.Second;
        }

        public override bool IsSuperiorOrEqual(DateTime dateLeft, DateTime dateRight)
        {
            return dateLeft.Second >= dateRight.Second;
        }

        public override bool IsInferior(DateTime dateLeft, DateTime dateRight)
        {
            // Fractions of a second are not compared, since Second is a whole number.
            return dateLeft.Second < dateRight.Second;
        }

        public override bool IsInferiorOrEqual(DateTime dateLeft, DateTime dateRight)
        {
            return dateLeft.Second <= dateRight.Second;
        }

        public override bool IsEqual(DateTime dateLeft, DateTime dateRight)
        {
            // 12:00:30 and 18:45:30 on different days are equal, as both have second 30.
            return dateLeft.Second == dateRight.Second;
        }

        public override bool IsNotEqual(DateTime dateLeft, DateTime dateRight)
        {
            return dateLeft.Second != dateRight.Second;
        }

        #endregion public methods

        #endregion Methods
    }
}
