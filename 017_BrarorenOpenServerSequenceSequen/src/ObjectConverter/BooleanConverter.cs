using System;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for boolean type
    /// </summary>
    class BooleanConverter : ITypeConverter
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
        /// Converts the string in boolean
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>Boolean value</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // Null, empty or unparsable text gives false. Failures never throw.
            bool result = default(bool);

            if (!string.IsNullOrEmpty(valueToConvert))
            {
                try
                {
                    // bool.Parse accepts "true" or "false" in any letter case, with surrounding
                    // whitespace. "1" or "yes" fail and give false.
                    result = bool.Parse(valueToConvert);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("BooleanConverter ConvertFromString " + e.Message);
                    
                    result = default(bool);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the boolean in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>String value</returns>
        public string ConvertToString(object objectToConvert)
        {
            bool value = default(bool);
            // A boxed bool is used directly. Other input goes through Convert.ToBoolean, where
            // null yields false.
            if (objectToConvert != null && objectToConvert is bool)
            {
                value = (bool)objectToConvert;
            }
            else
            {
                try
                {
                    // Numbers convert as non-zero meaning true. Text must be a true or false word.
                    value = Convert.ToBoolean(objectToConvert);
                }
                catch
                {
                    value = default(bool);
                    if (logger.IsDebugEnabled)
                        logger.Debug("Impossible to convert to boolean " + objectToConvert);
                }
            }
            // The output is always "True" or "False", with an initial capital, and bool.Parse
            // reads it back.
            return value.ToString();
        }

        /// <summary>
        /// Indicate whether the converter can handle the specified type
        /// </summary>
        /// <param name="typeName">Name 0f type</param>
        /// <returns>True if the converter can handle the specified type, otherwise false</returns>
        public bool CanConvert(string typeName)
        {
            // Matches only the exact type name "Boolean".
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(bool).Name)
            {
                return true;
            }

            return false;
        }

        #endregion

    }
}
