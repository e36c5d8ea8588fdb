using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for 16 bits unsigned integer
    /// </summary>
    class UInt16Converter : ITypeConverter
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
        /// Converts the string in unsigned short
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>16 bits value</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // Empty or unparsable text gives 0.
            UInt16 result = 0;

            if (!string.IsNullOrEmpty(valueToConvert))
            {
                try
                {
                    double value = 0;
                    // Parsing as double first accepts decimals and exponents before narrowing.
                    value = Double.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    // Out-of-range values clamp, e.g. "70000" gives 65535. Any negative value
                    // gives 0 through the next check.
                    if (value >= UInt16.MaxValue)
                    {
                        result = UInt16.MaxValue;
                    }
                    else if (value <= UInt16.MinValue)
                    {
                        result = UInt16.MinValue;
                    }
                    else
                    {
                        // The cast truncates toward zero, e.g. 9.8 gives 9.
                        result = (UInt16)value;
                    }
                }
                catch (Exception e)
                {
                    // The logged message names the Int32 converter although this is the UInt16
                    // path.
                    if (logger.IsDebugEnabled)
                        logger.Debug("Int32Converter ConvertFromString " + e.Message);
                    
                    result = default(UInt16);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the unsigned short in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>String representing the unsigned integer</returns>
        public string ConvertToString(object objectToConvert)
        {
            UInt16 value = default(UInt16);
            // A boxed ushort is used directly. Other input goes through Convert.
            if (objectToConvert != null && objectToConvert is UInt16)
            {
                value = (UInt16)objectToConvert;
            }
            else
            {
                try
                {
                    // Negative or too-large input does not clamp here. It fails and gives 0.
                    value = Convert.ToUInt16(objectToConvert, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception)
                {
                    value = default(UInt16);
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
            // Matches only "UInt16".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(UInt16).Name)
            {
                return true;
            }

            return false;
        }

        #endregion

    }
}
