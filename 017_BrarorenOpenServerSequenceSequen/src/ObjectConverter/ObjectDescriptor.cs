/*
 * Keeps one converter per short type name, built once by the static constructor, and returns the
 * one matching a requested name. Any unknown name, including a differently cased one such as
 * "double", falls back to the integer-based enumeration converter instead of failing.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Class responsible to return object converter
    /// </summary>
    public static class ObjectDescriptor
    {
        #region PROPERTIES
        /// <summary>
        /// Converters
        /// </summary>
        private static Dictionary<string, ITypeConverter> m_Converters;
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Static constructor
        /// </summary>
        static ObjectDescriptor()
        {
            m_Converters = new Dictionary<string, ITypeConverter>();

            // Keys are short Type.Name values, so typeof(int) and typeof(Int32) both map to
            // "Int32", and a full name such as "System.Int32" does not match.
            m_Converters.Add(typeof(Int32).Name, new Int32Converter());
            m_Converters.Add(typeof(UInt32).Name, new UInt32Converter());
            m_Converters.Add(typeof(Int16).Name, new Int16Converter());
            m_Converters.Add(typeof(UInt16).Name, new UInt16Converter());
            m_Converters.Add(typeof(double).Name, new DoubleConverter());
            m_Converters.Add(typeof(bool).Name, new BooleanConverter());
            m_Converters.Add(typeof(DateTime).Name, new DateTimeConverter());
            m_Converters.Add(typeof(TimeSpan).Name, new TimeSpanConverter());
            m_Converters.Add(typeof(char).Name, new CharConverter());
            // String shares the char converter instance, which passes text through unchanged. This
            // line must follow the char entry, because the indexer throws KeyNotFoundException if
            // that entry is missing.
            m_Converters.Add(typeof(string).Name, m_Converters[typeof(char).Name]);
            m_Converters.Add(typeof(Enum).Name, new EnumerationConverter());
        }

        #endregion

        #region METHODS



        /// <summary>
        /// Returns the object converter
        /// </summary>
        /// <param name="converterType">Converter type</param>
        /// <returns>Object converter</returns>
        public static ITypeConverter GetConverter(string converterType)
        {
            ITypeConverter converter = null;
            if (m_Converters.TryGetValue(converterType, out converter))
            {
                return converter;
            }
            else
            {
                return m_Converters[typeof(Enum).Name];
            }
        }

        #endregion

    }
}
