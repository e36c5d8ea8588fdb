using System;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Converter for character
    /// </summary>
    class CharConverter : ITypeConverter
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
        /// Converts the string in character
        /// </summary>
        /// <param name="valueToConvert">string value to convert</param>
        /// <returns>Character</returns>
        public object ConvertFromString(string valueToConvert)
        {
            // The text is returned unchanged as a string, not as a char. That is why the string
            // type shares this converter.
            return valueToConvert;
        }

        /// <summary>
        /// Converts the character in string
        /// </summary>
        /// <param name="objectToConvert">Object to convert</param>
        /// <returns>string representation of the character</returns>
        public string ConvertToString(object objectToConvert)
        {
            // Null input throws NullReferenceException here. Nothing is caught in this converter.
            return objectToConvert.ToString();
        }

        /// <summary>
        /// Indicate whether the converter can handle the specified type
        /// </summary>
        /// <param name="typeName">Name 0f type</param>
        /// <returns>True if the converter can handle the specified type, otherwise false</returns>
        public bool CanConvert(string typeName)
        {
            // Matches only "Char". The "String" mapping reaches this instance through the
            // descriptor table, not through this check.
            if (!string.IsNullOrEmpty(typeName) && typeName == typeof(char).Name)
            {
                return true;
            }

            return false;
        }
        #endregion

    }
}
