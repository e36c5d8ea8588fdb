/*
 * Adds date and time quantities. It covers TimeSpan plus TimeSpan, TimeSpan plus DateTime in
 * either order, and a DateTime shifted by a component read from a second DateTime or by an integer
 * count. The component overloads return DateTime.MinValue for components they do not handle,
 * logging the case when debug output is on. DateTimeFunctions holds the single instance registered
 * for MathematicalOperator.ADD.
 */
using System;
using log4net;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeFunction
{
    class Addition : IDateTimeFunction
    {
        #region Private Atributes
        /// <summary>
        /// Shared by all instances. Each debug call is guarded by IsDebugEnabled, so the message
        /// string is built only when it will be written.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");
        #endregion

        #region Constructor
        public Addition()
        {

        }
        #endregion

        #region Public Methods
        public TimeSpan Calculate(TimeSpan timeSpan, TimeSpan secondtimeSpan)
        {
            // Sums the tick counts, so 1:30 plus 2:45 gives 4:15.
            return new TimeSpan(timeSpan.Ticks + secondtimeSpan.Ticks);
        }

        public DateTime Calculate(TimeSpan timeSpan, DateTime dateTime)
        {
            // The DateTime + TimeSpan operator throws ArgumentOutOfRangeException when the sum
            // leaves the DateTime range. The next overload gives the same result with the
            // arguments swapped.
            return dateTime + timeSpan;
        }

        public DateTime Calculate(DateTime dateTime, TimeSpan timeSpan)
        {
            return dateTime + timeSpan;
        }

        public DateTime Calculate(DateTime dateTime, DateTime secondDateTime, DateTimeComponent dateTimeComponent)
        {
            DateTime dateTimeResult = DateTime.MinValue;

            switch (dateTimeComponent)
            {
                case DateTimeComponent.Date:
                    // Both values are cut to midnight, their tick counts are summed, and one
                    // second is added to the new value.
                    dateTimeResult = new DateTime(dateTime.Date.Ticks + secondDateTime.Date.Ticks);
                    dateTimeResult = dateTimeResult.AddSeconds(1);
                    break;

                case DateTimeComponent.DayOfWeek:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + secondDateTime + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.DayOfYear:
                    // Each case below reads the matching component of secondDateTime as a count.
                    // For example, a second value on day 40 of its year adds 40 days.
                    dateTimeResult = dateTime.AddDays(secondDateTime.DayOfYear);
                    break;

                case DateTimeComponent.Default:

                    // This is a raw tick sum, and the DateTime constructor throws
                    // ArgumentOutOfRangeException when it passes DateTime.MaxValue.Ticks.
                    dateTimeResult = new DateTime(dateTime.Ticks + secondDateTime.Ticks);

                    break;

                case DateTimeComponent.Hour:
                    // A second value at 03:40 adds 3 hours, turning 08:15 into 11:15, because its
                    // minutes play no part.
                    dateTimeResult = dateTime.AddHours(secondDateTime.Hour);
                    break;

                case DateTimeComponent.Minute:
                    dateTimeResult = dateTime.AddMinutes(secondDateTime.Minute);
                    break;

                case DateTimeComponent.Month:
                    dateTimeResult = dateTime.AddMonths(secondDateTime.Month);
                    break;

                case DateTimeComponent.Time:
                    // Only the times of day are summed, and the sum becomes ticks counted from
                    // DateTime.MinValue, so the date of dateTime is dropped. For example, 10:00
                    // plus 15:30 gives 01:30 on the second day of year 1.
                    TimeSpan secondTime = dateTime.TimeOfDay + secondDateTime.TimeOfDay;
                    dateTimeResult = new DateTime(secondTime.Ticks);
                    break;

                case DateTimeComponent.Year:
                    // AddYears throws ArgumentOutOfRangeException when the two years add up past
                    // 9999.
                    dateTimeResult = dateTime.AddYears(secondDateTime.Year);
                    break;

                default:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + secondDateTime + " " + dateTimeComponent);
                    }
                    break;
            }
            return dateTimeResult;
        }

        public DateTime Calculate(DateTime dateTime, int variable, DateTimeComponent dateTimeComponent)
        {
            // Remains DateTime.MinValue for Date, DayOfWeek, Default, Time and unlisted
            // components.
            DateTime dateTimeResult = DateTime.MinValue;

            switch (dateTimeComponent)
            {
                case DateTimeComponent.Date:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + variable + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.DayOfWeek:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + variable + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.DayOfYear:
                    // variable is added as a count of the named unit, and a negative value moves
                    // backward. For example, Hour with -3 turns 08:15 into 05:15.
                    dateTimeResult = dateTime.AddDays(variable);
                    break;

                case DateTimeComponent.Default:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + variable + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.Hour:
                    dateTimeResult = dateTime.AddHours(variable);
                    break;

                case DateTimeComponent.Minute:
                    dateTimeResult = dateTime.AddMinutes(variable);
                    break;

                case DateTimeComponent.Month:
                    dateTimeResult = dateTime.AddMonths(variable);
                    break;

                case DateTimeComponent.Time:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + variable + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.Year:
                    dateTimeResult = dateTime.AddYears(variable);
                    break;

                default:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + variable + " " + dateTimeComponent);
                    }
                    break;
            }
            return dateTimeResult;
        }
        #endregion
    }
}
