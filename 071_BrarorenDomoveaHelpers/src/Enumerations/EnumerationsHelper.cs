using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Domovea.Helpers.Enumerations
{
    /// <summary>
    /// Enumeration helpers: values in declaration order, indexes in that order, and mapping between
    /// two enumerations by member name
    /// </summary>
    public static class EnumerationsHelper
    {
        #region Public Methods and Operators

        /// <summary>
        /// Gets the values of the enumeration.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// Gets the index of the value among the values of its enumeration (-1 when not found).
        /// </summary>
        public static int GetIndex<T>(T value)
        {
            return GetValues<T>().ToList().IndexOf(value);
        }

        /// <summary>
        /// Gets the value at the index among the values of the enumeration, or the default value.
        /// </summary>
        public static T GetValue<T>(int index, T defaultValue)
        {
            List<T> values = GetValues<T>().ToList();
            return index >= 0 && index < values.Count ? values[index] : defaultValue;
        }

        /// <summary>
        /// Maps a value to the member of the other enumeration with the same name.
        /// </summary>
        public static TTo Map<TFrom, TTo>(TFrom value)
        {
            return (TTo)Enum.Parse(typeof(TTo), value.ToString());
        }

        #endregion
    }
}
