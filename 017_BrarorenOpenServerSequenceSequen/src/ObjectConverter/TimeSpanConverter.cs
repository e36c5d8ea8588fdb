using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter which is able to convert a string into a timespan
    /// </summary>
    class TimeSpanConverter : ITypeConverter
    {

        #region PROPERTIES
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        #endregion

        #region CONSTRUCTOR


        #endregion

        #region METHODS

        /// <summary>
        /// Convert a string representing number of ticks into a timespan
        /// </summary>
        /// <param name="valueToConvert">value to convert</param>
        /// <returns>Timespan</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // The text holds a tick count. Empty or unparsable text gives TimeSpan.Zero.
            TimeSpan result = TimeSpan.Zero;
            if (!string.IsNullOrEmpty(valueToConvert))
            {
                try
                {
                    // Only whole tick counts are accepted. A value such as "1.5" fails and gives
                    // zero.
                    long valueOfTicks = long.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    // One tick is 100 ns, so 10000000 gives one second. Negative counts give
                    // negative spans.
                    result = new TimeSpan(valueOfTicks);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("TimeSpanConverter ConvertFromString " + e.Message);

                    result = TimeSpan.Zero;
                }
            }

            return result;
        }

        /// <summary>
        /// Convert a timespan to a number of ticks into a string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>string representation of the timespan</returns>
        public string ConvertToString(object objectToConvert)
        {

            // Unlike the DateTime converter, a value that is not a TimeSpan is written as
            // TimeSpan.MinValue, which is -9223372036854775808 ticks, not as zero.
            TimeSpan value = TimeSpan.MinValue;
            if (objectToConvert != null && objectToConvert is TimeSpan)
            {
                value = (TimeSpan)objectToConvert;
            }
            // Ticks round-trip exactly with ConvertFromString.
            return value.Ticks.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Indicate whether the converter can handle the specified type
        /// </summary>
        /// <param name="typeName">Name 0f type</param>
        /// <returns>True if the converter can handle the specified type, otherwise false</returns>
        public bool CanConvert(string typeName)
        {
            // Matches only "TimeSpan".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(TimeSpan).Name)
            {
                return true;
            }

            return false;
        }
        #endregion

    }
}
