using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    /// <summary>
    /// Compares two DateTimes; Compare picks one of the named tests by the ComparisonOperator it is
    /// given. Each named method takes dateLeft as the left operand, so IsSuperior(a, b) asks
    /// whether a is after b.
    /// </summary>
    public interface IDateTimeComparer
    {
        /// <summary>
        /// The function that compares the list of object.
        /// </summary>
        /// <param name="dateLeft">the left date</param>
        /// <param name="dateRight">the right date</param>
        /// <returns>the result of the comparison</returns>
        Boolean IsSuperior(DateTime dateLeft, DateTime dateRight);

        /// <summary>
        /// The function that compares the list of object.
        /// </summary>
        /// <param name="dateLeft">the left date</param>
        /// <param name="dateRight">the right date</param>
        /// <returns>the result of the comparison</returns>
        Boolean IsSuperiorOrEqual(DateTime dateLeft, DateTime dateRight);

        /// <summary>
        /// The function that compares the list of object.
        /// </summary>
        /// <param name="dateLeft">the left date</param>
        /// <param name="dateRight">the right date</param>
        /// <returns>the result of the comparison</returns>
        Boolean IsInferior(DateTime dateLeft, DateTime dateRight);

        /// <summary>
        /// The function that compares the list of object.
        /// </summary>
        /// <param name="dateLeft">the left date</param>
        /// <param name="dateRight">the right date</param>
        /// <returns>the result of the comparison</returns>
        Boolean IsInferiorOrEqual(DateTime dateLeft, DateTime dateRight);

        /// <summary>
        /// The function that compares the list of object.
        /// </summary>
        /// <param name="dateLeft">the left date</param>
        /// <param name="dateRight">the right date</param>
        /// <returns>the result of the comparison</returns>
        Boolean IsEqual(DateTime dateLeft, DateTime dateRight);

        /// <summary>
        /// The function that compares the list of object.
        /// </summary>
        /// <param name="dateLeft">the left date</param>
        /// <param name="dateRight">the right date</param>
        /// <returns>the result of the comparison</returns>
        Boolean IsNotEqual(DateTime dateLeft, DateTime dateRight);

        /// <summary>
        /// The function that compares 2 datetime.
        /// </summary>
        /// <param name="dateLeft">the left datetime of the comparison</param>
        /// <param name="dateRight">the right datetime of the comparison</param>
        /// <param name="comparisonOperation"> the comparison operation</param>
        /// <returns>the result of the comparison</returns>
        Boolean Compare(DateTime dateLeft, DateTime dateRight, ComparisonOperator comparisonOperation);
    }
}
