using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeFunction
{
    /// <summary>
    /// Date and time arithmetic between TimeSpan and DateTime operands. The DateTime overloads
    /// return DateTime.MinValue when the function cannot be applied, so callers should test for
    /// MinValue rather than expect an exception. The DateTimeComponent argument picks which part of
    /// the date the calculation works on.
    /// </summary>
    public interface IDateTimeFunction
    {
        /// <summary>
        /// Function that calculates a datetime mathematic function on two timespans
        /// </summary>
        /// <param name="timeSpan">the first timespan of the calculation</param>
        /// <param name="secondTimeSpan">the second timespan of the calculation</param>
        /// <returns>the result of the calculation in a timespan</returns>
        TimeSpan Calculate(TimeSpan timeSpan, TimeSpan secondTimeSpan);

        /// <summary>
        /// Function that calculates a datetime mathematic function (subtraction) on a timespan and a datetime
        /// </summary>
        /// <param name="timeSpan">the timespan on which to make the calculation</param>
        /// <param name="dateTime">the datetime on which to make the calculation</param>
        /// <returns>the result of the calculation in a datetime. Return min if the function cannot apply the function</returns>
        DateTime Calculate(TimeSpan timeSpan, DateTime dateTime);

        /// <summary>
        /// Function that calculates a datetime mathematic function
        /// </summary>
        /// <param name="dateTime">the datetime on which to make the calculation</param>
        /// <param name="timeSpan">the timespan on which to make the calculation</param>
        /// <returns>the result of the calculation in a datetime. Return min if the function cannot apply the function</returns>
        DateTime Calculate(DateTime dateTime, TimeSpan timeSpan);

        /// <summary>
        /// Function that calculates a datetime mathematic function
        /// </summary>
        /// <param name="dateTime">the datetime on which to make the calculation</param>
        /// <param name="secondDateTime">the second datetime on which to make the calculation</param>
        /// <param name="dateTimeComponent">the datetime component used by the calculation</param>
        /// <returns>the result of the calculation in a datetime. Return min if the function cannot apply the function</returns>
        DateTime Calculate(DateTime dateTime, DateTime secondDateTime, DateTimeComponent dateTimeComponent);

        /// <summary>
        /// Function that calculates a datetime mathematic function using a datetime and a variable as operand
        /// </summary>
        /// <param name="dateTime">the first operand of the mathematical operation</param>
        /// <param name="variable">the second operand of the mathematical operation</param>
        /// <param name="dateTimeComponent">the datetime component used by the calculation</param>
        /// <returns>the result of the calculation in a datetime. Return min if the function cannot apply the function</returns>
        DateTime Calculate(DateTime dateTime, int variable, DateTimeComponent dateTimeComponent);
    }
}
