using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for 32 bits integer
    /// </summary>
    class Int32Converter : ITypeConverter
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
        /// Converts the string in integer
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>32 bits value</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // Empty or unparsable text gives 0.
            Int32 result = 0;

            if (!string.IsNullOrEmpty(valueToConvert))
            {

                try
                {
                    double value = 0;
                    // Parsing as double first accepts decimals and exponents such as "2.5" or
                    // "1e6" before narrowing.
                    value = Double.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    // Out-of-range values clamp, e.g. "3e9" gives 2147483647 and "-3e9" gives
                    // -2147483648.
                    if (value >= Int32.MaxValue)
                    {
                        result = Int32.MaxValue;
                    }
                    else if (value <= Int32.MinValue)
                    {
                        result = Int32.MinValue;
                    }
                    else
                    {
                        // The cast truncates toward zero, e.g. 2.9 gives 2 and -2.9 gives -2.
                        result = (Int32)value;
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("Int32Converter ConvertFromString " + e.Message);
                    
                    result = default(Int32);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the integer in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>String representing the integer</returns>
        public string ConvertToString(object objectToConvert)
        {
            Int32 value = default(Int32);
            // A boxed int is used directly. Other input goes through Convert.
            if (objectToConvert != null && objectToConvert is Int32)
            {
                value = (Int32)objectToConvert;
            }
            else
            {
                try
                {
                    // Convert rounds fractions to the nearest even value, e.g. 2.5 gives 2.
                    // Out-of-range input does not clamp and gives 0.
                    value = Convert.ToInt32(objectToConvert, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception)
                {
                    value = default(Int32);
                    if (logger.IsDebugEnabled)
                        logger.Debug("Impossible to convert to int " + objectToConvert);
                }
            }
            // Written as an invariant integer so it reads back unchanged.
            return value.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Indicate whether the converter can handle the specified type
        /// </summary>
        /// <param name="typeName">Name 0f type</param>
        /// <returns>True if the converter can handle the specified type, otherwise false</returns>
        public bool CanConvert(string typeName)
        {
            // Matches only "Int32".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(int).Name)
            {
                return true;
            }

            return false;
        }
        #endregion

    }
}
