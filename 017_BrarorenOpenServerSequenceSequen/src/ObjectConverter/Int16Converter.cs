using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for 16 bits integer
    /// </summary>
    class Int16Converter : ITypeConverter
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
        /// Converts the string in short
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>16 bits value</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // Empty or unparsable text gives 0.
            Int16 result = 0;

            if (!string.IsNullOrEmpty(valueToConvert))
            {
                try
                {
                    double value = 0;
                    // Parsing as double first lets text like "12.7" or "1e3" be accepted before
                    // narrowing.
                    value = Double.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    // Out-of-range values clamp instead of failing, e.g. "40000" gives 32767 and
                    // "-40000" gives -32768.
                    if(value >= Int16.MaxValue)
                    {
                        result = Int16.MaxValue;
                    }
                    else if(value <= Int16.MinValue)
                    {
                        result = Int16.MinValue;
                    }
                    else
                    {
                        // The cast truncates toward zero, e.g. 12.7 gives 12 and -3.9 gives -3.
                        result = (Int16)value;
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("Int16Converter ConvertFromString " + e.Message);
                    
                    result = default(Int16);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the short in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>String representing the integer</returns>
        public string ConvertToString(object objectToConvert)
        {
            Int16 value = default(Int16);
            // A boxed short is used directly. Other input goes through Convert.
            if (objectToConvert != null && objectToConvert is Int16)
            {
                value = (Int16)objectToConvert;
            }
            else
            {
                try
                {
                    // Unlike ConvertFromString, out-of-range input does not clamp here. It fails
                    // and gives 0, e.g. 40000 gives "0".
                    value = Convert.ToInt16(objectToConvert, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception)
                {
                    value = default(Int16);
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
            // Matches only "Int16".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(Int16).Name)
            {
                return true;
            }

            return false;
        }

        #endregion

    }
}
