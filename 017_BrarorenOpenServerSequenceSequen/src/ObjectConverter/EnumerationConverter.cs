using System;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for enumerations
    /// </summary>
    public class EnumerationConverter : ITypeConverter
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
        /// Converts the string in enumeration
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>32 bits value</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // Enumeration values are stored as their underlying int. Empty or unparsable text
            // gives 0.
            int result = default(int);

            if (!string.IsNullOrEmpty(valueToConvert))
            {
                try
                {
                    // int.Parse with NumberStyles.Any rejects a fractional part such as "2.5",
                    // which gives 0. Names of members are not accepted, only numbers.
                    result = int.Parse(valueToConvert, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("EnumerationConverter ConvertFromString " + e.Message);
                    
                    result = default(int);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the enumeration in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>String representating the enumeration</returns>
        public string ConvertToString(object objectToConvert)
        {
            int value = default(int);
            // Only a boxed int takes this path. A boxed enumeration value goes through
            // Convert.ToInt32 below.
            if (objectToConvert != null && objectToConvert is int)
            {
                value = (int)objectToConvert;
            }
            else
            {
                try
                {
                    // Enumeration values convert to their underlying number. Values outside the
                    // int range give 0.
                    value = Convert.ToInt32(objectToConvert, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception)
                {
                    value = default(int);
                    if (logger.IsDebugEnabled)
                        logger.Debug("Impossible to convert to int " + objectToConvert);
                }
            }
            // Written as an invariant integer so it reads back through ConvertFromString.
            return value.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Indicate whether the converter can handle the specified type
        /// </summary>
        /// <param name="typeName">Name 0f type</param>
        /// <returns>True if the converter can handle the specified type, otherwise false</returns>
        public bool CanConvert(string typeName)
        {
            // Matches only the literal name "Enum". Specific enumeration type names reach this
            // converter through the descriptor's fallback instead.
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(Enum).Name)
            {
                return true;
            }

            return false;
        }
        #endregion

    }
}
