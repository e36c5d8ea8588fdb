using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for doubles
    /// </summary>
    class DoubleConverter : ITypeConverter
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
        /// Converts the string in double
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>Double value</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // Empty or unparsable text gives 0. Failures never throw.
            double result = default(double);

            if (!string.IsNullOrEmpty(valueToConvert))
            {

                try
                {
                    // NumberStyles.Any with invariant format accepts thousands separators and
                    // exponents, e.g. "1,234.5" gives 1234.5 and "1e3" gives 1000. A comma is
                    // never read as a decimal mark.
                    result = Double.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("DoubleConverter ConvertFromString " + e.Message);
                    
                    result = default(double);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the double in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>String representing the double</returns>
        public string ConvertToString(object objectToConvert)
        {
            double value = default(double);
            // A boxed double is used directly. Other types go through Convert, where null gives 0.
            if (objectToConvert != null && objectToConvert is double)
            {
                value = (double)objectToConvert;
            }
            else
            {
                try
                {
                    // Strings are parsed with the invariant format. Non-numeric objects give 0.
                    value = Convert.ToDouble(objectToConvert, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception)
                {
                    value = default(double);
                    if (logger.IsDebugEnabled)
                        logger.Debug("Impossible to convert to double " + objectToConvert);
                }
            }
            // Invariant formatting always writes a dot as the decimal mark, so ConvertFromString
            // reads the text back.
            return value.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Indicate whether the converter can handle the specified type
        /// </summary>
        /// <param name="typeName">Name 0f type</param>
        /// <returns>True if the converter can handle the specified type, otherwise false</returns>
        public bool CanConvert(string typeName)
        {
            // Matches only "Double".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(double).Name)
            {
                return true;
            }

            return false;
        }

        #endregion

    }
}
