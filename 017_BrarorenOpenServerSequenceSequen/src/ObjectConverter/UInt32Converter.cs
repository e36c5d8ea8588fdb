using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for 32 bits unsigned integer
    /// </summary>
    class UInt32Converter : ITypeConverter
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
        /// Converts the string in unsigned integer
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>32 bits value</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // Empty or unparsable text gives 0.
            UInt32 result = 0;

            if (!string.IsNullOrEmpty(valueToConvert))
            {
                try
                {                    
                    double value = 0;
                    // Parsing as double first accepts decimals and exponents before narrowing.
                    value = Double.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    // Out-of-range values clamp, e.g. "5e9" gives 4294967295. Negative values give
                    // 0 through the next check.
                    if (value >= UInt32.MaxValue)
                    {
                        result = UInt32.MaxValue;
                    }
                    else if (value <= UInt32.MinValue)
                    {
                        result = UInt32.MinValue;
                    }
                    else
                    {
                        // The cast truncates toward zero, e.g. 7.9 gives 7.
                        result = (UInt32)value;
                    }
                }
                catch (Exception e)
                {
                    // The logged message names the Int32 converter although this is the UInt32
                    // path.
                    if (logger.IsDebugEnabled)
                        logger.Debug("Int32Converter ConvertFromString " + e.Message);
                    
                    result = default(UInt32);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the unsigned integer in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>String representing the unsigned integer</returns>
        public string ConvertToString(object objectToConvert)
        {
            UInt32 value = default(UInt32);
            // A boxed uint is used directly. Other input goes through Convert.
            if (objectToConvert != null && objectToConvert is UInt32)
            {
                value = (UInt32)objectToConvert;
            }
            else
            {
                try
                {
                    // Negative or too-large input does not clamp here. It fails and gives 0, e.g.
                    // -1 gives "0".
                    value = Convert.ToUInt32(objectToConvert, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception)
                {
                    value = default(UInt32);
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
            // Matches only "UInt32".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(UInt32).Name)
            {
                return true;
            }

            return false;
        }

        #endregion

    }
}
