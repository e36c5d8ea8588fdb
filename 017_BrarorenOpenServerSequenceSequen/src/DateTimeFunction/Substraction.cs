/*
 * Subtracts date and time quantities, applying the same components as Addition with each amount
 * negated. It covers TimeSpan minus TimeSpan, DateTime minus TimeSpan, and a DateTime reduced by a
 * component of a second DateTime or by an integer count. A TimeSpan minus a DateTime, and any
 * component the switches do not handle, yield DateTime.MinValue, logged when debug output is on.
 * DateTimeFunctions registers the single instance for SUBTRACT.
 */
using System;
using log4net;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeFunction
{
    class Substraction : IDateTimeFunction
    {
        #region Private Atributes
        /// <summary>
        /// Shared by all instances. The IsDebugEnabled guards stop message strings from being built
        /// when debug output is off.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");
        #endregion

        #region Constructor
        public Substraction()
        {

        }
        #endregion

        #region Public Methods
        public TimeSpan Calculate(TimeSpan timeSpan, TimeSpan secondtimeSpan)
        {
            // The tick difference can be negative: 1:00 minus 2:30 gives -1:30.
            return new TimeSpan(timeSpan.Ticks - secondtimeSpan.Ticks);
        }

        public DateTime Calculate(TimeSpan timeSpan, DateTime dateTime)
        {
            // A DateTime cannot be taken from a span, so this argument order returns
            // DateTime.MinValue after logging.
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Invalid DateTime Operation " + timeSpan + " " + dateTime);
            }
            return DateTime.MinValue;
        }

        public DateTime Calculate(DateTime dateTime, TimeSpan timeSpan)
        {
            // The DateTime - TimeSpan operator throws ArgumentOutOfRangeException when the result
            // falls before DateTime.MinValue.
            return dateTime - timeSpan;
        }

        public DateTime Calculate(DateTime dateTime, DateTime secondDateTime, DateTimeComponent dateTimeComponent)
        {
            DateTime dateTimeResult = DateTime.MinValue;

            switch (dateTimeComponent)
            {
                case DateTimeComponent.Date:
                    // Both values are cut to midnight, the second's ticks are taken from the
                    // first's, and one second is added. When secondDateTime falls on a later day
                    // the tick count turns negative, and the constructor throws
                    // ArgumentOutOfRangeException.
                    dateTimeResult = new DateTime(dateTime.Date.Ticks - secondDateTime.Date.Ticks);
                    dateTimeResult = dateTimeResult.AddSeconds(1);
                    break;

                case DateTimeComponent.DayOfWeek:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + secondDateTime + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.DayOfYear:
                    // Each case negates the matching component of secondDateTime and applies it as
                    // a count. For example, a second value on day 40 of its year moves dateTime 40
                    // days back.
                    dateTimeResult = dateTime.AddDays(-secondDateTime.DayOfYear);
                    break;

                case DateTimeComponent.Default:

                    // This is a raw tick difference, and the constructor throws
                    // ArgumentOutOfRangeException when secondDateTime is the later value.
                    dateTimeResult = new DateTime(dateTime.Ticks - secondDateTime.Ticks);

                    break;

                case DateTimeComponent.Hour:
                    dateTimeResult = dateTime.AddHours(-secondDateTime.Hour);
                    break;

                case DateTimeComponent.Minute:
                    dateTimeResult = dateTime.AddMinutes(-secondDateTime.Minute);
                    break;

                case DateTimeComponent.Month:
                    dateTimeResult = dateTime.AddMonths(-secondDateTime.Month);
                    break;

                case DateTimeComponent.Time:
                    // Only the times of day take part, so 15:30 minus 10:00 gives 05:30 on the
                    // first day of year 1. When dateTime has the earlier time of day, the tick
                    // count is negative and the constructor throws ArgumentOutOfRangeException.
                    TimeSpan secondTime = dateTime.TimeOfDay - secondDateTime.TimeOfDay;
                    dateTimeResult = new DateTime(secondTime.Ticks);
                    break;

                case DateTimeComponent.Year:
                    // AddYears throws ArgumentOutOfRangeException when the result falls before
                    // year 1, which happens whenever secondDateTime's year is not below dateTime's
                    // year.
                    dateTimeResult = dateTime.AddYears(-secondDateTime.Year);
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
                    dateTimeResult = dateTime.AddDays(-variable);
                    break;

                case DateTimeComponent.Default:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + variable + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.Hour:
                    // variable is negated before use, so a negative count moves forward. For
                    // example, Hour with -2 turns 08:15 into 10:15.
                    dateTimeResult = dateTime.AddHours(-variable);
                    break;

                case DateTimeComponent.Minute:
                    dateTimeResult = dateTime.AddMinutes(-variable);
                    break;

                case DateTimeComponent.Month:
                    dateTimeResult = dateTime.AddMonths(-variable);
                    break;

                case DateTimeComponent.Time:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Invalid DateTime Operation " + dateTime + " " + variable + " " + dateTimeComponent);
                    }
                    break;

                case DateTimeComponent.Year:
                    dateTimeResult = dateTime.AddYears(-variable);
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
