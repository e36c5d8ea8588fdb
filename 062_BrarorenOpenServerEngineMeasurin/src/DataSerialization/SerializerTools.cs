using System;
using System.Globalization;

namespace Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization
{
    /// <summary>
    /// Helpers shared by the history serializers.
    /// </summary>
    internal static class SerializerTools
    {
        internal static int GetNumberOfSecondsForTheDay(DateTime date)
        {
            return (int)date.TimeOfDay.TotalSeconds;
        }

        /// <summary>
        /// Text of a value as stored in the history: numbers in the invariant culture, others by ToString.
        /// </summary>
        internal static object FormatData(object value)
        {
            if (value == null || value is string)
            {
                return value;
            }
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        internal static T ReadData<T>(object value)
        {
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
