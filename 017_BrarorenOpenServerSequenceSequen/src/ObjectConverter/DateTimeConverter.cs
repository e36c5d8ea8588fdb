using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter which is able to convert a string into a datetime
    /// </summary>
    class DateTimeConverter : ITypeConverter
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
        /// Convert a string representing number of ticks into a datetime
        /// </summary>
        /// <param name="valueToConvert">value to convert</param>
        /// <returns>Datetime</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // The text holds a tick count, not a formatted date. Empty or unparsable text gives
            // DateTime.MinValue.
            DateTime result = default(DateTime);
            if (!string.IsNullOrEmpty(valueToConvert))
            {
                try
                {
                    // NumberStyles.Any allows signs, separators and surrounding whitespace. The
                    // result must still be a whole number of ticks.
                    long valueOfTicks = long.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    // A negative or too-large tick count throws. The catch then falls back to
                    // DateTime.MinValue.
                    result = new DateTime(valueOfTicks);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("DateTimeConverter ConvertFromString " + e.Message);
                    
                    result = default(DateTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Convert a datetime to a number of ticks into a string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>string representation of the datetime</returns>
        public string ConvertToString(object objectToConvert)
        {

            // A value that is not a DateTime is written as 0 ticks. A later read therefore gives
            // DateTime.MinValue.
            DateTime value = DateTime.MinValue;
            if (objectToConvert != null && objectToConvert is DateTime)
            {
                value = (DateTime)objectToConvert;
            }
            // Ticks round-trip exactly with ConvertFromString. The Kind of the DateTime is not
            // kept.
            return value.Ticks.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Indicate whether the converter can handle the specified type
        /// </summary>
        /// <param name="typeName">Name 0f type</param>
        /// <returns>True if the converter can handle the specified type, otherwise false</returns>
        public bool CanConvert(string typeName)
        {
            // Matches only "DateTime".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(DateTime).Name)
            {
                return true;
            }

            return false;
        }
        #endregion

    }
}
